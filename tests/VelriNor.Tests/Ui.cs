using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PWLib;
using PWLib.Hardware.Efa;
using Xunit;

namespace VelriNor.Tests
{
    /// <summary>
    /// Runs the program's main window on a UI thread of its own, made once per test run, and
    /// lets tests reach it, its private parts and its modal dialogs.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// The window under test listens here, leaving 9897 to the program started by the tests.
        /// </summary>
        public const int TestPort = 19897;

        private static readonly Lazy<ShutterControlMainForm> _mainForm = new Lazy<ShutterControlMainForm>(Start);

        public static ShutterControlMainForm MainForm => _mainForm.Value;

        public static ShutterController Shutter => Get<ShutterController>(MainForm, "_shutter");

        public static string LogFile => Path.Combine(Paths.ZenbeTroHomeDir, "VelriNor", "Logs", "VelriNor.log");

        private static ShutterControlMainForm Start()
        {
            Directory.CreateDirectory(Paths.ZenbeTroHomeDir);
            Directory.Delete(Paths.ZenbeTroHomeDir, true);
            ShutterControlMainForm form = null;
            var loaded = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                form = new ShutterControlMainForm();
                Get<TcpServer>(form, "_server").Port = TestPort;
                form.Load += (sender, e) => loaded.Set();
                Application.Run(form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(loaded.Wait(30000), "the main window did not load");
            return form;
        }

        public static T Run<T>(Func<T> function)
        {
            return (T)MainForm.Invoke(function);
        }

        public static void Run(Action action)
        {
            MainForm.Invoke(action);
        }

        public static T Get<T>(object owner, string name)
        {
            return (T)Field(owner.GetType(), name).GetValue(owner);
        }

        private static FieldInfo Field(Type type, string name)
        {
            return type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) ?? Field(type.BaseType, name);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        /// <summary>
        /// Calls an event handler such as buttonOpen_Click on the UI thread.
        /// </summary>
        public static void Click(object owner, string handler)
        {
            Run(() => Call(owner, handler, null, EventArgs.Empty));
        }

        /// <summary>
        /// Calls a handler that opens a modal dialog, closes the dialog with the result, waits for
        /// the handler to end and returns all the text the dialog showed.
        /// </summary>
        public static string Dialog(object owner, string handler, DialogResult result = DialogResult.OK, Action<Form> before = null)
        {
            var pending = MainForm.BeginInvoke(new Action(() => Call(owner, handler, null, EventArgs.Empty)));
            string text = CloseDialog(result, before);
            MainForm.EndInvoke(pending);
            return text;
        }

        public static bool WaitUntil(Func<bool> condition, int timeoutMsec = 10000)
        {
            var waited = Stopwatch.StartNew();
            while (!Run(condition))
            {
                if (waited.ElapsedMilliseconds > timeoutMsec)
                {
                    return false;
                }
                Thread.Sleep(50);
            }
            return true;
        }

        public static Form[] OpenDialogs()
        {
            return Run(() => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray());
        }

        /// <summary>
        /// Waits for a modal dialog, closes it with the result and returns all the text it showed.
        /// </summary>
        public static string CloseDialog(DialogResult result = DialogResult.OK, Action<Form> before = null)
        {
            Assert.True(WaitUntil(() => OpenDialogs().Length > 0), "no dialog opened");
            var dialog = OpenDialogs()[0];
            string text = Run(() =>
            {
                before?.Invoke(dialog);
                string shown = dialog.Text + " " + AllText(dialog);
                dialog.DialogResult = result;
                return shown;
            });
            Assert.True(WaitUntil(() => !OpenDialogs().Contains(dialog)), "the dialog did not close");
            return text;
        }

        private static string AllText(Control control)
        {
            return string.Join(" ", control.Controls.Cast<Control>().Select(c => c.Text + " " + AllText(c)));
        }

        /// <summary>
        /// Connected, faults reset, flash defaults restored and every shutter closed.
        /// </summary>
        public static void ConnectedAndClosed()
        {
            Run(() =>
            {
                Shutter.MCDisconnect();
                MainForm.Connect();
                Shutter.ResetFaults();
                Shutter.RestoreDefaults();
                Shutter.CloseAll();
            });
            Assert.True(WaitUntil(() => OverallState() == ShutterController.OverallShutterState.Closed));
        }

        public static ShutterController.OverallShutterState OverallState()
        {
            return Run(() =>
            {
                Shutter.GetAllShutterStates();
                return Shutter.GetOverallShutterState();
            });
        }

        public static string ReadLog()
        {
            using (var reader = new StreamReader(new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Runs xdotool on the test display and returns what it printed, once it has ended.
        /// </summary>
        public static string Xdotool(string arguments)
        {
            var start = new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// The sockets this process holds open, as /proc/self/fd names them.
        /// </summary>
        public static string[] OpenSockets()
        {
            var target = new byte[256];
            return Directory.GetFiles("/proc/self/fd")
                .Select(fd => Encoding.ASCII.GetString(target, 0, Math.Max(0, readlink(fd, target, target.Length))))
                .Where(link => link.StartsWith("socket:"))
                .ToArray();
        }

        [DllImport("libc")]
        private static extern int readlink(string path, byte[] buffer, int size);

        /// <summary>
        /// Sends one line to the window's TcpServer and returns its reply.
        /// </summary>
        public static string Tcp(string command, int port = TestPort)
        {
            Assert.True(MainForm.IsHandleCreated);
            using (var client = new TcpClient())
            {
                var waited = Stopwatch.StartNew();
                while (!client.Connected)
                {
                    try
                    {
                        client.Connect("127.0.0.1", port);
                    }
                    catch (SocketException) when (waited.ElapsedMilliseconds < 5000)
                    {
                        Thread.Sleep(100);
                    }
                }
                var stream = client.GetStream();
                new StreamWriter(stream) { AutoFlush = true }.WriteLine(command);
                return new StreamReader(stream).ReadLine();
            }
        }
    }
}
