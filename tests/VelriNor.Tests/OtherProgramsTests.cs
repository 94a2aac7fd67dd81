/*
 * Tests for driving the shutter window from outside it: line commands sent over TCP to the
 * window's server, the program started from a shell command line, the Options dialog that chooses
 * which network addresses the server listens on, and the help PDF. Every test goes through the
 * shared Ui helper, which runs one main window on its own UI thread for the whole test run.
 * Shutter state carries over between tests, so the tests that command the shutters first call
 * ConnectedAndClosed to start from a connected controller with every shutter closed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using PWLib.Hardware.Efa;
using Xunit;

namespace VelriNor.Tests
{
    public class OtherProgramsTests
    {
        private static readonly string ProgramPath = typeof(ShutterControlMainForm).Assembly.Location;

        [Fact]
        public void EveryTcpCommandAnswersAsTheServerSays()
        {
            Ui.ConnectedAndClosed();
            // Each reply is the numeric code alone; "0" means success, or "connected" for
            // isconnected.
            Assert.Equal("0", Ui.Tcp("isconnected"));
            Assert.Equal("0", Ui.Tcp("connect"));
            Assert.Equal("0", Ui.Tcp("beginopen"));
            Assert.Equal("2", Ui.Tcp("shutterstate"));
            Assert.Equal("0", Ui.Tcp("stop"));
            Thread.Sleep(200);
            // The 200 ms pause lets the stop take effect, so the state reads 5, which the help
            // text names PartlyOpen.
            Assert.Equal("5", Ui.Tcp("shutterstate"));
            Assert.Equal("0", Ui.Tcp("open"));
            Assert.Equal("3", Ui.Tcp("shutterstate"));
            Assert.Equal("0", Ui.Tcp("beginclose"));
            Assert.Equal("4", Ui.Tcp("shutterstate"));
            Assert.Equal("0", Ui.Tcp("close"));
            Assert.Equal("1", Ui.Tcp("shutterstate"));

            using (var client = new TcpClient("127.0.0.1", Ui.TestPort))
            {
                var reader = new StreamReader(client.GetStream());
                var writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
                // The spaces around the command show that the server trims them before matching.
                writer.WriteLine(" isconnected ");
                Assert.Equal("0", reader.ReadLine());
                writer.WriteLine("exit");
                // The exit command makes the server close the session, so ReadLine returns null at
                // end of stream.
                Assert.Null(reader.ReadLine());
            }
        }

        [Fact]
        public void TcpErrorsNotConnectedUnrecognizedAndAWaitThatEndsInAnotherState()
        {
            Ui.ConnectedAndClosed();
            // Any unknown word, such as this misspelling, gets 255 and UNRECOGNIZED.
            Assert.Equal("255 UNRECOGNIZED", Ui.Tcp("opne"));

            Ui.Run(() => Ui.Shutter.MCGetStatus(ShutterAddress.Shutter1));
            // "open" expects the shutter to be Opening or PartlyOpen; here every shutter is
            // Closed, so the reply is 255 with the state it actually found.
            Assert.Equal("255 Not in state Opening, PartlyOpen as expected, state = Closed", Ui.Tcp("open"));

            Ui.Click(Ui.MainForm, "buttonDisconnect_Click");
            Assert.Equal("1", Ui.Tcp("isconnected"));
            // Every command that reaches the shutters answers "255 Not connected" while the
            // controller is disconnected; isconnected and connect still work.
            foreach (var command in new[] { "stop", "beginopen", "beginclose", "open", "close", "shutterstate" })
            {
                Assert.Equal("255 Not connected", Ui.Tcp(command));
            }
            Assert.Equal("0", Ui.Tcp("connect"));
            Assert.Equal("0", Ui.Tcp("isconnected"));

            // A client that resets its connection leaves no socket open behind it.
            string[] sockets = Ui.OpenSockets();
            var client = new TcpClient("127.0.0.1", Ui.TestPort);
            new StreamWriter(client.GetStream()) { AutoFlush = true }.WriteLine("isconnected");
            Assert.Equal("0", new StreamReader(client.GetStream()).ReadLine());
            // A zero-second linger makes Close reset the connection instead of ending it
            // gracefully.
            client.LingerState = new LingerOption(true, 0);
            client.Client.Close();
            // Only sockets that were not in the earlier snapshot count, and they must be gone
            // within 5 s.
            Assert.True(Ui.WaitUntil(() => !Ui.OpenSockets().Except(sockets).Any(), 5000), "the session's socket stayed open");
        }

        [Fact]
        public void CommandLineStartsTheProgramThenCommandsTheRunningCopy()
        {
            // HOME points at a fresh temporary folder, so the started program reads
            // ZenbeTro/VelriNor.cfg from there.
            string home = Path.Combine(Path.GetTempPath(), "VelriNor.Tests.cli");
            if (Directory.Exists(home))
            {
                Directory.Delete(home, true);
            }
            Directory.CreateDirectory(Path.Combine(home, "ZenbeTro"));
            File.WriteAllText(Path.Combine(home, "ZenbeTro", "VelriNor.cfg"), "AllowExternalNetworkConnections=True");
            try
            {
                // No copy is running yet, so this call starts the program; its exit code matches
                // the numeric reply.
                Assert.Equal((0, "0"), CommandLine(home, "connect"));
                // In /proc/net/tcp, state 0A is LISTEN, and an all-zero local address means the
                // socket is bound to every interface, as the config file asks.
                Assert.Contains("00000000:26A9 00000000:0000 0A", File.ReadAllText("/proc/net/tcp"));
                Assert.Equal((0, "0"), CommandLine(home, "open"));
                Assert.Equal((0, "0"), CommandLine(home, "close"));
                Assert.Equal((1, "1"), CommandLine(home, "shutterstate"));
                Assert.Equal((255, "255 UNRECOGNIZED"), CommandLine(home, "bogus"));
                // The exit command closes the session without a reply, so the command-line client
                // reports 255.
                Assert.Equal((255, "255 The connection closed without an answer"), CommandLine(home, "exit"));

                // The pause gives any extra program copies time to show up before the test counts
                // the processes and windows.
                Thread.Sleep(3000);
                Assert.Single(ProgramProcesses());
                Assert.DoesNotContain("already running", Windows());
                Assert.Contains("ZenbeTro Shutter Control", Windows());
            }
            finally
            {
                // The started program keeps running after the test, so it is killed even when an
                // assertion fails.
                foreach (var process in ProgramProcesses())
                {
                    process.Kill();
                }
            }
        }

        private static (int, string) CommandLine(string home, string command)
        {
            var start = new ProcessStartInfo("mono", $"\"{ProgramPath}\" {command}") { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["HOME"] = home;
            using (var process = Process.Start(start))
            {
                // Reading the output before waiting for exit keeps a full pipe from blocking the
                // child process.
                var output = process.StandardOutput.ReadToEndAsync();
                Assert.True(output.Wait(60000));
                Assert.True(process.WaitForExit(60000));
                // TrimEnd removes the trailing newline from the printed reply.
                return (process.ExitCode, output.Result.TrimEnd());
            }
        }

        private static Process[] ProgramProcesses()
        {
            // A process belongs to the program when its /proc cmdline contains the assembly path.
            return Directory.GetDirectories("/proc").Where(dir => File.Exists(dir + "/cmdline"))
                .Where(dir => File.ReadAllText(dir + "/cmdline").Contains(ProgramPath))
                .Select(dir => Process.GetProcessById(int.Parse(Path.GetFileName(dir)))).ToArray();
        }

        private static string Windows()
        {
            // Searching for the pattern "." matches every named window, and the names come back
            // one per line.
            return Ui.Xdotool("search --name . getwindowname %@");
        }

        [Fact]
        public void OptionsChoiceIsSavedWithARestartNoticeOnlyWhenChanged()
        {
            Assert.Contains("Options", Ui.Dialog(Ui.MainForm, "OptionsToolStripMenuItem_Click", DialogResult.Cancel));
            // The 0100007F local address is loopback, so the window under test listens only
            // locally.
            Assert.Contains("0100007F:4DB9 00000000:0000 0A", File.ReadAllText("/proc/net/tcp"));

            // The test sets true and then false, so each pass changes the saved value and the
            // restart notice should appear.
            foreach (bool networked in new[] { true, false })
            {
                var options = Ui.Run(() => new OptionsForm());
                Ui.Run(() => Ui.Get<RadioButton>(options, networked ? "radioButtonAllowExternalTcp" : "radioButtonLocalhostOnly").Checked = true);
                Assert.Contains("Restart VelriNor for new server settings to take effect", Ui.Dialog(options, "ButtonOK_Click"));
                var saved = new ShutterConfig();
                saved.Load();
                Assert.Equal(networked, saved.AllowExternalNetworkConnections);

                options = Ui.Run(() => new OptionsForm());
                Assert.Equal(networked, Ui.Run(() => Ui.Get<RadioButton>(options, "radioButtonAllowExternalTcp").Checked));
                // Pressing OK with the choice unchanged must open no notice dialog.
                Ui.Click(options, "ButtonOK_Click");
                Assert.Empty(Ui.OpenDialogs());
            }
        }

        [Fact]
        public void HelpDocumentShipsBesideTheProgram()
        {
            string document = File.ReadAllText(Path.Combine(Path.GetDirectoryName(ProgramPath), "Docs", "Commanding mirror covers from other applications.pdf"));
            // The file is read as text, so the checked phrases must be stored uncompressed in the
            // PDF.
            Assert.StartsWith("%PDF-1.4", document);
            foreach (string text in new[] { "port 9897", "isconnected", "beginopen", "shutterstate", "5 PartlyOpen", "6 Error", "255 UNRECOGNIZED", "exit code" })
            {
                Assert.Contains(text, document);
            }

            // The handler shows a dialog that says it could not open the document and gives the
            // path it tried.
            string shown = Ui.Dialog(Ui.MainForm, "controllingShuttersFromOtherProgramsToolStripMenuItem_Click");
            Assert.Contains("Unable to open", shown);
            Assert.Contains("/Docs/Commanding mirror covers from other applications.pdf", shown);
        }
    }
}
