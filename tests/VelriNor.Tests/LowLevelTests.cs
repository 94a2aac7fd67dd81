/*
 * Drives the low-level control window and the low-level status window of the running main form,
 * checking what their buttons, menu items and checkboxes do to the four shutter panels, the cyclic
 * script log, the saved ShutterConfig and the shared controller Ui.Shutter. Controls are reached
 * by their field names as strings through the helpers at the top, so a renamed field breaks the
 * lookup at run time rather than the build. Most tests start with OpenLowLevelControl. Tests that
 * tick the shutters 2 and 4 checkbox, auto refresh or the direct aux bus option untick it again
 * before they end. Ui.WaitUntil covers states that move on their own, and fixed sleeps give a move
 * time to finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PWLib.Hardware.Efa;
using PWLib.UserControls;
using Xunit;

namespace VelriNor.Tests
{
    public class LowLevelTests
    {
        /// <summary>
        /// Every helper below goes through this property, so each call reads the main form's
        /// _lowLevelControlForm field again rather than keeping a copy.
        /// </summary>
        private static LowLevelControlForm Form => Ui.Get<LowLevelControlForm>(Ui.MainForm, "_lowLevelControlForm");

        private static T Part<T>(string name) => Ui.Get<T>(Form, name);

        /// <summary>
        /// Panels are numbered from 1, so shutter 3 gives ucLowLevelControl3, while the
        /// controller's Shutter array used further down starts at 0, so panel 2 matches Shutter[1].
        /// </summary>
        private static ucLowLevelControl Panel(int shutter) => Part<ucLowLevelControl>("ucLowLevelControl" + shutter);

        /// <summary>
        /// The panel text is shown three ways in these tests: "Shutter N: state, motion M, switches
        /// S" after a move or status, the reply as hex bytes after a flash command, or "Error: ..."
        /// when there is no link.
        /// </summary>
        private static string PanelText(int shutter) => Ui.Run(() => Panel(shutter).textBoxStatus.Text);

        private static string CyclicLog() => Ui.Run(() => Part<TextBox>("textBoxCyclicScriptLog").Text);

        /// <summary>
        /// Connected and closed, with Tools > Low-level control opened past its warning.
        /// </summary>
        private static void OpenLowLevelControl()
        {
            // The menu item shows a warning first. Ui.Dialog answers it and returns its text,
            // which must mention diagnostic use. The wait then also needs the shutter table
            // enabled, which the direct aux bus test shows is off while nothing is connected.
            Ui.ConnectedAndClosed();
            Assert.Contains("ONLY for diagnostic", Ui.Dialog(Ui.MainForm, "lowlevelControlToolStripMenuItem_Click"));
            Assert.True(Ui.WaitUntil(() => Form.Visible && Part<TableLayoutPanel>("tableLayoutPanelShutterControls").Enabled));
        }

        [Fact]
        public void WarningCancelKeepsTheWindowClosed()
        {
            Ui.Run(() => Form.Hide());
            // Hiding the window first makes the Visible check mean something: cancelling the
            // warning must not show it again.
            Assert.Contains("I understand the risks", Ui.Dialog(Ui.MainForm, "lowlevelControlToolStripMenuItem_Click", DialogResult.Cancel));
            Assert.False(Ui.Run(() => Form.Visible));
        }

        [Fact]
        public void PanelsMoveAndReadTheirShutterAndShutters2And4WaitForTheirCheckBox()
        {
            OpenLowLevelControl();
            // Opening is reported at once, while the closed switch is still made. After Stop the
            // motion is Idle and no switch is made. The 2.1 second sleep lets the close finish
            // before Status reads the panel again.
            Ui.Click(Panel(1), "buttonOpen_Click");
            Assert.Equal("Shutter 1: Opening, motion Opening, switches ClosedSwitch", PanelText(1));
            Ui.Click(Panel(1), "buttonStop_Click");
            Assert.StartsWith("Shutter 1: Stopped, motion Idle, switches NoSwitch", PanelText(1));
            Ui.Click(Panel(1), "buttonClose_Click");
            Thread.Sleep(2100);
            Ui.Click(Panel(1), "buttonStatus_Click");
            Assert.Equal("Shutter 1: Closed, motion Idle, switches ClosedSwitch", PanelText(1));

            // Shutters 2 and 4 start with their move buttons off, and only the window's checkbox
            // turns them on. It is unchecked again for later tests.
            Assert.False(Ui.Run(() => Panel(2).EnableMovementControls || Panel(4).EnableMovementControls));
            Ui.Run(() => Part<CheckBox>("checkBoxAllowsShutters2And4").Checked = true);
            Assert.True(Ui.Run(() => Panel(2).EnableMovementControls && Panel(4).EnableMovementControls));
            Ui.Run(() => Part<CheckBox>("checkBoxAllowsShutters2And4").Checked = false);

            // With auto refresh on, panel 3 follows a move sent straight to the controller rather
            // than from its own buttons, passing through Opening to Open with no click.
            Ui.Run(() => Ui.Get<CheckBox>(Panel(3), "checkBoxAutoRefresh").Checked = true);
            Ui.Run(() => Ui.Shutter.MCOpen(ShutterAddress.Shutter3));
            Assert.True(Ui.WaitUntil(() => Panel(3).textBoxStatus.Text.StartsWith("Shutter 3: Opening")));
            Assert.True(Ui.WaitUntil(() => Panel(3).textBoxStatus.Text.StartsWith("Shutter 3: Open,")));
            Ui.Run(() => Ui.Get<CheckBox>(Panel(3), "checkBoxAutoRefresh").Checked = false);
        }

        [Fact]
        public void SetButtonsMoveTheirPairsAndGetStatusFillsAllPanels()
        {
            OpenLowLevelControl();
            // Each set button gets 2.1 seconds to finish before the next. Only then does Get all
            // status refresh the four panels together, so all four must read Open, Idle, with the
            // open switch made. Closing goes set 2 first, the reverse of opening.
            Ui.Click(Form, "buttonOpenSet1_Click");
            Thread.Sleep(2100);
            Ui.Click(Form, "buttonOpenSet2_Click");
            Thread.Sleep(2100);
            Ui.Click(Form, "buttonGetAllStatus_Click");
            for (int shutter = 1; shutter <= 4; shutter++)
            {
                Assert.Equal($"Shutter {shutter}: Open, motion Idle, switches OpenSwitch", PanelText(shutter));
            }

            Ui.Click(Form, "buttonCloseSet2_Click");
            Thread.Sleep(2100);
            Ui.Click(Form, "buttonCloseSet1_Click");
            Thread.Sleep(2100);
            Ui.Click(Form, "buttonGetAllStatus_Click");
            Assert.All(new[] { 1, 2, 3, 4 }, shutter => Assert.Contains("Closed, motion Idle", PanelText(shutter)));
            // GetAllShutterStates refreshes MainBoardState before it is read, and after the set
            // moves the main board must be back to Idle.
            Assert.Equal(FlapperMainState.Idle, Ui.Run(() => { Ui.Shutter.GetAllShutterStates(); return Ui.Shutter.MainBoardState; }));
        }

        [Fact]
        public void OpenAllAndCloseAllMoveShutters1And3OutsideOf2And4()
        {
            OpenLowLevelControl();
            // Each poll adds a Clone of the controller's Shutter array, so every entry in seen is
            // a copy taken at that moment and not the live array.
            var seen = new List<FlapperShutterState[]>();
            Func<FlapperShutterState[]> read = () => Ui.Run(() =>
            {
                Ui.Shutter.GetAllShutterStates();
                return (FlapperShutterState[])Ui.Shutter.Shutter.Clone();
            });

            Ui.Click(Form, "buttonOpenAll_Click");
            // Open all moves shutters 1 and 3 (indexes 0 and 2) first. Some poll must show both
            // opening, and in every poll shutter 2 is still Closed unless 1 and 3 are both already
            // Open. A poll of Opening, Closed, Opening, Closed passes. Opening, Opening, Open,
            // Closed fails, because shutter 2 moved while shutter 1 was not yet open.
            Assert.True(Ui.WaitUntil(() => { seen.Add(read()); return seen.Last().All(s => s == FlapperShutterState.Open); }));
            Assert.Contains(seen, s => s[0] == FlapperShutterState.Opening && s[2] == FlapperShutterState.Opening);
            Assert.All(seen, s => Assert.True(s[1] == FlapperShutterState.Closed || s[0] == FlapperShutterState.Open && s[2] == FlapperShutterState.Open));

            seen.Clear();
            Ui.Click(Form, "buttonCloseAll_Click");
            // Close all runs the other way round. Shutters 2 and 4 close first while shutter 1 is
            // still Open, and shutter 1 may leave Open only once 2 and 4 are both Closed.
            Assert.True(Ui.WaitUntil(() => { seen.Add(read()); return seen.Last().All(s => s == FlapperShutterState.Closed); }));
            Assert.Contains(seen, s => s[1] == FlapperShutterState.Closing && s[3] == FlapperShutterState.Closing);
            Assert.All(seen, s => Assert.True(s[0] == FlapperShutterState.Open || s[1] == FlapperShutterState.Closed && s[3] == FlapperShutterState.Closed));

            Ui.Click(Form, "buttonOpenAll_Click");
            // Stop all arrives while the first pair is opening. Shutters 1 and 3 end Stopped, and
            // 2 and 4 never started, so they are still Closed. The 2.5 second sleep shows that
            // nothing moves on afterwards.
            Assert.True(Ui.WaitUntil(() => read()[0] == FlapperShutterState.Opening));
            Ui.Click(Form, "buttonStopAll_Click");
            Thread.Sleep(2500);
            Assert.Equal(new[] { FlapperShutterState.Stopped, FlapperShutterState.Closed, FlapperShutterState.Stopped, FlapperShutterState.Closed }, read());
        }

        [Fact]
        public void DirectAuxBusConnectionWorksWithoutTheMainBoardAndIsSaved()
        {
            OpenLowLevelControl();
            // With the main board link dropped, ticking the direct option and picking a port
            // leaves the shutter table disabled and the window's own Connect button enabled.
            Ui.Click(Ui.MainForm, "buttonDisconnect_Click");
            Ui.Run(() => Part<CheckBox>("checkBoxConnectDirectlyToAuxBus").Checked = true);
            Ui.Run(() => Part<ucComPortSelector>("comPortSelector").SelectedPort = "COM3");
            Assert.True(Ui.WaitUntil(() => !Part<TableLayoutPanel>("tableLayoutPanelShutterControls").Enabled && Part<Button>("buttonConnect").Enabled));

            Ui.Click(Form, "buttonConnect_Click");
            Assert.True(Ui.WaitUntil(() => Part<TableLayoutPanel>("tableLayoutPanelShutterControls").Enabled));
            Ui.Click(Panel(1), "buttonOpen_Click");
            Assert.StartsWith("Shutter 1: Opening", PanelText(1));
            // Panel 1 moved its shutter over the direct port while the main controller still
            // reports no connection, so the two links are separate.
            Assert.False(Ui.Run(() => Ui.Shutter.IsConnected));

            Ui.Click(Form, "buttonDisconnect_Click");
            Assert.True(Ui.WaitUntil(() => !Part<TableLayoutPanel>("tableLayoutPanelShutterControls").Enabled));
            Ui.Click(Panel(1), "buttonStatus_Click");
            // After the window disconnects, a status request fails and the panel shows the error
            // text instead of a state.
            Assert.Equal("Error: Not connected", PanelText(1));

            // A fresh ShutterConfig reads back what the window stored. The option and COM3 are
            // saved as they are set, with no separate save step, and unticking saves again.
            var saved = new ShutterConfig();
            saved.Load();
            Assert.True(saved.LowLevelConnectDirectlyToAuxBus);
            Assert.Equal("COM3", saved.AuxBusDirectComPort);
            Ui.Run(() => Part<CheckBox>("checkBoxConnectDirectlyToAuxBus").Checked = false);
            saved.Load();
            Assert.False(saved.LowLevelConnectDirectlyToAuxBus);
        }

        [Fact]
        public void OptionsMenuAdvancedControlsCurrentLimitsAndInterval()
        {
            OpenLowLevelControl();
            var advanced = Part<ToolStripMenuItem>("showAdvancedControlsToolStripMenuItem");
            var panel = Part<Panel>("panelAdvancedControls");
            // The item is set checked before it is clicked, and the assertions expect that click
            // to hide the panel and shrink the window to the panel's left edge. A second click
            // shows the panel, widens the window by more than 150 pixels and saves the shown
            // state.
            Ui.Run(() => advanced.Checked = true);
            Ui.Run(() => advanced.PerformClick());
            int narrow = Ui.Run(() => Form.ClientSize.Width);
            Assert.Equal(Ui.Run(() => panel.Left), narrow);
            Ui.Run(() => advanced.PerformClick());
            Assert.True(Ui.Run(() => panel.Visible && Form.ClientSize.Width > narrow + 150));
            var saved = new ShutterConfig();
            saved.Load();
            Assert.True(saved.LowLevelShowAdvancedControls);

            // The panel shows the controller's reply as hex bytes. With limits off, an open of
            // shutter 2 reports Opening, whereas the main window's reset test expects the same
            // open with limits on to end in Error.
            Ui.Click(Form, "disableCurrentLimitsToolStripMenuItem_Click");
            Assert.Equal("02 08 01 03", PanelText(2));
            Ui.Run(() => Ui.Shutter.MCOpen(ShutterAddress.Shutter2));
            Assert.StartsWith("Opening", Ui.Run(() => { Ui.Shutter.MCGetStatus(ShutterAddress.Shutter2); return Ui.Shutter.Shutter[1].ToString(); }));

            var timer = Part<System.Windows.Forms.Timer>("timerRefresh");
            // Each pair is the text typed into the interval dialog and the timer interval expected
            // after OK. "300" is taken, "0" and "x" keep the previous 300, and "200" replaces it.
            foreach (var entry in new[] { ("300", 300), ("0", 300), ("x", 300), ("200", 200) })
            {
                Ui.Dialog(Form, "setUpdateIntervalToolStripMenuItem_Click", DialogResult.OK, dialog => dialog.Controls["textBoxInput"].Text = entry.Item1);
                Assert.Equal(entry.Item2, Ui.Run(() => timer.Interval));
            }
        }

        [Fact]
        public void CyclicScriptRunsRoundAfterRoundUntilStopped()
        {
            OpenLowLevelControl();
            Ui.Run(() =>
            {
                Part<TextBox>("textBoxCyclicScriptLog").Clear();
                // "13 24" makes shutters 1 and 3 the first group and 2 and 4 the second. Both
                // delays of 0.1 s show in the log as 100 msec.
                Part<ComboBox>("comboBoxCyclicMode").Text = "13 24";
                Part<ucDoubleUpDown>("numericCyclicScriptDelayBetweenGroupsSec").DoubleValue = 0.1;
                Part<ucDoubleUpDown>("numericCyclicScriptDelayBetweenOpenCloseSec").DoubleValue = 0.1;
                Part<CheckBox>("checkBoxCyclicScriptLogQueries").Checked = true;
            });
            Ui.Click(Form, "buttonCyclicStart_Click");
            Assert.True(Ui.WaitUntil(() => CyclicLog().Contains("Iteration 2"), 15000));
            string[] expected = { "Iteration 1", "(1): Opening shutter 1", "(1): Opening shutter 3", "(1): #1 Opening", "(1): Opened", "Waiting 100 msec between groups",
                "(1): Opening shutter 2", "(1): Opening shutter 4", "(1): Waiting 100 msec after opening", "(1): Closing shutter 2", "(1): Closing shutter 4", "(1): Closed",
                "(1): Closing shutter 1", "(1): Closing shutter 3", "(1): Waiting 100 msec after closing", "Iteration 2" };
            string log = CyclicLog();
            // Sorting the expected lines by where each is found in the log must leave the list
            // unchanged, so the log holds them in this order. A line that is missing gets index -1
            // and moves to the front, which breaks the order for every line but the first.
            Assert.Equal(expected, expected.OrderBy(line => log.IndexOf(line)).ToArray());

            Ui.Click(Form, "buttonCyclicStop_Click");
            // Stop cancels the script. The form's _cyclicControlScript field turns null once the
            // script has ended, and the last log line is "Cancelling script".
            Assert.True(Ui.WaitUntil(() => Ui.Get<object>(Form, "_cyclicControlScript") == null));
            Assert.EndsWith("Cancelling script", CyclicLog().TrimEnd());
        }

        [Fact]
        public void CyclicScriptRefusesBadSequencesAndShortNoQueryDelaysAndEndsOnATimeout()
        {
            OpenLowLevelControl();
            Ui.Run(() =>
            {
                Part<TextBox>("textBoxCyclicScriptLog").Clear();
                // "15" names shutter 5, which is refused before anything starts, and the refusal
                // is the last line of the log.
                Part<ComboBox>("comboBoxCyclicMode").Text = "15";
            });
            Ui.Click(Form, "buttonCyclicStart_Click");
            Assert.EndsWith("Invalid shutter: '5'", CyclicLog().TrimEnd());

            Ui.Run(() =>
            {
                // With no-query mode on, a single-shutter sequence with the group delay as it
                // stands brings up a "Group delay too short" dialog. Cancelling it starts nothing:
                // half a second later the script field is still null and the log has no Iteration
                // line.
                Part<ComboBox>("comboBoxCyclicMode").Text = "2";
                Part<CheckBox>("checkBoxCyclicScriptNoQueryMode").Checked = true;
            });
            Assert.Contains("Group delay too short", Ui.Dialog(Form, "buttonCyclicStart_Click", DialogResult.Cancel));
            Thread.Sleep(500);
            Assert.Null(Ui.Run(() => Ui.Get<object>(Form, "_cyclicControlScript")));
            Assert.DoesNotContain("Iteration", CyclicLog());

            Ui.Run(() => Part<CheckBox>("checkBoxCyclicScriptNoQueryMode").Checked = false);
            // With queries back on, sequence "2" starts. Shutter 2 (index 1) never reports open,
            // so the script logs a timeout, ends by itself and leaves that shutter in Error.
            Ui.Click(Form, "buttonCyclicStart_Click");
            Assert.True(Ui.WaitUntil(() => CyclicLog().Contains("(1): Timed out waiting to open"), 25000));
            Assert.Null(Ui.Run(() => Ui.Get<object>(Form, "_cyclicControlScript")));
            Assert.Equal(FlapperShutterState.Error, Ui.Run(() => Ui.Shutter.Shutter[1]));
        }

        [Fact]
        public void SequenceParserRules()
        {
            // ParseShutterSequence is called on the form through Ui.Call. A reflective call wraps
            // what it throws in TargetInvocationException, so the inner message is returned for
            // comparison.
            Func<string, object> parse = text => Ui.Run(() =>
            {
                try
                {
                    return Ui.Call(Form, "ParseShutterSequence", text);
                }
                catch (TargetInvocationException ex)
                {
                    return ex.InnerException.Message;
                }
            });
            // Each digit is a shutter from 1 to 4 turned into an index from 0, groups are split by
            // single spaces, and outer spaces are trimmed, so " 13 24 " gives {0,2} and {1,3}. A 0
            // or a letter is refused by its character. A double space or an empty string makes an
            // empty group.
            var groups = (List<int[]>)parse(" 13 24 ");
            Assert.Equal(new[] { new[] { 0, 2 }, new[] { 1, 3 } }, groups);
            Assert.Equal("Invalid shutter: '0'", parse("10"));
            Assert.Equal("Invalid shutter: 'a'", parse("a"));
            Assert.Equal("Cannot have empty groups of shutters", parse("13  24"));
            Assert.Equal("Cannot have empty groups of shutters", parse(""));
        }

        [Fact]
        public void SequenceScriptSendsNothingUntilStepAndStopEndsIt()
        {
            // This controller is linked straight to the aux bus and is separate from Ui.Shutter.
            // Open only arms the sequence, so shutter 1 still reads Closed until Step runs.
            var shutter = new ShutterController();
            shutter.MCConnectDirect("COM9");
            var script = new LowLevelShutterSequenceScript(shutter);
            script.Open();
            shutter.MCGetStatus(ShutterAddress.Shutter1);
            Assert.Equal(FlapperShutterState.Closed, shutter.Shutter[0]);

            // The first Step enters WaitingForSet1ToOpen and has already sent the open to set 1,
            // so shutter 3 (index 2) is moving.
            script.Step();
            Assert.Equal(ShutterSequnceState.WaitingForSet1ToOpen, Ui.Get<ShutterSequnceState>(script, "_state"));
            Assert.Equal(FlapperShutterState.Opening, shutter.Shutter[2]);
            // Stop returns the state to Inactive and halts the moving shutters. A later Step sends
            // nothing more, so shutter 1 reads Stopped rather than Open.
            script.Stop();
            Assert.Equal(ShutterSequnceState.Inactive, Ui.Get<ShutterSequnceState>(script, "_state"));
            script.Step();
            shutter.MCGetStatus(ShutterAddress.Shutter1);
            Assert.Equal(FlapperShutterState.Stopped, shutter.Shutter[0]);
        }

        [Fact]
        public void LowLevelStatusShowsTheControllerAndMonitorsTransitions()
        {
            Ui.ConnectedAndClosed();
            var status = Ui.Get<LowLevelStatusForm>(Ui.MainForm, "_lowLevelStatusForm");
            Ui.Click(Ui.MainForm, "lowlevelStatusToolStripMenuItem_Click");
            Ui.Run(() => Ui.Get<CheckBox>(status, "checkBoxMonitorTransitions").Checked = true);
            // Once monitoring is on, the status text lists the main board state, each shutter's
            // operation and switches, and a count of commands sent.
            Assert.True(Ui.WaitUntil(() => Ui.Get<TextBox>(status, "textBoxStatus").Text.Contains("MainBoardState: Idle")));
            string shown = Ui.Run(() => Ui.Get<TextBox>(status, "textBoxStatus").Text);
            Assert.Contains("Shutter 3: Idle", shown);
            Assert.Contains("switches: ClosedSwitch", shown);
            Assert.Contains("Commands sent: ", shown);

            // An open from the main window shows up as "name -> value" transition lines. The wait
            // is for shutter 4's open switch, since shutter 4 is in the pair that moves second.
            // Clear empties the list.
            Ui.Click(Ui.MainForm, "buttonOpen_Click");
            Assert.True(Ui.WaitUntil(() => Ui.Get<TextBox>(status, "textBoxTransitions").Text.Contains("Shutter4Switches -> OpenSwitch"), 8000));
            string transitions = Ui.Run(() => Ui.Get<TextBox>(status, "textBoxTransitions").Text);
            Assert.Contains(": MainBoardState -> Opening", transitions);
            Assert.Contains(": Shutter1Op -> Opening", transitions);
            Ui.Click(status, "buttonClear_Click");
            Assert.Equal("", Ui.Run(() => Ui.Get<TextBox>(status, "textBoxTransitions").Text));
            Ui.Run(() => status.Close());
        }
    }
}
