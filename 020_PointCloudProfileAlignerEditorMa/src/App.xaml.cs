/*
 * Reads the command line into StartOptions and keeps the paths and the rotation lock in static
 * properties. It then registers the keyboard and alignment services, lets the options configure
 * the alignment transformation, and builds and shows the main window. A bad argument, a
 * configuration error or an InvalidDataException from the window shows an error box, and the
 * application exits with code 1.
 */
using System;
using System.IO;
using System.Windows;
using Splat;
using Wellemex.App.Editor.PointCloudProfileAligner.Services;
using Wellemex.App.Extensions;
using Wellemex.Wpf.Controls.Services;

namespace Wellemex.App.Editor.PointCloudProfileAligner
{
    /// <summary>
    /// The editor's start: reads the command line (EditorArgs), registers the services, sets up the
    /// transformation model and opens the main window.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// These are set once in OnStartup, before the main window is built.
        /// </summary>
        public static string SourceFilePath { get; private set; }

        public static string TargetFilePath { get; private set; }

        public static bool LockRotation { get; private set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            StartOptions options;
            try
            {
                options = StartOptions.Parse(e.Args);
            }
            catch (ArgumentException ex)
            {
                // Shutdown does not end this method, so the return keeps startup from going on.
                Fail(ex.Message);
                return;
            }

            SourceFilePath = options.SourceFilePath;
            TargetFilePath = options.TargetFilePath;
            LockRotation = options.LockRotation;

            // Before any view model, command or menu class is touched: several read the services in static fields.
            var keyboard = new KeyboardService();
            EditorServicesRegistration.RegisterEditorServices(keyboard);
            var alignService = new PointCloudAlignService();
            // This is the same instance whose Transformation the options configure next.
            Locator.CurrentMutable.RegisterConstant<IPointCloudAlignService>(alignService);

            // Configure returns an error message, or null on success.
            string error = options.Configure(alignService.Transformation);
            if (error != null)
            {
                Fail(error);
                return;
            }

            MainWindow window;
            try
            {
                window = new MainWindow();
            }
            catch (InvalidDataException ex)
            {
                Fail(ex.Message);
                return;
            }
            // The keyboard service is attached to the window only after the window is built, and
            // before it is shown.
            keyboard.Attach(window);
            MainWindow = window;
            window.Show();
        }

        private void Fail(string message)
        {
            MessageBox.Show(message, "PointCloudProfileAligner", MessageBoxButton.OK, MessageBoxImage.Error);
            // Exit code 1 marks a failed start.
            Shutdown(1);
        }
    }
}
