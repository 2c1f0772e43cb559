/*
 * Starts an installer and picks its mode from the command-line switches: a silent background
 * install or an interactive form. In interactive mode without admin rights, it relaunches itself
 * through the Windows elevation prompt and then exits. The relaunched copy gets "/no-elevate"
 * appended so it won't try to elevate again. Silent installs skip elevation entirely and try
 * Program Files first, then a per-user folder under local application data.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Security.Principal;

namespace Webview2_Screensaver_Setup
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // If it's a silent install, start immediately without elevation prompt
            bool isSilent = args.Any(a => a.Equals("/s", StringComparison.OrdinalIgnoreCase) ||
                                          a.Equals("/silent", StringComparison.OrdinalIgnoreCase) ||
                                          a.Equals("/quiet", StringComparison.OrdinalIgnoreCase));

            // Check for Admin privileges for interactive mode
            if (!isSilent && !IsAdministrator())
            {
                // A copy launched with the marker skips this block, so it cannot relaunch itself
                // again.
                if (!args.Any(a => a.Equals("/no-elevate", StringComparison.OrdinalIgnoreCase)))
                {
                    try
                    {
                        var startInfo = new ProcessStartInfo();
                        startInfo.FileName = Application.ExecutablePath;
                        // The original switches are forwarded so the elevated copy runs in the
                        // same mode, with the marker added at the end.
                        startInfo.Arguments = string.Join(" ", args) + " /no-elevate";
                        startInfo.UseShellExecute = true;
                        // With UseShellExecute on, the "runas" verb raises the UAC elevation
                        // prompt.
                        startInfo.Verb = "runas";
                        using (var process = Process.Start(startInfo))
                        {
                            if (process != null)
                            {
                                // The elevated copy takes over, so this instance exits without
                                // showing its form. A null process falls through and runs
                                // unelevated.
                                return;
                            }
                        }
                    }
                    catch
                    {
                        // User cancelled Admin prompt or failed to elevate. Continue as normal user.
                    }
                }
            }

            if (isSilent)
            {
                // Background install mode
                string installPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "zenlelin Screensaver");
                try
                {
                    // Any exception here, such as denied write access when not elevated, sends the
                    // install to the per-user fallback below.
                    MainForm.PerformInstall(installPath, true, true, null);
                }
                catch
                {
                    // Fallback to user profile if Program Files fails
                    string fallbackPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Programs", "zenlelin Screensaver");
                    try
                    {
                        MainForm.PerformInstall(fallbackPath, true, true, null);
                    }
                    catch
                    {
                        // Complete failure
                    }
                }
            }
            else
            {
                // The form runs its message loop on this STA thread until it closes.
                Application.Run(new MainForm());
            }
        }

        public static bool IsAdministrator()
        {
            try
            {
                using (var identity = WindowsIdentity.GetCurrent())
                {
                    var principal = new WindowsPrincipal(identity);
                    return principal.IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
            catch
            {
                // A failure to read the identity counts as non-admin, so interactive mode still
                // attempts elevation.
                return false;
            }
        }
    }
}
