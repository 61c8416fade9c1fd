/*
 * Starts the application in one of three modes chosen from the command-line arguments. It can
 * write a default configuration file and exit, launch the GUI normally with the stored
 * configuration, or do a media run that uses a default configuration and fixtures to capture
 * screenshots and icons, then closes. Before choosing a mode, it turns on DPI awareness, sets the
 * invariant culture as the thread default and installs handlers that show unhandled exceptions in
 * message boxes. Failures in the non-interactive paths are reported through Environment.ExitCode.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    static class Program
    {
        private const string MediaFlag = "--media";
        private const string FixturesFlag = "--fixtures";
        private const string WriteDefaultConfigFlag = "--write-default-config";

        /// <summary>
        /// Win32 call that marks the process as DPI aware, so Windows does not bitmap-scale its
        /// windows.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();

        [STAThread]
        static void Main(string[] args)
        {
            // The call exists only from Windows major version 6 on, so older systems skip it.
            if (Environment.OSVersion.Version.Major >= 6) SetProcessDPIAware();

            // Makes threads default to the invariant culture, so numbers are formatted and parsed
            // with "." as the decimal separator regardless of the system locale.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.InvariantCulture;

            // CatchException routes exceptions on the UI thread to ThreadException, which shows
            // the message and keeps the application running. Exceptions from other threads reach
            // the AppDomain handler, which only shows them.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (sender, e) =>
            {
                MessageBox.Show(e.Exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            };

            AppDomain.CurrentDomain.UnhandledException +=
                (object sender, UnhandledExceptionEventArgs e) =>
                {
                    MessageBox.Show(
                        ((Exception)e.ExceptionObject).Message,
                        "Fatal Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                };

            // Maintenance mode: write the default config without
            // launching the GUI.
            if (System.Array.IndexOf(args, WriteDefaultConfigFlag) >= 0)
            {
                // Exit code 0 on success and 1 on any failure; no window is opened.
                Environment.ExitCode = WriteDefaultConfig() ? 0 : 1;
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var manager = new AppManager();
            // Without a --media value, the normal GUI starts.
            if (!TryGetFlagValue(args, MediaFlag, out string mediaDirectory))
            {
                // Normal launch: load the configuration and report failures.
                try
                {
                    // A failing configuration load is shown as a warning, and the main window
                    // still opens.
                    manager.InitializeConfiguration();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(
                        ex.Message,
                        "Configuration Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                Application.Run(new MainForm(manager));
                return;
            }

            // Media mode: use a transient default configuration instead of
            // the installed one.
            if (!TryGetFlagValue(args, FixturesFlag, out string fixturesDirectory))
            {
                // --media without a --fixtures value exits with code 1 before any window opens.
                Environment.ExitCode = 1;
                MessageBox.Show(
                    "--media requires --fixtures <directory>.",
                    "Media Harvest Failed",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
            // The media run works on a new default Configuration through UseTransientConfiguration
            // instead of the stored one.
            manager.UseTransientConfiguration(new Configuration());
            RunMediaMode(new MainForm(manager), manager, mediaDirectory, fixturesDirectory);
        }

        private static void RunMediaMode(
            MainForm mainForm,
            AppManager appManager,
            string outputDirectory,
            string fixturesDirectory)
        {
            Exception harvestError = null;
            var mediaDirectory = Path.Combine(outputDirectory, "media");
            // Harvesting starts only once the form is shown, so its controls exist and can be
            // captured. Close in the finally block ends Application.Run either way, and
            // harvestError carries any failure out of the handler.
            mainForm.Shown += async (sender, e) =>
            {
                mainForm.Activate();
                try
                {
                    var harvester = new ScreenshotHarvester(
                        mainForm,
                        appManager,
                        Path.Combine(mediaDirectory, "screenshots"),
                        fixturesDirectory);
                    await harvester.RunAsync();
                    var exporter = new IconExporter(
                        mainForm,
                        Path.Combine(mediaDirectory, "icons"));
                    exporter.Export();
                }
                catch (Exception ex)
                {
                    harvestError = ex;
                }
                finally
                {
                    mainForm.Close();
                }
            };
            Application.Run(mainForm);
            // Checked after the message loop ends, so the error is shown and the exit code is set
            // once the window is gone.
            if (harvestError != null)
            {
                Environment.ExitCode = 1;
                MessageBox.Show(
                    harvestError.Message,
                    "Media Harvest Failed",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates the relative configuration directory under the working directory and saves a new
        /// Configuration there. Any exception yields false.
        /// </summary>
        private static bool WriteDefaultConfig()
        {
            try
            {
                var directory = Path.GetDirectoryName("Configuration/checkCIF-DFT_configuration/config.xml");
                Directory.CreateDirectory(directory);
                ConfigurationSerializer.SaveConfig("Configuration/checkCIF-DFT_configuration/config.xml", new Configuration());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the argument right after the first occurrence of flag that has one. Example:
        /// {"--media", "out"} with "--media" gives "out", and a flag in last position is ignored.
        /// The value is not checked, so {"--media", "--fixtures"} gives "--fixtures".
        /// </summary>
        private static bool TryGetFlagValue(string[] args, string flag, out string value)
        {
            for (int i = 0; i < args.Length; ++i)
            {
                if (args[i] == flag && i + 1 < args.Length)
                {
                    value = args[i + 1];
                    return true;
                }
            }
            value = null;
            return false;
        }
    }
}
