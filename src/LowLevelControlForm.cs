/*
 * Gives an operator direct control of four shutters through one shared ShutterController:
 * per-shutter user controls, grouped open/close buttons, a sequence script for "all" moves and an
 * optional cyclic endurance script. A single form timer drives everything that runs over time;
 * each tick it advances the open/close sequence script, advances the cyclic script and polls the
 * status of at most one shutter control. The cyclic script is a coroutine that reads its settings
 * from fields filled by the Start button. Connection mode, COM port and panel visibility are
 * loaded from App.Config in the constructor and saved back each time the user changes them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PWLib;
using PWLib.Forms;
using PWLib.Hardware.Efa;
using System.Text.RegularExpressions;
using PWLib.Scripting;

namespace VelriNor
{
    public partial class LowLevelControlForm : SingleInstanceForm
    {
        /// <summary>
        /// Shared by every handler, the four user controls and both scripts, so commands from all
        /// of them go through this one controller.
        /// </summary>
        private ShutterController _shutter;
        private LowLevelShutterSequenceScript _openCloseScript;
        private YieldScript _cyclicControlScript;
        /// <summary>
        /// Which shutter control (1 to 4) the next timer tick polls; HandleAutoRefreshStatus keeps
        /// it in that range.
        /// </summary>
        private int _nextCommCheckAxis = 1;

        /// <summary>
        /// Zero-based shutter indexes grouped in cycle order, e.g. "13 24" gives {0,2} then {1,3};
        /// replaced only when ParseShutterSequence succeeds in the Start handler.
        /// </summary>
        List<int[]> _shutterIndexesToCycle = new List<int[]>();
        /// <summary>
        /// These defaults hold only until the first Start click, which overwrites them from the
        /// numeric inputs.
        /// </summary>
        int _cyclicScriptDelayBetweenGroupsMsec = 0;
        int _cyclicScriptDelayBetweenOpenCloseMsec = 2000;
        bool _cyclicScriptNoQueryMode = false;

        public LowLevelControlForm(ShutterController shutter)
        {
            InitializeComponent();

            // Each control gets the same controller plus its own address, so the four panels
            // differ only by which shutter they command.
            ucLowLevelControl1.Shutter = shutter;
            ucLowLevelControl2.Shutter = shutter;
            ucLowLevelControl3.Shutter = shutter;
            ucLowLevelControl4.Shutter = shutter;

            ucLowLevelControl1.ShutterAddress = ShutterAddress.Shutter1;
            ucLowLevelControl2.ShutterAddress = ShutterAddress.Shutter2;
            ucLowLevelControl3.ShutterAddress = ShutterAddress.Shutter3;
            ucLowLevelControl4.ShutterAddress = ShutterAddress.Shutter4;

            // _shutter must be set before the config values below are applied: setting the
            // checkbox to a value other than its default raises CheckedChanged, whose handler
            // calls UpdateGui, which reads _shutter.IsMCConnected.
            _shutter = shutter;

            _openCloseScript = new LowLevelShutterSequenceScript(_shutter);

            checkBoxConnectDirectlyToAuxBus.Checked = App.Config.LowLevelConnectDirectlyToAuxBus;
            showAdvancedControlsToolStripMenuItem.Checked = App.Config.LowLevelShowAdvancedControls;
            comPortSelector.SelectedPort = App.Config.AuxBusDirectComPort;

            // Enables and hides controls to match the loaded settings before the form width is
            // fitted to the visible ones.
            UpdateGui();

            ResizeToShowVisibleControls();
        }

        /// <summary>
        /// Recomputes all enabled and visible states from the checkboxes, the menu item and the
        /// controller connection; called after any of those changes.
        /// </summary>
        public void UpdateGui()
        {
            comPortSelector.Enabled = checkBoxConnectDirectlyToAuxBus.Checked;
            buttonConnect.Enabled = checkBoxConnectDirectlyToAuxBus.Checked;
            buttonDisconnect.Enabled = checkBoxConnectDirectlyToAuxBus.Checked;

            panelAdvancedControls.Visible = showAdvancedControlsToolStripMenuItem.Checked;

            bool connected = _shutter.IsMCConnected;
            bool allow24 = checkBoxAllowsShutters2And4.Checked;

            // Without a connection no movement or sequence button is usable, and the 2/4 override
            // cannot be toggled either.
            panelSequenceControls.Enabled = connected;
            tableLayoutPanelShutterControls.Enabled = connected;
            checkBoxAllowsShutters2And4.Enabled = connected;

            // Shutters 2 and 4 can be moved by hand only while the override checkbox is ticked;
            // shutters 1 and 3 are not gated.
            ucLowLevelControl2.EnableMovementControls = allow24;
            ucLowLevelControl4.EnableMovementControls = allow24;
        }

        private void buttonOpenSet1_Click(object sender, EventArgs e)
        {
            // If opening shutter 1 throws, shutter 3 is never commanded; the message box is the
            // only sign of a partial move. The other grouped open and close handlers behave the
            // same.
            try
            {
                _shutter.MCOpen(ShutterAddress.Shutter1);
                _shutter.MCOpen(ShutterAddress.Shutter3);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonOpenSet2_Click(object sender, EventArgs e)
        {
            try
            {
                _shutter.MCOpen(ShutterAddress.Shutter2);
                _shutter.MCOpen(ShutterAddress.Shutter4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonCloseSet1_Click(object sender, EventArgs e)
        {
            try
            {
                _shutter.MCClose(ShutterAddress.Shutter1);
                _shutter.MCClose(ShutterAddress.Shutter3);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonCloseSet2_Click(object sender, EventArgs e)
        {
            try
            {
                _shutter.MCClose(ShutterAddress.Shutter2);
                _shutter.MCClose(ShutterAddress.Shutter4);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonGetAllStatus_Click(object sender, EventArgs e)
        {
            try
            {
                // Queries run one after another; an exception stops the remaining ones, so later
                // status boxes keep their old text.
                ucLowLevelControl1.textBoxStatus.Text = ResponseToString(_shutter.MCGetStatus(ShutterAddress.Shutter1));
                ucLowLevelControl2.textBoxStatus.Text = ResponseToString(_shutter.MCGetStatus(ShutterAddress.Shutter2));
                ucLowLevelControl3.textBoxStatus.Text = ResponseToString(_shutter.MCGetStatus(ShutterAddress.Shutter3));
                ucLowLevelControl4.textBoxStatus.Text = ResponseToString(_shutter.MCGetStatus(ShutterAddress.Shutter4));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Appends one timestamped line to the cyclic script log box; used by the cyclic script and
        /// for its errors.
        /// </summary>
        private void Log(string text)
        {
            var timestampStr = Timestamp.Now.HourToMillisecond();
            textBoxCyclicScriptLog.AppendText(String.Format("{0}: {1}{2}", timestampStr, text, Environment.NewLine));
        }

        /// <summary>
        /// Runs on the UI thread every timerRefresh.Interval msec, so each scripted step and poll
        /// blocks the form while it talks to the controller.
        /// </summary>
        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            try
            {
                // An error here stops the whole timer, which also halts the cyclic script and
                // status polling until the form is reopened.
                _openCloseScript.Step();
            }
            catch (Exception ex)
            {
                timerRefresh.Stop();
                MessageBox.Show(ex.Message);
            }

            try
            {
                // Cyclic script errors are only logged, so the timer keeps running.
                YieldScript.Step(ref _cyclicControlScript);
            }
            catch (Exception ex)
            {
                Log(ex.Message);
            }

            HandleAutoRefreshStatus();
        }

        /// <summary>
        /// Polls at most one shutter per tick, rotating through the four and skipping controls
        /// whose auto-refresh is off. Example: axis is 1 and control 1 is off, so the counter moves
        /// to 2; control 2 is on and is refreshed; the final increment leaves 3 for the next tick.
        /// If the current and all later controls are off, the counter passes 4 and wraps to 1 with
        /// nothing refreshed this tick.
        /// </summary>
        private void HandleAutoRefreshStatus()
        {
            if (_nextCommCheckAxis == 1)
            {
                if (ucLowLevelControl1.AutoRefreshStatus)
                {
                    ucLowLevelControl1.RefreshStatus();
                }
                else
                {
                    _nextCommCheckAxis++; // intentionally fall-thru to case 2
                }
            }

            if (_nextCommCheckAxis == 2)
            {
                if (ucLowLevelControl2.AutoRefreshStatus)
                {
                    ucLowLevelControl2.RefreshStatus();
                }
                else
                {
                    _nextCommCheckAxis++; // intentionally fall-thru to case 3
                }
            }

            if (_nextCommCheckAxis == 3)
            {
                if (ucLowLevelControl3.AutoRefreshStatus)
                {
                    ucLowLevelControl3.RefreshStatus();
                }
                else
                {
                    _nextCommCheckAxis++; // intentionally fall-thru to case 4
                }
            }
            
            if (_nextCommCheckAxis == 4)
            {
                if (ucLowLevelControl4.AutoRefreshStatus)
                {
                    ucLowLevelControl4.RefreshStatus();
                }
                else
                {
                    _nextCommCheckAxis++;
                }
            }

            // just incase
            _nextCommCheckAxis++;
            // Keeps the counter in 1..4; reaching 5 after polling shutter 4, or 6 after skipping
            // it, both restart at shutter 1.
            if (_nextCommCheckAxis > 4)
                _nextCommCheckAxis = 1;
        }

        /// <summary>
        /// Times a single status query; on failure returns only the elapsed time, otherwise the
        /// time followed by the decoded response.
        /// </summary>
        private string MeasureRoundTrip(ShutterAddress address)
        {
            var t = Stopwatch.StartNew();

            byte[] response;
            try
            {
                response = _shutter.MCGetStatus(address);
            }
            catch (Exception)
            {
                return String.Format("error after {0} msec", t.ElapsedMilliseconds);
            }

            return t.ElapsedMilliseconds.ToString() + " msec" + Environment.NewLine +
                   ShutterController.MCResponseToString(response);
        }

        /// <summary>
        /// Only queues the move on the sequence script; the timer tick carries it out through Step.
        /// </summary>
        private void buttonOpenAll_Click(object sender, EventArgs e)
        {
            _openCloseScript.Open();
        }

        private void buttonCloseAll_Click(object sender, EventArgs e)
        {
            _openCloseScript.Close();
        }

        private void buttonStopAll_Click(object sender, EventArgs e)
        {
            _openCloseScript.Stop();
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            try
            {
                _shutter.MCConnectDirect(comPortSelector.SelectedPort);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonDisconnect_Click(object sender, EventArgs e)
        {
            try
            {
                _shutter.MCDisconnect();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Persists the choice immediately, then enables or disables the direct port controls via
        /// UpdateGui.
        /// </summary>
        private void checkBoxConnectDirectlyToAuxBus_CheckedChanged(object sender, EventArgs e)
        {
            App.Config.LowLevelConnectDirectlyToAuxBus = checkBoxConnectDirectlyToAuxBus.Checked;
            App.Config.Save();

            UpdateGui();
        }

        private void showAdvancedControlsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            App.Config.LowLevelShowAdvancedControls = showAdvancedControlsToolStripMenuItem.Checked;
            App.Config.Save();

            UpdateGui();

            ResizeToShowVisibleControls();
        }

        /// <summary>
        /// Fits the width to the advanced panel's right edge when shown, or cuts it at the panel's
        /// left edge to hide that column; the height is kept.
        /// </summary>
        private void ResizeToShowVisibleControls()
        {
            if (showAdvancedControlsToolStripMenuItem.Checked)
                ClientSize = new Size(panelAdvancedControls.Right, ClientSize.Height);
            else
                ClientSize = new Size(panelAdvancedControls.Left, ClientSize.Height);
        }

        private void checkBoxAllowsShutters2And4_CheckedChanged(object sender, EventArgs e)
        {
            UpdateGui();
        }

        private void comPortSelector_SelectedPortChanged(object sender, EventArgs e)
        {
            App.Config.AuxBusDirectComPort = comPortSelector.SelectedPort;
            App.Config.Save();
        }

        /// <summary>
        /// Sends the disable command only to shutters whose state is not already the
        /// disabled-limits state and shows the raw response in hex; an exception skips the
        /// remaining shutters.
        /// </summary>
        private void disableCurrentLimitsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_shutter.Shutter[0] != FlapperShutterState.DisableMotorCurrentLimitsToRunRegardlessOfLoad)
                    ucLowLevelControl1.textBoxStatus.Text = StringUtil.ToHexString(_shutter.MCDisableCurrentLimits(ShutterAddress.Shutter1));

                if (_shutter.Shutter[1] != FlapperShutterState.DisableMotorCurrentLimitsToRunRegardlessOfLoad)
                    ucLowLevelControl2.textBoxStatus.Text = StringUtil.ToHexString(_shutter.MCDisableCurrentLimits(ShutterAddress.Shutter2));

                if (_shutter.Shutter[2] != FlapperShutterState.DisableMotorCurrentLimitsToRunRegardlessOfLoad)
                    ucLowLevelControl3.textBoxStatus.Text = StringUtil.ToHexString(_shutter.MCDisableCurrentLimits(ShutterAddress.Shutter3));

                if (_shutter.Shutter[3] != FlapperShutterState.DisableMotorCurrentLimitsToRunRegardlessOfLoad)
                    ucLowLevelControl4.textBoxStatus.Text = StringUtil.ToHexString(_shutter.MCDisableCurrentLimits(ShutterAddress.Shutter4));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void setUpdateIntervalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Zero or negative input leaves the interval unchanged.
            var newMsec = InputPromptDialog.GetSingleInput<int>("Timer interval (msec)", timerRefresh.Interval, 0);
            if (newMsec > 0)
                timerRefresh.Interval = newMsec;
        }

        #region Cyclic open/close script

        /// <summary>
        /// Coroutine stepped once per timer tick. Each iteration opens the groups in list order,
        /// then closes them in reverse order, waiting for every shutter of a group to report the
        /// target state before moving on. A group that takes over 20 seconds ends the script. Each
        /// yield returns control to the timer until the next tick.
        /// </summary>
        System.Collections.IEnumerator CyclicOpenCloseScript(YieldScript ctx)
        {
            var addresses = new ShutterAddress[] {
                ShutterAddress.Shutter1, ShutterAddress.Shutter2,
                ShutterAddress.Shutter3, ShutterAddress.Shutter4
            };

            // Logs when the Stop button cancels the script.
            ctx.AddCancelHandler(() => Log("Cancelling script"));

            var iteration = 0;
            while (true)
            {
                iteration++;
                Log(String.Format("Iteration {0}", iteration));

                // Open
                foreach (var group in _shutterIndexesToCycle)
                {
                    foreach (var shutterIndex in group)
                    {
                        var address = addresses[shutterIndex];
                        Log(String.Format("({0}): Opening shutter {1}", iteration, shutterIndex + 1));

                        _shutter.MCOpen(address);
                    }

                    // Started after the commands are sent, so the 20 second limit also covers the
                    // tick that passes before the first status check.
                    var t = Stopwatch.StartNew();

                    yield return 0;

                    // In this mode no status is read; the group is assumed to have moved, and only
                    // the configured delays separate the commands.
                    if (_cyclicScriptNoQueryMode)
                    {
                        // assume opens immediately
                        Log("(not querying for status)");
                    }
                    else
                    {
                        while (true)
                        {
                            if (t.Elapsed.TotalSeconds > 20)
                            {
                                Log(String.Format("({0}): Timed out waiting to open", iteration));
                                yield break;
                            }

                            // The scan stops at the first shutter not yet open, so later shutters
                            // in the group are not queried on that pass. The state is read from
                            // _shutter.Shutter right after each query.
                            var allShuttersAreOpen = true;
                            foreach (var shutterIndex in group)
                            {
                                var address = addresses[shutterIndex];
                                var tStatus = Stopwatch.StartNew();
                                _shutter.MCGetStatus(address);
                                tStatus.Stop();

                                if (checkBoxCyclicScriptLogQueries.Checked)
                                    Log(String.Format("({0}): #{1} {2} ({3} ms)", iteration, shutterIndex + 1, _shutter.Shutter[shutterIndex], tStatus.ElapsedMilliseconds));

                                if (_shutter.Shutter[shutterIndex] != FlapperShutterState.Open)
                                {
                                    allShuttersAreOpen = false;
                                    break;
                                }
                            }
                            if (allShuttersAreOpen)
                            {
                                Log(String.Format("({0}): Opened ({1} ms)", iteration, t.ElapsedMilliseconds));
                                break;
                            }

                            yield return 0;
                        }
                    }

                    // The delay goes through the script context rather than blocking, so the form
                    // keeps responding while waiting.
                    if (_cyclicScriptDelayBetweenGroupsMsec > 0)
                    {
                        Log(String.Format("({0}): Waiting {1} msec between groups", iteration, _cyclicScriptDelayBetweenGroupsMsec));
                        ctx.Delay(_cyclicScriptDelayBetweenGroupsMsec);
                    }

                    yield return 0;
                }

                // delay after opening
                if (_cyclicScriptDelayBetweenOpenCloseMsec > 0)
                {
                    Log(String.Format("({0}): Waiting {1} msec after opening", iteration, _cyclicScriptDelayBetweenOpenCloseMsec));
                    ctx.Delay(_cyclicScriptDelayBetweenOpenCloseMsec);
                }

                yield return 0;

                // Close
                foreach (var group in Enumerable.Reverse(_shutterIndexesToCycle).ToList())
                {
                    foreach (var shutterIndex in group)
                    {
                        var address = addresses[shutterIndex];
                        Log(String.Format("({0}): Closing shutter {1}", iteration, shutterIndex + 1));

                        _shutter.MCClose(address);
                    }

                    var t = Stopwatch.StartNew();

                    yield return 0;

                    if (_cyclicScriptNoQueryMode)
                    {
                        // assume closes immediately
                        Log("(not querying for status)");
                    }
                    else
                    {
                        while (true)
                        {
                            if (t.Elapsed.TotalSeconds > 20)
                            {
                                Log(String.Format("({0}): Timed out waiting to close", iteration));
                                yield break;
                            }

                            var allShuttersAreClosed = true;
                            foreach (var shutterIndex in group)
                            {
                                var address = addresses[shutterIndex];
                                var tStatus = Stopwatch.StartNew();
                                _shutter.MCGetStatus(address);
                                tStatus.Stop();

                                if (checkBoxCyclicScriptLogQueries.Checked)
                                    Log(String.Format("({0}): #{1} {2} ({3} ms)", iteration, shutterIndex + 1, _shutter.Shutter[shutterIndex], tStatus.ElapsedMilliseconds));

                                if (_shutter.Shutter[shutterIndex] != FlapperShutterState.Closed)
                                {
                                    allShuttersAreClosed = false;
                                    break;
                                }
                            }
                            if (allShuttersAreClosed)
                            {
                                Log(String.Format("({0}): Closed ({1} ms)", iteration, t.ElapsedMilliseconds));
                                break;
                            }

                            yield return 0;
                        }
                    }

                    if (_cyclicScriptDelayBetweenGroupsMsec > 0)
                    {
                        Log(String.Format("({0}): Waiting {1} msec between groups", iteration, _cyclicScriptDelayBetweenGroupsMsec));
                        ctx.Delay(_cyclicScriptDelayBetweenGroupsMsec);
                    }

                    yield return 0;
                }

                // delay after closing
                if (_cyclicScriptDelayBetweenOpenCloseMsec > 0)
                {
                    Log(String.Format("({0}): Waiting {1} msec after closing", iteration, _cyclicScriptDelayBetweenOpenCloseMsec));
                    ctx.Delay(_cyclicScriptDelayBetweenOpenCloseMsec);
                }

                yield return 0;
            }
        }

        /// <summary>
        /// Parsing comes first, so an invalid sequence is logged and leaves the previous settings
        /// and running script untouched. Delays are converted to whole milliseconds, e.g. 0.5 sec
        /// gives 500 msec.
        /// </summary>
        private void buttonCyclicStart_Click(object sender, EventArgs e)
        {
            try
            {
                _shutterIndexesToCycle = ParseShutterSequence(comboBoxCyclicMode.Text);
                _cyclicScriptDelayBetweenGroupsMsec = (int)(1000 * numericCyclicScriptDelayBetweenGroupsSec.DoubleValue);
                _cyclicScriptDelayBetweenOpenCloseMsec = (int)(1000 * numericCyclicScriptDelayBetweenOpenCloseSec.DoubleValue);
                _cyclicScriptNoQueryMode = checkBoxCyclicScriptNoQueryMode.Checked;

                // In no-query mode the group delay is the only wait between moves, so anything
                // under 10000 msec asks for confirmation; Cancel aborts the start.
                if (_cyclicScriptNoQueryMode && _cyclicScriptDelayBetweenGroupsMsec < 10000)
                {
                    var result = PWLibForms.Forms.ThemedMessageBox.ShowWarning(
                        "WARNING: in no-query mode, you should have a group delay of at least 10 seconds to give each shutter enough time to fully open/close. Are you sure you want to continue?",
                        "Group delay too short", 
                        MessageBoxButtons.OKCancel);
                    
                    if (result != System.Windows.Forms.DialogResult.OK)
                        return;
                }
            }
            catch (Exception ex)
            {
                Log(ex.Message);
                return;
            }

            // Assigning the field is what starts the run; the next timer tick takes the first
            // step.
            _cyclicControlScript = new YieldScript(CyclicOpenCloseScript);
        }

        /// <summary>
        /// Turns text such as "13 24" into groups of zero-based indexes, {0,2} and {1,3}. Groups
        /// are separated by single spaces, and each character must be a digit from 1 to 4. A double
        /// space or an all-blank string yields an empty group and throws; "5" or a letter throws as
        /// an invalid shutter. A repeated digit such as "11" is accepted and sends that shutter its
        /// command twice.
        /// </summary>
        private List<int[]> ParseShutterSequence(string seqString)
        {
            seqString = seqString.Trim();

            var seq = new List<int[]>();
            var groupList = seqString.Split(' ');
            foreach (var group in groupList)
            {
                var groupInts = new List<int>();
                for (var i = 0; i < group.Length; i++)
                {
                    var ch = group[i];
                    // Maps '1'..'4' to 0..3; any other character lands outside that range and is
                    // rejected.
                    var number = ch - '1';
                    if (number < 0 || number > 3)
                    {
                        throw new ArgumentException(String.Format("Invalid shutter: '{0}'", ch));
                    }
                    groupInts.Add(number);
                }

                if (groupInts.Count == 0)
                {
                    throw new ArgumentException("Cannot have empty groups of shutters");
                }
                
                seq.Add(groupInts.ToArray());
            }

            if (seq.Count == 0)
            {
                throw new ArgumentException("Sequence cannot be empty");
            }

            return seq;
        }

        /// <summary>
        /// Only asks the running script to cancel; does nothing if no script was ever started.
        /// </summary>
        private void buttonCyclicStop_Click(object sender, EventArgs e)
        {
            if (_cyclicControlScript != null)
                _cyclicControlScript.Cancel();
        }

        #endregion

        internal static string ResponseToString(byte[] response)
        {
            return ShutterController.MCResponseToString(response);
        }
    }
}
