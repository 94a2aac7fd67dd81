/*
 * Drives the main window of the running application through the Ui helpers and the shared
 * controller Ui.Shutter. It checks connecting, open, close and stop, the reset button, the debug,
 * firmware and settings menu items, the log, about and demo windows. Controls are found by field
 * name through Part and MenuItem. Shown reads the four cover states from the ucMirrorCoverStatus
 * control, so it reports what the window displays rather than what the controller holds. Tests
 * that need a known start call Ui.ConnectedAndClosed, and the COM port test puts the port back to
 * COM1. One test builds, connects and disposes a main form of its own with its own controller.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PWLib.Forms;
using PWLib.Hardware.Efa;
using PWLib.UserControls;
using Xunit;

namespace VelriNor.Tests
{
    public class MainWindowTests
    {
        private static ShutterControlMainForm Main => Ui.MainForm;

        private static T Part<T>(string name) => Ui.Get<T>(Main, name);

        private static ToolStripMenuItem MenuItem(string name) => Part<ToolStripMenuItem>(name);

        private static FlapperShutterState[] Shown()
        {
            var status = Part<ucMirrorCoverStatus>("ucMirrorCoverStatus");
            // The states come in shutter order, so index 0 is shutter 1.
            return new[] { status.Shutter1State, status.Shutter2State, status.Shutter3State, status.Shutter4State };
        }

        [Fact]
        public void ChosenComPortIsSavedAndSelectedAtTheNextStart()
        {
            // Picking a port saves it at once. A reload gives COM7 both through ComPort and
            // through the raw "ComPort" key, whose COM1 default must not be used. The port is then
            // set back to COM1.
            Ui.Run(() => Part<ucComPortSelector>("comPortSelector").SelectedPort = "COM7");

            Ui.Run(() => App.Config.Load());
            Assert.Equal("COM7", App.Config.ComPort);
            Assert.Equal("COM7", App.Config.Get("ComPort", "COM1"));
            Ui.Run(() => Part<ucComPortSelector>("comPortSelector").SelectedPort = "COM1");
        }

        [Fact]
        public void ConnectAndDisconnect()
        {
            Ui.Run(() => Ui.Shutter.Disconnect());
            Assert.True(Ui.WaitUntil(() => Part<Label>("labelConnectionStatus").Text == "Not connected"));

            Ui.Click(Main, "buttonConnect_Click");
            Assert.True(Ui.WaitUntil(() => Part<Label>("labelConnectionStatus").Text == "Connected"));
            // Connect enables open, close, stop and disconnect and disables itself, and the
            // firmware version is written to the log.
            Assert.True(Ui.Run(() => new[] { "buttonOpen", "buttonClose", "buttonStop", "buttonDisconnect" }.All(b => Part<Button>(b).Enabled)));
            Assert.False(Ui.Run(() => Part<Button>("buttonConnect").Enabled));
            Assert.Contains("Main controller firmware version: SIM", Ui.ReadLog());

            Ui.Click(Main, "buttonDisconnect_Click");
            Assert.True(Ui.WaitUntil(() => Part<Label>("labelConnectionStatus").Text == "Not connected"));
            Assert.False(Ui.Run(() => Part<Button>("buttonOpen").Enabled));
        }

        [Fact]
        public void OpenCloseAndStopMoveAllShuttersAndTheStatusFollows()
        {
            Ui.ConnectedAndClosed();

            Ui.Click(Main, "buttonOpen_Click");
            // Open moves shutter 1 ahead of shutter 2. First a display with 1 Opening and 2 Closed
            // must appear, then one with 1 Open and 2 Opening, before all four read Open. Close
            // reverses this, with shutter 2 closing while 1 is still Open.
            Assert.True(Ui.WaitUntil(() => Shown()[0] == FlapperShutterState.Opening && Shown()[1] == FlapperShutterState.Closed));
            Assert.True(Ui.WaitUntil(() => Shown()[0] == FlapperShutterState.Open && Shown()[1] == FlapperShutterState.Opening));
            Assert.True(Ui.WaitUntil(() => Shown().All(s => s == FlapperShutterState.Open)));

            Ui.Click(Main, "buttonClose_Click");
            Assert.True(Ui.WaitUntil(() => Shown()[1] == FlapperShutterState.Closing && Shown()[0] == FlapperShutterState.Open));
            Assert.True(Ui.WaitUntil(() => Shown().All(s => s == FlapperShutterState.Closed)));

            // Stopping half a second into an opening leaves the first pair Stopped and the second
            // pair Closed. The 2.5 second sleep then shows the display does not move on.
            Ui.Click(Main, "buttonOpen_Click");
            Thread.Sleep(500);
            Ui.Click(Main, "buttonStop_Click");
            Thread.Sleep(500);
            var stopped = new[] { FlapperShutterState.Stopped, FlapperShutterState.Closed, FlapperShutterState.Stopped, FlapperShutterState.Closed };
            Assert.True(Ui.WaitUntil(() => Shown().SequenceEqual(stopped)));
            Thread.Sleep(2500);
            Assert.Equal(stopped, Ui.Run(() => Shown()));
        }

        [Fact]
        public void ResetErrorsIsRedOnlyWhileTheBoardNeedsAResetAndClearsIt()
        {
            Ui.ConnectedAndClosed();
            // Reset starts disabled and maroon. A status query on shutter 1 alone puts the main
            // board into GOTO_DIAGNOSTICS, which enables the button and turns it red, and a reset
            // click clears both.
            Assert.True(Ui.WaitUntil(() => !Part<Button>("buttonReset").Enabled && Part<Button>("buttonReset").BackColor == Color.Maroon));

            Ui.Run(() => Ui.Shutter.MCGetStatus(ShutterAddress.Shutter1));
            Assert.True(Ui.WaitUntil(() => Part<Button>("buttonReset").Enabled && Part<Button>("buttonReset").BackColor == Color.Red));
            Assert.Equal(FlapperMainOperation.GOTO_DIAGNOSTICS, Ui.Run(() => Ui.Shutter.MainBoardOperation));

            Ui.Click(Main, "buttonReset_Click");
            Assert.True(Ui.WaitUntil(() => !Part<Button>("buttonReset").Enabled && Part<Button>("buttonReset").BackColor == Color.Maroon));

            // An open of shutter 2 alone takes the main board to Error and enables reset, and the
            // click brings the board back to Idle.
            Ui.Run(() => Ui.Shutter.MCOpen(ShutterAddress.Shutter2));
            Assert.True(Ui.WaitUntil(() => Ui.Shutter.MainBoardState == FlapperMainState.Error && Part<Button>("buttonReset").Enabled));
            Ui.Click(Main, "buttonReset_Click");
            Assert.True(Ui.WaitUntil(() => Ui.Shutter.MainBoardState == FlapperMainState.Idle && !Part<Button>("buttonReset").Enabled));
        }

        [Fact]
        public void CtrlRightClickOnHelpShowsTheDebugMenu()
        {
            Ui.Run(() => MenuItem("debugToolStripMenuItem").Visible = false);
            // The click point is the middle of Help's bounds moved to screen coordinates: bounds
            // at x 40 with width 30 give x 55 before PointToScreen.
            var help = Ui.Run(() =>
            {
                var item = MenuItem("helpToolStripMenuItem");
                return item.Owner.PointToScreen(new Point(item.Bounds.X + item.Bounds.Width / 2, item.Bounds.Y + item.Bounds.Height / 2));
            });

            // A plain right click on Help must leave the hidden debug menu hidden, and the same
            // click with Ctrl held must show it.
            Ui.Xdotool($"mousemove {help.X} {help.Y} click 3");
            Thread.Sleep(500);
            Assert.False(Ui.Run(() => MenuItem("debugToolStripMenuItem").Visible));

            Ui.Xdotool($"mousemove {help.X} {help.Y} keydown ctrl click 3 keyup ctrl key Escape");
            Assert.True(Ui.WaitUntil(() => MenuItem("debugToolStripMenuItem").Visible));
        }

        [Fact]
        public void DebugWindowsRefreshAndStatusItems()
        {
            Ui.ConnectedAndClosed();
            Ui.Click(Main, "lowlevelStatusToolStripMenuItem_Click");
            Assert.True(Ui.WaitUntil(() => Part<LowLevelStatusForm>("_lowLevelStatusForm").Visible));

            // After the auto refresh item is clicked, shutter 1 still shows Opening 2.5 seconds
            // into an open-all, and only the read-once item brings it to Open. A second click of
            // the item brings periodic updates back.
            Ui.Run(() => MenuItem("autoRefreshStatusToolStripMenuItem").PerformClick());
            Ui.Run(() => Ui.Shutter.OpenAll());
            Thread.Sleep(2500);
            Assert.Equal(FlapperShutterState.Opening, Ui.Run(() => Shown()[0]));
            Ui.Click(Main, "readMainBoardStatusOnceToolStripMenuItem_Click");
            Assert.Equal(FlapperShutterState.Open, Ui.Run(() => Shown()[0]));

            Ui.Click(Main, "clearShutterStatusToolStripMenuItem_Click");
            // Clearing sets every displayed state to Available and empties every entry of the
            // controller's ShutterStatus.
            Assert.True(Ui.Run(() => Shown().All(s => s == FlapperShutterState.Available) && Ui.Shutter.ShutterStatus.All(s => s == null)));
            Ui.Run(() => MenuItem("autoRefreshStatusToolStripMenuItem").PerformClick());
            Assert.True(Ui.WaitUntil(() => Shown()[0] == FlapperShutterState.Open));
            Ui.Run(() => Part<LowLevelStatusForm>("_lowLevelStatusForm").Close());
        }

        [Fact]
        public void SetRefreshIntervalKeepsTheOldOneForZeroOrCancel()
        {
            var timer = Part<System.Windows.Forms.Timer>("timerRefresh");
            // Each case is the typed text, the dialog answer and the interval expected after it.
            // "250" with OK is taken, "0" with OK and "500" with Cancel keep 250, and "100" with
            // OK is taken. The wait also needs every dialog closed.
            foreach (var entry in new[] { ("250", DialogResult.OK, 250), ("0", DialogResult.OK, 250), ("500", DialogResult.Cancel, 250), ("100", DialogResult.OK, 100) })
            {
                Ui.Dialog(Main, "setRefreshIntervalToolStripMenuItem1_Click", entry.Item2, dialog => dialog.Controls["textBoxInput"].Text = entry.Item1);
                Assert.True(Ui.WaitUntil(() => Ui.OpenDialogs().Length == 0 && timer.Interval == entry.Item3));
            }
        }

        [Fact]
        public void FirmwareFlashAndFaultItems()
        {
            Ui.ConnectedAndClosed();
            Assert.Contains("Main board version: SIM", Ui.Dialog(Main, "getFirmwareVersionToolStripMenuItem_Click"));

            // With shutter 2's current limits off, cancelling the restore keeps them off, so an
            // open and stop of shutter 2 leave operation NONE and state Idle after Reset faults.
            Ui.Run(() => Ui.Shutter.MCDisableCurrentLimits(ShutterAddress.Shutter2));
            Ui.Dialog(Main, "restoreDefaultFlashSettingsToolStripMenuItem_Click", DialogResult.Cancel);
            Ui.Run(() => Ui.Shutter.MCOpen(ShutterAddress.Shutter2));
            Ui.Run(() => Ui.Shutter.MCStop(ShutterAddress.Shutter2));
            Ui.Click(Main, "resetFaultsToolStripMenuItem_Click");
            Assert.Equal(FlapperMainOperation.NONE, Ui.Run(() => { Ui.Shutter.GetAllShutterStates(); return Ui.Shutter.MainBoardOperation; }));
            Assert.Equal(FlapperMainState.Idle, Ui.Run(() => Ui.Shutter.MainBoardState));

            // Confirming the restore turns the limits back on, so a close of shutter 2 ends in
            // Error. ConnectedAndClosed then returns the shared controller to a known state.
            Assert.Contains("reset the flash settings to defaults", Ui.Dialog(Main, "restoreDefaultFlashSettingsToolStripMenuItem_Click"));
            Ui.Run(() => Ui.Shutter.MCClose(ShutterAddress.Shutter2));
            Ui.Run(() => Ui.Shutter.MCGetStatus(ShutterAddress.Shutter2));
            Assert.Equal(FlapperShutterState.Error, Ui.Run(() => Ui.Shutter.Shutter[1]));
            Ui.ConnectedAndClosed();
        }

        [Fact]
        public void RebootDfuModeDeviceShowsTheErrorWithoutCmdExe()
        {
            // The item shows an "Error running dfuprog" dialog when the program cannot be run, as
            // here.
            Assert.Contains("Error running dfuprog", Ui.Dialog(Main, "rebootDFUmodeDevicerequiresDfuprogToolStripMenuItem_Click"));
        }

        [Fact]
        public void LogWindowShowsLinesAsTheyAreWritten()
        {
            Ui.Click(Main, "logToolStripMenuItem_Click");
            var log = Part<NLogForm>("_logForm");
            Assert.True(Ui.WaitUntil(() => log.Visible));
            Ui.Click(Main, "buttonDisconnect_Click");
            // The log window's first control holds the log text, and the disconnect click's line
            // appears as its last line while the window is open.
            Assert.True(Ui.WaitUntil(() => log.Controls[0].Text.TrimEnd().EndsWith("Disconnect")));
            Ui.Run(() => log.Close());
        }

        [Fact]
        public void AutoRefreshLogsEachStateChange()
        {
            Ui.ConnectedAndClosed();
            // Only the log written after this point is searched, starting from its current length.
            int start = Ui.ReadLog().Length;
            Ui.Click(Main, "buttonOpen_Click");
            Assert.True(Ui.WaitUntil(() => Ui.ReadLog().Substring(start).Contains("Shutter 4 state: Open" + Environment.NewLine), 15000));
            string log = Ui.ReadLog().Substring(start);
            // "Shutter 1 state: Opening" must come before the line that ends right after "Open".
            // The newline keeps "Opening" from matching "Open", and a missing Opening gives -1,
            // which fails the lower bound of 0.
            Assert.InRange(log.IndexOf("Shutter 1 state: Opening"), 0, log.IndexOf("Shutter 1 state: Open" + Environment.NewLine));
            Assert.Contains("Main board state: Opening", log);
            Assert.Contains("Main board operation: OPEN_ALL", log);
        }

        [Fact]
        public void AboutShowsNameVersionAndMaker()
        {
            string about = Ui.Dialog(Main, "aboutToolStripMenuItem_Click");
            Assert.Contains("VelriNor", about);
            Assert.Contains("Version 1.0.0", about);
            Assert.Contains("ZenbeTro Instruments", about);
        }

        [Fact]
        public void ControllerThatStopsAnsweringDisconnectsWithOneError()
        {
            // This main form has its own controller, so the shared Ui.MainForm connection is left
            // alone. Ui.Dialog answers the DFU confirmation.
            var main = Ui.Run(() => new ShutterControlMainForm());
            var shutter = Ui.Get<ShutterController>(main, "_shutter");
            Ui.Run(() => main.Connect());
            Assert.Contains("Enter DFU mode", Ui.Dialog(main, "enterFirmwareUpdateModeToolStripMenuItem_Click"));

            // After entering DFU mode the controller stops answering, which gives one "did not
            // answer" dialog and a disconnect. A second later no other dialog is open.
            Assert.Contains("did not answer", Ui.CloseDialog());
            Assert.True(Ui.WaitUntil(() => Ui.Get<Label>(main, "labelConnectionStatus").Text == "Not connected"));
            Thread.Sleep(1000);
            Assert.Empty(Ui.OpenDialogs());
            Ui.Run(() => main.Dispose());
        }

        [Fact]
        public void DemoModeCyclesTheCoversUntilTheMainWindowsStop()
        {
            Ui.Run(() => Ui.Shutter.Disconnect());
            Ui.Click(Main, "demoModeToolStripMenuItem_Click");
            var demo = Part<DemoModeForm>("_demoModeForm");
            Func<string> status = () => demo.Controls["labelStatus"].Text;
            Assert.True(Ui.WaitUntil(() => demo.Visible));
            Ui.Click(demo, "buttonStart_Click");
            // Start while disconnected only reports that a connection is needed.
            Assert.Equal("Not connected: connect first", Ui.Run(status));

            Ui.ConnectedAndClosed();
            Ui.Click(demo, "buttonStart_Click");
            // Once connected, the demo cycles from Opening to Open pausing, Closing, Closed
            // pausing and back to Opening. Each pause is checked against the controller's overall
            // state.
            Assert.Equal("Opening all covers", Ui.Run(status));
            Assert.True(Ui.WaitUntil(() => status() == "Open, pausing" && Ui.Shutter.GetOverallShutterState() == ShutterController.OverallShutterState.Open));
            Assert.True(Ui.WaitUntil(() => status() == "Closing all covers"));
            Assert.True(Ui.WaitUntil(() => status() == "Closed, pausing" && Ui.Shutter.GetOverallShutterState() == ShutterController.OverallShutterState.Closed));
            Assert.True(Ui.WaitUntil(() => status() == "Opening all covers"));

            // The main window's Stop also stops the demo, which still reads Stopped a second
            // later.
            Ui.Click(Main, "buttonStop_Click");
            Assert.Equal("Stopped", Ui.Run(status));
            Thread.Sleep(1000);
            Assert.Equal("Stopped", Ui.Run(status));

            // Closing the demo window keeps the same form undisposed, and the menu item brings
            // that same form back.
            Ui.Run(() => demo.Close());
            Ui.Click(Main, "demoModeToolStripMenuItem_Click");
            Assert.Same(demo, Part<DemoModeForm>("_demoModeForm"));
            Assert.False(demo.IsDisposed);
            Ui.Run(() => demo.Close());
        }
    }
}
