/*
 * Checks the setup end to end in a fresh temporary folder per test, by running the built assembly
 * under mono or by calling its PerformInstall method through Mono's csharp shell. Start points
 * each child process's working directory, HOME and MONO_REGISTRY_PATH into that folder. The
 * relative install folder, the registry's values.xml files and the per-user data folder therefore
 * all land there, and Dispose removes them. Assertions read registry values by parsing those XML
 * files directly, so Run waits for the child to exit before anything is read.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace Webview2_Screensaver_Setup.Tests
{
    // Each test has its own working folder (Mono's System and Program Files folders), HOME and
    // MONO_REGISTRY_PATH, in the processes it starts: the built setup under mono, as the README starts it,
    // and PerformInstall called through Mono's csharp shell (Mono reads HOME once a process).
    public class InstallTests : IDisposable
    {
        // Mono's registry keeps each key's values in a values.xml, saved a moment after they are set
        private const string UninstallKey = "registry/LocalMachine/software/microsoft/windows/currentversion/uninstall/zenlelin_screensaver";
        /// <summary>
        /// Relative to work, like UninstallKey, but under home, because CurrentUser values are
        /// stored beneath HOME/.mono rather than under MONO_REGISTRY_PATH.
        /// </summary>
        private const string DesktopKey = "home/.mono/registry/CurrentUser/control panel/desktop";

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own random folder.
        /// </summary>
        private readonly string work = Path.Combine(Path.GetTempPath(), "zenlelin-setup-" + Path.GetRandomFileName());
        private readonly string target;
        /// <summary>
        /// The setup executable is the assembly that defines MainForm.
        /// </summary>
        private readonly string setupPath = typeof(MainForm).Assembly.Location;

        public InstallTests()
        {
            Directory.CreateDirectory(Path.Combine(work, "home"));
            // The folder name passed to the setup; children resolve it against work, their working
            // directory.
            target = Path.Combine(work, "zenlelin Screensaver");
        }

        public void Dispose()
        {
            // Recursive, so the installed files and registry folders go as well.
            Directory.Delete(work, true);
        }

        private Process Start(string fileName, string arguments)
        {
            var startInfo = new ProcessStartInfo(fileName, arguments);
            startInfo.UseShellExecute = false;
            startInfo.WorkingDirectory = work;
            startInfo.EnvironmentVariables["HOME"] = Path.Combine(work, "home");
            startInfo.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(work, "registry");
            // Without XDG_DATA_HOME, the per-user data folder falls back to HOME/.local/share,
            // which the fallback test expects.
            startInfo.EnvironmentVariables.Remove("XDG_DATA_HOME");
            return Process.Start(startInfo);
        }

        private void Run(string fileName, string arguments)
        {
            using (Process process = Start(fileName, arguments))
            {
                // A setup that hangs past 60 seconds is killed, and the test fails instead of
                // blocking the run.
                bool exited = process.WaitForExit(60000);
                if (!exited)
                {
                    process.Kill();
                }
                Assert.True(exited);
            }
        }

        private string RegistryValue(string key, string name)
        {
            XDocument values = XDocument.Load(Path.Combine(work, key, "values.xml"));
            // Returns null when the name is absent. Load throws while the key folder or values.xml
            // does not exist yet, and the window test relies on that while polling.
            return values.Root.Elements("value").SingleOrDefault(v => (string)v.Attribute("name") == name)?.Value;
        }

        [Fact]
        public void SilentInstallExtractsPayloadCopiesProxyAndRegistersUninstaller()
        {
            // /s is the silent switch, so the process is expected to exit on its own.
            Run("mono", "\"" + setupPath + "\" /s");

            string screensaver = Path.Combine(target, "zenlelin.scr");
            Assert.Equal("zenlelin", AssemblyName.GetAssemblyName(screensaver).Name);
            // The same screensaver file is expected in the working folder too, byte for byte.
            Assert.Equal(File.ReadAllBytes(screensaver), File.ReadAllBytes(Path.Combine(work, "zenlelin.scr")));
            Assert.Equal("zenlelin Screensaver", RegistryValue(UninstallKey, "DisplayName"));
            Assert.Equal("zenlelin Screensaver", RegistryValue(UninstallKey, "InstallLocation"));
            // Quoted so the space in the folder name survives when the string is run as a command.
            Assert.Equal("\"" + Path.Combine("zenlelin Screensaver", "Uninstall.exe") + "\"", RegistryValue(UninstallKey, "UninstallString"));
        }

        [Fact]
        public void SilentInstallFallsBackToLocalApplicationData()
        {
            // A file taking the folder's name stops the folder from being made, which forces the
            // fallback location.
            File.WriteAllText(target, "");

            // /quiet is expected to act like /s.
            Run("mono", "\"" + setupPath + "\" /quiet");

            string fallback = Path.Combine(work, "home", ".local", "share", "Programs", "zenlelin Screensaver");
            Assert.True(File.Exists(Path.Combine(fallback, "zenlelin.scr")));
            Assert.Equal(fallback, RegistryValue(UninstallKey, "InstallLocation"));
        }

        [Fact]
        public void WindowInstallsOnceShown()
        {
            // Without a silent switch the window stays open and the process does not exit, so the
            // test polls the registry instead of waiting.
            using (Process setup = Start("mono", "\"" + setupPath + "\" /no-elevate"))
            {
                try
                {
                    string location = null;
                    // Up to 300 failed reads at 100 ms each, about 30 seconds, while values.xml is
                    // still missing.
                    for (int i = 0; i < 300 && location == null; i++)
                    {
                        try
                        {
                            location = RegistryValue(UninstallKey, "InstallLocation");
                        }
                        catch (Exception)
                        {
                            Thread.Sleep(100);
                        }
                    }
                    Assert.Equal("zenlelin Screensaver", location);
                    Assert.True(File.Exists(Path.Combine(target, "zenlelin.scr")));
                }
                finally
                {
                    // Killed in finally so the window process ends even when an assertion fails,
                    // before Dispose deletes work.
                    if (!setup.HasExited)
                    {
                        setup.Kill();
                    }
                }
            }
        }

        [Fact]
        public void PerformInstallSetsTheScreensaverOnlyWhenAsked()
        {
            // Windows always has this key; here it is the host's own state, made first
            Directory.CreateDirectory(Path.Combine(work, DesktopKey));
            File.WriteAllText(Path.Combine(work, DesktopKey, "values.xml"), "<values><value name=\"SCRNSAVE.EXE\" type=\"string\">other.scr</value><value name=\"ScreenSaveActive\" type=\"string\">0</value></values>");
            // {0} is the flag for setting the screensaver. The escaped quotes survive both the C#
            // literal and the command line.
            string install = "-r:\"" + setupPath + "\" -e \"Webview2_Screensaver_Setup.MainForm.PerformInstall(\\\"zenlelin Screensaver\\\", {0}, false);\"";

            Run("csharp", string.Format(install, "false"));
            Assert.Equal("other.scr", RegistryValue(DesktopKey, "SCRNSAVE.EXE"));
            Assert.Equal("0", RegistryValue(DesktopKey, "ScreenSaveActive"));
            Assert.Null(RegistryValue(DesktopKey, "ScreenSaveTimeOut"));

            Run("csharp", string.Format(install, "true"));
            Assert.Equal(Path.Combine("zenlelin Screensaver", "zenlelin.scr"), RegistryValue(DesktopKey, "SCRNSAVE.EXE"));
            Assert.Equal("1", RegistryValue(DesktopKey, "ScreenSaveActive"));
            // 300 seconds, that is five minutes.
            Assert.Equal("300", RegistryValue(DesktopKey, "ScreenSaveTimeOut"));
            // Written as 0 when the key had no such value before.
            Assert.Equal("0", RegistryValue(DesktopKey, "ScreenSaverIsSecure"));

            // Lock on resume, where the user has turned it on, stays on
            File.WriteAllText(Path.Combine(work, DesktopKey, "values.xml"), "<values><value name=\"ScreenSaverIsSecure\" type=\"string\">1</value></values>");
            Run("csharp", string.Format(install, "true"));
            Assert.Equal("1", RegistryValue(DesktopKey, "ScreenSaverIsSecure"));
        }

        [Fact]
        public void PerformInstallThrowsWhereTheFolderCannotBeMade()
        {
            File.WriteAllText(target, "");

            // Called in this process, so target is an absolute path here, and none of the child
            // environment applies.
            Assert.ThrowsAny<IOException>(() => MainForm.PerformInstall(target, false, false));
        }
    }
}
