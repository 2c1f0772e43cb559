/*
 * A Windows Forms setup window that installs a screensaver package and can make it the current
 * user's active screensaver. Once the form is shown, a Shown handler calls StartInstallAsync,
 * which locks the controls and runs the static PerformInstall on a pool thread, sending its status
 * text back through Invoke. PerformInstall unpacks an embedded zip into the target folder, copies
 * an embedded .scr into the Windows system folder and writes an uninstall entry under HKLM.
 * Depending on two flags, it then creates shortcuts and writes screensaver settings. The
 * isFinished flag is set only after a successful run; it turns the Install button into Close and
 * blocks a second install.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Webview2_Screensaver_Setup
{
    /// <summary>
    /// Holds both the UI and the install logic; the install steps are static and touch no controls,
    /// so PerformInstall can also be called without the form.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// With SetLastError the Win32 error code stays readable through Marshal.GetLastWin32Error;
        /// PerformInstall does not check the return value.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SystemParametersInfo(uint uiAction, uint uiParam, string pvParam, uint fWinIni);

        /// <summary>
        /// Both actions carry their value in uiParam (on/off for 0x0011, seconds for 0x000F), so
        /// pvParam stays null.
        /// </summary>
        private const uint SPI_SETSCREENSAVEACTIVE = 0x0011;
        private const uint SPI_SETSCREENSAVETIMEOUT = 0x000F;
        /// <summary>
        /// Combined as 0x0003, the change is written to the user profile and broadcast to running
        /// programs.
        /// </summary>
        private const uint SPIF_UPDATEINIFILE = 0x0001;
        private const uint SPIF_SENDCHANGE = 0x0002;

        /// <summary>
        /// Set only after PerformInstall succeeds; from then on StartInstallAsync returns at once
        /// and the Install button acts as Close.
        /// </summary>
        private bool isFinished = false;

        private IContainer components = null;
        private Panel headerPanel;
        private PictureBox picIcon;
        private Label lblTitle;
        private Label lblSubtitle;
        private Panel contentPanel;
        private Label lblDest;
        private TextBox txtDestPath;
        private Button btnBrowse;
        private CheckBox cbSetScreensaver;
        private CheckBox cbCreateShortcuts;
        private CheckBox cbOpenSettings;
        private ProgressBar progressBar;
        private Label lblStatus;
        private Panel bottomPanel;
        private Button btnInstall;
        private Button btnCancel;

        public MainForm()
        {
            InitializeComponent();
            this.Text = "zenlelin Screensaver Setup";
            lblTitle.Text = "zenlelin Screensaver";
            
            try
            {
                // Uses the icon embedded in the running executable for the title bar; any failure
                // leaves the default icon.
                this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            }
            catch { }

            // Automatically set the target installation path to Program Files
            string programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            // StartInstallAsync falls back to this same folder if the box is left empty.
            txtDestPath.Text = Path.Combine(programFiles, "zenlelin Screensaver");

            // Start the installation automatically once the window is shown
            this.Shown += async (s, e) => 
            {
                // The install starts by itself 250 ms after the window first shows, so the
                // checkboxes are read with their defaults unless changed within that pause;
                // Install later only serves as retry or Close.
                await Task.Delay(250);
                await StartInstallAsync();
            };
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The picker opens at the current path; cancelling it leaves the text box unchanged.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "Select Installation Folder";
                dialog.SelectedPath = txtDestPath.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtDestPath.Text = dialog.SelectedPath;
                }
            }
        }

        private async void btnInstall_Click(object sender, EventArgs e)
        {
            // After success this button reads Close: it can open the settings dialog, then exits
            // instead of reinstalling.
            if (isFinished)
            {
                if (cbOpenSettings.Checked)
                {
                    LaunchSettings();
                }
                Application.Exit();
                return;
            }

            await StartInstallAsync();
        }

        private void LaunchSettings()
        {
            // Looks for the .scr in the install folder, not the copy placed in the system folder.
            string screensaverPath = Path.Combine(txtDestPath.Text, "zenlelin.scr");
            if (File.Exists(screensaverPath))
            {
                try
                {
                    // "/c" is the Windows screensaver switch for the configuration dialog; a
                    // missing file or a failed launch is skipped silently.
                    Process.Start(screensaverPath, "/c");
                }
                catch { }
            }
        }

        private async Task StartInstallAsync()
        {
            // Stops a second run once one has succeeded, whichever of the Shown handler or the
            // Install button calls first.
            if (isFinished) return;

            // Trim makes a path of only spaces count as empty. The default is written back so
            // LaunchSettings later looks in the same folder.
            string targetDir = txtDestPath.Text.Trim();
            if (string.IsNullOrEmpty(targetDir))
            {
                targetDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "zenlelin Screensaver");
                txtDestPath.Text = targetDir;
            }

            // Every input is disabled for the run so the path and options can't change while the
            // background work uses them.
            btnInstall.Enabled = false;
            btnCancel.Enabled = false;
            btnBrowse.Enabled = false;
            txtDestPath.Enabled = false;
            cbSetScreensaver.Enabled = false;
            cbCreateShortcuts.Enabled = false;
            cbOpenSettings.Enabled = false;
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.Visible = true;
            lblStatus.Text = "Installing to Program Files...";

            bool success = false;
            string errorMsg = string.Empty;

            // PerformInstall runs on a pool thread so the window keeps repainting; success and
            // errorMsg are captured locals, written there and read only after the await resumes on
            // the UI thread.
            await Task.Run(() =>
            {
                try
                {
                    PerformInstall(targetDir, cbSetScreensaver.Checked, cbCreateShortcuts.Checked, (msg) =>
                    {
                        // Status updates arrive on the pool thread, so a blocking Invoke moves
                        // each one to the UI thread before the label is set.
                        this.Invoke(new Action(() => lblStatus.Text = msg));
                    });
                    success = true;
                }
                catch (Exception ex)
                {
                    // Only folder creation and payload extraction can throw this far. The later
                    // steps swallow their own errors, so a run can report success even if those
                    // steps did not complete.
                    errorMsg = ex.Message;
                }
            });

            // The bar switches from marquee to a full continuous bar whether the run succeeded or
            // failed.
            progressBar.Style = ProgressBarStyle.Continuous;
            progressBar.Value = 100;

            if (success)
            {
                isFinished = true;
                lblStatus.Text = "✔ Done! Screensaver is installed & set as active.";
                lblStatus.ForeColor = Color.FromArgb(74, 222, 128); // Tailwind Green 400
                btnInstall.Text = "Close";
                btnInstall.BackColor = Color.FromArgb(34, 197, 94); // Tailwind Green 500
                btnInstall.Enabled = true;
                
                // Cancel is reused as a Settings button; the original exit handler is removed so
                // only the new handler runs on a click.
                btnCancel.Text = "Settings";
                btnCancel.Enabled = true;
                btnCancel.Visible = true;
                
                // Remap cancel/settings button to launch the settings
                btnCancel.Click -= btnCancel_Click;
                btnCancel.Click += (s, ev) =>
                {
                    LaunchSettings();
                    Application.Exit();
                };
            }
            else
            {
                // The message box shows the exception text. Only Install and Cancel are
                // re-enabled; the path box, Browse and checkboxes stay disabled, so a retry reuses
                // the same folder and options.
                lblStatus.Text = "Error during installation.";
                lblStatus.ForeColor = Color.FromArgb(248, 113, 113); // Tailwind Red 400
                MessageBox.Show("Installation error: " + errorMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnInstall.Enabled = true;
                btnCancel.Enabled = true;
            }
        }

        /// <summary>
        /// Before success this quits without installing; after success it is detached and replaced.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Runs the install steps in a fixed order and reports each through the optional callback.
        /// The system-folder copy, registry entry, shortcuts and screensaver settings each have an
        /// empty catch, so a failure there is ignored and later steps still run.
        /// </summary>
        public static void PerformInstall(string targetDir, bool setScreensaver, bool createShortcuts, Action<string> statusCallback = null)
        {
            statusCallback?.Invoke("Extracting files to Program Files...");
            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }

            Assembly assembly = Assembly.GetExecutingAssembly();
            
            // Extract the entire payload.zip containing all application files
            using (Stream zipStream = assembly.GetManifestResourceStream("payload.zip"))
            {
                // The exact name "payload.zip" is tried first. Otherwise the first resource whose
                // name ends with it, ignoring case, is used, which covers namespace-prefixed
                // names. If neither exists, nothing is extracted and no error is raised.
                if (zipStream != null)
                {
                    ExtractZipStream(zipStream, targetDir);
                }
                else
                {
                    // Fallback in case namespace is included
                    string[] resources = assembly.GetManifestResourceNames();
                    foreach (var res in resources)
                    {
                        if (res.EndsWith("payload.zip", StringComparison.OrdinalIgnoreCase))
                        {
                            using (Stream s = assembly.GetManifestResourceStream(res))
                            {
                                ExtractZipStream(s, targetDir);
                                // break stops after the first match, so any later matching
                                // resource is ignored.
                                break;
                            }
                        }
                    }
                }
            }

            statusCallback?.Invoke("Configuring Windows screensaver integration...");
            
            // Extract proxy.scr to the Windows system folder as zenlelin.scr
            try
            {
                // The copy in the system folder has the same file name as the one in the target
                // folder and overwrites any existing file; a failure such as missing write access
                // is ignored.
                string systemDir = Environment.GetFolderPath(Environment.SpecialFolder.System);
                string proxyTarget = Path.Combine(systemDir, "zenlelin.scr");
                
                using (Stream proxyStream = assembly.GetManifestResourceStream("proxy.scr"))
                {
                    if (proxyStream != null)
                    {
                        ExtractFileFromStream(proxyStream, proxyTarget);
                    }
                    else
                    {
                        // Fallback in case namespace is included
                        string[] resources = assembly.GetManifestResourceNames();
                        foreach (var res in resources)
                        {
                            if (res.EndsWith("proxy.scr", StringComparison.OrdinalIgnoreCase))
                            {
                                using (Stream s = assembly.GetManifestResourceStream(res))
                                {
                                    ExtractFileFromStream(s, proxyTarget);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            // These paths assume what the payload contains; only exePath is checked, and only
            // before the shortcuts are made.
            string screensaverPath = Path.Combine(targetDir, "zenlelin.scr");
            string exePath = Path.Combine(targetDir, "zenlelin.exe");
            string iconPath = Path.Combine(targetDir, "logo.ico");

            // Register uninstaller in Windows Registry (Control Panel -> Programs and Features)
            statusCallback?.Invoke("Registering uninstaller in Windows...");
            try
            {
                // CreateSubKey opens the key if it exists or creates it, so a reinstall overwrites
                // the same entry instead of adding a second one.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\zenlelin_Screensaver"))
                {
                    if (key != null)
                    {
                        key.SetValue("DisplayName", "zenlelin Screensaver");
                        key.SetValue("DisplayVersion", "1.0.7");
                        key.SetValue("Publisher", "Zenlelin");
                        key.SetValue("DisplayIcon", iconPath);
                        key.SetValue("InstallLocation", targetDir);
                        // Run the uninstaller stub from payload directory
                        string uninstExe = Path.Combine(targetDir, "Uninstall.exe");
                        // The uninstaller path is quoted because the default Program Files path
                        // contains a space; the quiet variant adds "/quiet".
                        key.SetValue("UninstallString", "\"" + uninstExe + "\"");
                        key.SetValue("QuietUninstallString", "\"" + uninstExe + "\" /quiet");
                        // DWORD 1 for NoModify and NoRepair hides the Change and Repair actions in
                        // the installed-programs list.
                        key.SetValue("NoModify", 1, RegistryValueKind.DWord);
                        key.SetValue("NoRepair", 1, RegistryValueKind.DWord);
                    }
                }
            }
            catch { }

            // Create Start Menu shortcuts
            if (createShortcuts)
            {
                statusCallback?.Invoke("Creating Start Menu shortcuts...");
                try
                {
                    // CommonPrograms is the all-users Start Menu folder, so these shortcuts appear
                    // for every account.
                    string startMenuFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms), "zenlelin Screensaver");
                    if (!Directory.Exists(startMenuFolder))
                    {
                        Directory.CreateDirectory(startMenuFolder);
                    }

                    // Settings and login target the main executable when present, otherwise the .scr
string targetUiPathForShortcuts = File.Exists(exePath) ? exePath : screensaverPath;

// 1. Settings shortcut
CreateShortcut(Path.Combine(startMenuFolder, "Configure zenlelin Screensaver.lnk"), targetUiPathForShortcuts, "/c", targetDir, iconPath, "Configure zenlelin Screensaver");

// 2. Login shortcut
CreateShortcut(Path.Combine(startMenuFolder, "Save Progress.lnk"), targetUiPathForShortcuts, "/save-progress", targetDir, iconPath, "Open website to log in and save progress");

// 3. Launch Screensaver now shortcut (targeting the real .scr)
CreateShortcut(Path.Combine(startMenuFolder, "Launch zenlelin Screensaver.lnk"), screensaverPath, "/s", targetDir, iconPath, "Run zenlelin Screensaver now");

                    // 4. Uninstall shortcut
                    string uninstExe = Path.Combine(targetDir, "Uninstall.exe");
                    // The presence of the uninstaller is not checked. CreateShortcut swallows its
                    // own errors, so one failed shortcut does not stop the others.
                    CreateShortcut(Path.Combine(startMenuFolder, "Uninstall zenlelin Screensaver.lnk"), uninstExe, "", targetDir, iconPath, "Uninstall zenlelin Screensaver");

                    // 5. Desktop login shortcut
                    string desktopFolder = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    // This link goes on the current user's desktop, not the shared one, and is
                    // skipped if the folder path comes back empty.
                    if (!string.IsNullOrEmpty(desktopFolder))
                    {
                        CreateShortcut(Path.Combine(desktopFolder, "Save Progress.lnk"), targetUiPathForShortcuts, "/save-progress", targetDir, iconPath, "Open website to log in and save progress");
                    }
                }
                catch { }
            }

            // Set Registry Screensaver options and Activate immediately
            if (setScreensaver)
            {
                statusCallback?.Invoke("Setting zenlelin Screensaver as default active screensaver (5 min)...");
                try
                {
                    // Opened for writing under the current user; if the key is missing, OpenSubKey
                    // returns null and the writes are skipped.
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop", true))
                    {
                        if (key != null)
                        {
                            key.SetValue("SCRNSAVE.EXE", screensaverPath);
                            key.SetValue("ScreenSaveActive", "1");
                            // The timeout is stored as the string "300" in seconds: 300 / 60 = 5
                            // minutes, matching the status text.
                            key.SetValue("ScreenSaveTimeOut", "300");
                            // Writes back the existing lock-on-resume value, or "0" when there is
                            // none, so the user's current choice is kept.
                            key.SetValue("ScreenSaverIsSecure", key.GetValue("ScreenSaverIsSecure", "0"));
                        }
                    }

                    // Immediately notify Windows to activate screensaver right now
                    SystemParametersInfo(SPI_SETSCREENSAVEACTIVE, 1, null, SPIF_UPDATEINIFILE | SPIF_SENDCHANGE);
                    // The system API applies the on state (uiParam 1) and the same 300-second
                    // timeout, and broadcasts the change to the running session.
                    SystemParametersInfo(SPI_SETSCREENSAVETIMEOUT, 300, null, SPIF_UPDATEINIFILE | SPIF_SENDCHANGE);
                }
                catch { }
            }
        }

        /// <summary>
        /// Extracts every entry under targetDir, keeping the archive's folders and overwriting
        /// existing files. An entry with an empty Name is a folder such as "assets/" and only gets
        /// its directory created; "assets/logo.png" creates assets if needed, then extracts the
        /// file.
        /// </summary>
        private static void ExtractZipStream(Stream zipStream, string targetDir)
        {
            using (ZipArchive archive = new ZipArchive(zipStream, ZipArchiveMode.Read))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string destinationPath = Path.Combine(targetDir, entry.FullName);
                    string destDir = Path.GetDirectoryName(destinationPath);
                    if (!string.IsNullOrEmpty(destDir) && !Directory.Exists(destDir))
                    {
                        Directory.CreateDirectory(destDir);
                    }
                    
                    if (!string.IsNullOrEmpty(entry.Name))
                    {
                        entry.ExtractToFile(destinationPath, true);
                    }
                }
            }
        }

        /// <summary>
        /// FileMode.Create truncates an existing file, and the open can fail while the file is in
        /// use; callers in PerformInstall ignore that failure.
        /// </summary>
        private static void ExtractFileFromStream(Stream stream, string destinationPath)
        {
            using (FileStream fs = new FileStream(destinationPath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                stream.CopyTo(fs);
            }
        }

        /// <summary>
        /// Builds the .lnk through the WScript.Shell COM object with late binding; if the ProgID is
        /// not registered or any call fails, no shortcut is written and no error reaches the
        /// caller.
        /// </summary>
        private static void CreateShortcut(string shortcutPath, string targetPath, string arguments, string workingDir, string iconLocation, string description)
        {
            try
            {
                Type wshType = Type.GetTypeFromProgID("WScript.Shell");
                if (wshType != null)
                {
                    dynamic shell = Activator.CreateInstance(wshType);
                    dynamic shortcut = shell.CreateShortcut(shortcutPath);
                    shortcut.TargetPath = targetPath;
                    shortcut.Arguments = arguments;
                    shortcut.WorkingDirectory = workingDir;
                    shortcut.IconLocation = iconLocation;
                    shortcut.Description = description;
                    shortcut.Save();
                }
            }
            catch { }
        }

        /// <summary>
        /// Disposes the components container when present, then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed 520 by 380 dark dialog. The content panel is added before the bottom
        /// and header panels, and WinForms docks later-added controls first. The header (80 high)
        /// and bottom bar (60 high) therefore take their edges, and the filled content panel gets
        /// the middle 240 pixels. The screensaver and shortcut boxes start checked, the settings
        /// box unchecked, and the progress bar stays hidden until a run starts.
        /// </summary>
        private void InitializeComponent()
        {
            this.headerPanel = new Panel();
            this.picIcon = new PictureBox();
            this.lblTitle = new Label();
            this.lblSubtitle = new Label();
            this.contentPanel = new Panel();
            this.lblDest = new Label();
            this.txtDestPath = new TextBox();
            this.btnBrowse = new Button();
            this.cbSetScreensaver = new CheckBox();
            this.cbCreateShortcuts = new CheckBox();
            this.cbOpenSettings = new CheckBox();
            this.progressBar = new ProgressBar();
            this.lblStatus = new Label();
            this.bottomPanel = new Panel();
            this.btnInstall = new Button();
            this.btnCancel = new Button();
            this.headerPanel.SuspendLayout();
            ((ISupportInitialize)this.picIcon).BeginInit();
            this.contentPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();

            // headerPanel
            this.headerPanel.BackColor = Color.FromArgb(18, 18, 20);
            this.headerPanel.Controls.Add(this.picIcon);
            this.headerPanel.Controls.Add(this.lblTitle);
            this.headerPanel.Controls.Add(this.lblSubtitle);
            this.headerPanel.Dock = DockStyle.Top;
            this.headerPanel.Location = new Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new Size(520, 80);
            this.headerPanel.TabIndex = 0;

            // picIcon
            this.picIcon.Location = new Point(20, 16);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(48, 48);
            this.picIcon.SizeMode = PictureBoxSizeMode.Zoom;
            this.picIcon.TabIndex = 0;
            this.picIcon.TabStop = false;
            try
            {
                this.picIcon.Image = Icon.ExtractAssociatedIcon(Application.ExecutablePath).ToBitmap();
            }
            catch { }

            // lblTitle
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Segoe UI", 13.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.ForeColor = Color.FromArgb(244, 244, 245);
            this.lblTitle.Location = new Point(80, 18);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(296, 25);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "zenlelin Screensaver";

            // lblSubtitle
            this.lblSubtitle.AutoSize = true;
            this.lblSubtitle.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblSubtitle.ForeColor = Color.FromArgb(161, 161, 170);
            this.lblSubtitle.Location = new Point(82, 45);
            this.lblSubtitle.Name = "lblSubtitle";
            this.lblSubtitle.Size = new Size(262, 15);
            this.lblSubtitle.TabIndex = 2;
            this.lblSubtitle.Text = "Setup & Automatic Screensaver Activation (v1.0.7)";

            // contentPanel
            this.contentPanel.BackColor = Color.FromArgb(24, 24, 27);
            this.contentPanel.Controls.Add(this.lblDest);
            this.contentPanel.Controls.Add(this.txtDestPath);
            this.contentPanel.Controls.Add(this.btnBrowse);
            this.contentPanel.Controls.Add(this.cbSetScreensaver);
            this.contentPanel.Controls.Add(this.cbCreateShortcuts);
            this.contentPanel.Controls.Add(this.cbOpenSettings);
            this.contentPanel.Controls.Add(this.progressBar);
            this.contentPanel.Controls.Add(this.lblStatus);
            this.contentPanel.Dock = DockStyle.Fill;
            this.contentPanel.Location = new Point(0, 80);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Padding = new Padding(20);
            this.contentPanel.Size = new Size(520, 260);
            this.contentPanel.TabIndex = 1;

            // lblDest
            this.lblDest.AutoSize = true;
            this.lblDest.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblDest.ForeColor = Color.FromArgb(228, 228, 231);
            this.lblDest.Location = new Point(20, 16);
            this.lblDest.Name = "lblDest";
            this.lblDest.Size = new Size(117, 15);
            this.lblDest.TabIndex = 0;
            this.lblDest.Text = "Destination Folder:";

            // txtDestPath
            this.txtDestPath.BackColor = Color.FromArgb(39, 39, 42);
            this.txtDestPath.BorderStyle = BorderStyle.FixedSingle;
            this.txtDestPath.Font = new Font("Segoe UI", 9f);
            this.txtDestPath.ForeColor = Color.White;
            this.txtDestPath.Location = new Point(23, 36);
            this.txtDestPath.Name = "txtDestPath";
            this.txtDestPath.Size = new Size(378, 23);
            this.txtDestPath.TabIndex = 1;

            // btnBrowse
            this.btnBrowse.BackColor = Color.FromArgb(39, 39, 42);
            this.btnBrowse.FlatAppearance.BorderColor = Color.FromArgb(63, 63, 70);
            this.btnBrowse.FlatStyle = FlatStyle.Flat;
            this.btnBrowse.Font = new Font("Segoe UI", 9f);
            this.btnBrowse.ForeColor = Color.White;
            this.btnBrowse.Location = new Point(409, 34);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(88, 26);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);

            // cbSetScreensaver
            this.cbSetScreensaver.AutoSize = true;
            this.cbSetScreensaver.Checked = true;
            this.cbSetScreensaver.CheckState = CheckState.Checked;
            this.cbSetScreensaver.Font = new Font("Segoe UI", 9.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cbSetScreensaver.ForeColor = Color.FromArgb(244, 244, 245);
            this.cbSetScreensaver.Location = new Point(23, 80);
            this.cbSetScreensaver.Name = "cbSetScreensaver";
            this.cbSetScreensaver.Size = new Size(342, 21);
            this.cbSetScreensaver.TabIndex = 3;
            this.cbSetScreensaver.Text = "Set as default active Windows Screensaver (5 min timeout)";
            this.cbSetScreensaver.UseVisualStyleBackColor = true;

            // cbCreateShortcuts
            this.cbCreateShortcuts.AutoSize = true;
            this.cbCreateShortcuts.Checked = true;
            this.cbCreateShortcuts.CheckState = CheckState.Checked;
            this.cbCreateShortcuts.Font = new Font("Segoe UI", 9.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cbCreateShortcuts.ForeColor = Color.FromArgb(244, 244, 245);
            this.cbCreateShortcuts.Location = new Point(23, 110);
            this.cbCreateShortcuts.Name = "cbCreateShortcuts";
            this.cbCreateShortcuts.Size = new Size(225, 21);
            this.cbCreateShortcuts.TabIndex = 4;
            this.cbCreateShortcuts.Text = "Create Start Menu program shortcuts";
            this.cbCreateShortcuts.UseVisualStyleBackColor = true;

            // cbOpenSettings
            this.cbOpenSettings.AutoSize = true;
            this.cbOpenSettings.Font = new Font("Segoe UI", 9.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cbOpenSettings.ForeColor = Color.FromArgb(244, 244, 245);
            this.cbOpenSettings.Location = new Point(23, 140);
            this.cbOpenSettings.Name = "cbOpenSettings";
            this.cbOpenSettings.Size = new Size(262, 21);
            this.cbOpenSettings.TabIndex = 5;
            this.cbOpenSettings.Text = "Open Screensaver Settings after installation";
            this.cbOpenSettings.UseVisualStyleBackColor = true;

            // progressBar
            this.progressBar.Location = new Point(23, 178);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(474, 14);
            this.progressBar.TabIndex = 6;
            this.progressBar.Visible = false;

            // lblStatus
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblStatus.ForeColor = Color.FromArgb(161, 161, 170);
            this.lblStatus.Location = new Point(20, 202);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(211, 15);
            this.lblStatus.TabIndex = 7;
            this.lblStatus.Text = "Ready to install in Program Files.";

            // bottomPanel
            this.bottomPanel.BackColor = Color.FromArgb(18, 18, 20);
            this.bottomPanel.Controls.Add(this.btnInstall);
            this.bottomPanel.Controls.Add(this.btnCancel);
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Location = new Point(0, 320);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new Size(520, 60);
            this.bottomPanel.TabIndex = 2;

            // btnInstall
            this.btnInstall.BackColor = Color.FromArgb(37, 99, 235);
            this.btnInstall.FlatAppearance.BorderSize = 0;
            this.btnInstall.FlatStyle = FlatStyle.Flat;
            this.btnInstall.Font = new Font("Segoe UI", 9.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnInstall.ForeColor = Color.White;
            this.btnInstall.Location = new Point(380, 12);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new Size(120, 36);
            this.btnInstall.TabIndex = 0;
            this.btnInstall.Text = "Install Now";
            this.btnInstall.UseVisualStyleBackColor = false;
            this.btnInstall.Click += new EventHandler(this.btnInstall_Click);

            // btnCancel
            this.btnCancel.BackColor = Color.FromArgb(39, 39, 42);
            this.btnCancel.FlatAppearance.BorderColor = Color.FromArgb(63, 63, 70);
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(276, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(92, 36);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            // MainForm
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(24, 24, 27);
            this.ClientSize = new Size(520, 380);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.headerPanel);
            this.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = true;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "zenlelin Screensaver Setup";
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((ISupportInitialize)this.picIcon).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
