/*
 * Entry point that either forwards a command-line command to the running instance or starts the
 * shutter-control window. With an argument, it launches the current executable and sends the
 * argument through AppTcpClient, using the reply as the exit code. Without one, a named mutex
 * keeps the window to one instance.
 */
using PWLibForms;
using System;
using System.Windows.Forms;

namespace VelriNor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length > 0)
            {
                // The process is launched before the command is sent, and the value from
                // SendCommand becomes this process's exit code.
                PWLib.ProcessUtils.StartProgram(PWLib.Paths.CurrentExecutableFilePath);
                return AppTcpClient.SendCommand(args[0]);
            }

            var app = new PWLib.SingleInstanceApp("VelriNorSingleInstanceMutex");
            app.AppAlreadyRunning += () =>
            {
                // If the existing window can't be brought forward, the user gets a message box
                // instead.
                bool broughtToFront = PWLib.SingleInstanceApp.ShowOtherInstance();
                
                if (!broughtToFront)
                {
                    MessageBox.Show("Another copy of VelriNor is already running", "VelriNor already running", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            };
            app.RunApp += () =>
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                GuiUtil.SetDefaultFormIcon();
                Application.Run(new ShutterControlMainForm());
            };

            // Run picks either the AppAlreadyRunning or the RunApp handler, so it must come after
            // both are attached.
            app.Run();
            return 0;
        }
    }
}
