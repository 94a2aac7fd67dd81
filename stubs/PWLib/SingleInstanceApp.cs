// Stands in for the maker's library (PWLib.SingleInstanceApp). A running copy listens on a
// loopback port that it writes to a file in the temp folder, since a named Mutex and
// FileShare.None do not reach other processes under Mono.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace PWLib
{
    public class SingleInstanceApp
    {
        private static string _name;

        public event Action AppAlreadyRunning;
        public event Action RunApp;

        public SingleInstanceApp(string name)
        {
            _name = name;
        }

        private static string PortFilePath => Path.Combine(Path.GetTempPath(), _name + ".port");

        public void Run()
        {
            if (AskRunningCopy("ping") != null)
            {
                AppAlreadyRunning?.Invoke();
                return;
            }

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            File.WriteAllText(PortFilePath, ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            var thread = new Thread(() => AnswerOtherCopies(listener));
            thread.Name = "SingleInstanceAppThread";
            thread.IsBackground = true;
            thread.Start();

            RunApp?.Invoke();
        }

        /// <summary>
        /// Brings the running copy's main window to the front; false when no copy could.
        /// </summary>
        public static bool ShowOtherInstance()
        {
            return AskRunningCopy("show") == "1";
        }

        /// <summary>
        /// Sends a request to the copy named in the port file; null when none answers.
        /// </summary>
        private static string AskRunningCopy(string request)
        {
            try
            {
                int port = int.Parse(File.ReadAllText(PortFilePath));
                using (var client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    var stream = client.GetStream();
                    new StreamWriter(stream) { AutoFlush = true }.WriteLine(_name + " " + request);
                    return new StreamReader(stream).ReadLine();
                }
            }
            catch (Exception ex) when (ex is IOException || ex is SocketException || ex is FormatException)
            {
                return null;
            }
        }

        private static void AnswerOtherCopies(TcpListener listener)
        {
            while (true)
            {
                using (var client = listener.AcceptTcpClient())
                {
                    try
                    {
                        var stream = client.GetStream();
                        string request = new StreamReader(stream).ReadLine();
                        var writer = new StreamWriter(stream) { AutoFlush = true };
                        if (request == _name + " ping")
                        {
                            writer.WriteLine("1");
                        }
                        else if (request == _name + " show")
                        {
                            writer.WriteLine(BringMainWindowToFront() ? "1" : "0");
                        }
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        private static bool BringMainWindowToFront()
        {
            // The main window may still be being made when the other copy asks: wait a while.
            for (int attempt = 0; attempt < 100; attempt++)
            {
                Form mainWindow = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                if (mainWindow != null && mainWindow.IsHandleCreated)
                {
                    mainWindow.Invoke(new Action(() =>
                    {
                        mainWindow.Show();
                        if (mainWindow.WindowState == FormWindowState.Minimized)
                        {
                            mainWindow.WindowState = FormWindowState.Normal;
                        }
                        mainWindow.Activate();
                    }));
                    return true;
                }
                Thread.Sleep(100);
            }
            return false;
        }
    }
}
