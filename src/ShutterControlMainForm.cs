/*
 * Runs the main window for a shutter controller. It connects over the selected COM port and sends
 * open, close, stop and fault-reset commands through one ShutterController. A Windows Forms timer
 * drives all periodic work: the connection label, which buttons are enabled, polling the main
 * board when auto refresh is checked, and drawing the four shutter states. The public members
 * IsConnected, GetOverallShutterState, Connect, OpenShutter, CloseShutter and StopShutter are what
 * the TcpServer, which is handed this form, can call. When a shutter command from a button, or a
 * status poll, throws, the handler disconnects and shows an error box, and the next tick shows the
 * disconnected state.
 */
using NLog;
using PWLib;
using PWLib.Forms;
using PWLib.Hardware.Efa;
using PWLibForms;
using PWLibForms.Forms;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace VelriNor
{
    public partial class ShutterControlMainForm : Form
    {
        private TcpServer _server;
        private ShutterController _shutter;              // Main object that controls the shutter
        /// <summary>
        /// Created once in the constructor and only shown or reshown from the Debug menu, so
        /// closing it does not lose its contents here.
        /// </summary>
        private NLogForm _logForm;
        /// <summary>
        /// Created once; UpdateShutterDisplay pushes the controller into it on every display
        /// refresh, whether or not it is visible.
        /// </summary>
        private LowLevelStatusForm _lowLevelStatusForm;
        /// <summary>
        /// Shares the same controller object as this form, so its commands use the same connection;
        /// the timer calls its UpdateGui on every tick.
        /// </summary>
        private LowLevelControlForm _lowLevelControlForm;
        /// <summary>
        /// Created on the first Demo mode click and reused afterwards; StopShutter stops it
        /// whenever it exists.
        /// </summary>
        private DemoModeForm _demoModeForm = null;

        /// <summary>
        /// Fed the controller after every successful status read, so it sees each poll in order.
        /// </summary>
        private ControllerStateLogger _controllerStateLogger = new ControllerStateLogger();
        private Logger _log = LogManager.GetLogger("VelriNor");
        private Stopwatch _runningTime = Stopwatch.StartNew();
        /// <summary>
        /// Restarted at each five-minute log mark; _runningTime is never restarted and gives the
        /// total uptime.
        /// </summary>
        private Stopwatch _timeSinceLastLogMark = Stopwatch.StartNew();

        public ShutterControlMainForm()
        {
            InitializeComponent();

            // Logging is set up before the first log line below, so "Starting VelriNor" reaches
            // the file.
            string logfilename = Path.Combine(Paths.ZenbeTroHomeDir, @"VelriNor\Logs\VelriNor.log");
            LogUtil.SetupFileLogging(logfilename, LogLevel.Info, "*");

            _log.Info("Starting VelriNor");

            // Must run before the ComPort lookup below, or the saved port would not be found and
            // "COM1" would be used.
            App.Config.Load();
            // The server is given this form, and the public members below are the operations it
            // can invoke. Listening begins once the window has loaded, when the controller object
            // and the window handle that the server's Invoke calls need both exist.
            _server = new TcpServer(this);
            Load += (sender, e) => _server.BeginListening();

            // Hidden at start; only a Ctrl+right-click on the Help menu shows it again.
            debugToolStripMenuItem.Visible = false;
            // The saved port is applied before the controller exists. This assumes the
            // SelectedPortChanged handler does not need _shutter.
            comPortSelector.SelectedPort = App.Config.Get("ComPort", "COM1");

            _shutter = new ShutterController();
            // Draws the controller's initial shutter array, replacing the designer's default
            // states before any connection.
            UpdateShutterDisplay();

            // Gets the same _shutter instance, so low-level commands and this window act on one
            // connection.
            _lowLevelControlForm = new LowLevelControlForm(_shutter);
            WinFormsThemer.ApplyTheme(_lowLevelControlForm);
            _logForm = new NLogForm();
            _lowLevelStatusForm = new LowLevelStatusForm();
            WinFormsThemer.ApplyTheme(menuStrip1);
        }

        public bool IsConnected => _shutter.IsConnected;

        public ShutterController.OverallShutterState GetOverallShutterState()
        {
            return _shutter.GetOverallShutterState();
        }

        /// <summary>
        /// Returns after only the log line when already connected, so repeated requests from the
        /// button or the server do not reconnect.
        /// </summary>
        public void Connect()
        {
            _log.Info("Connect");
            if(_shutter.IsConnected)
            {
                return;
            }

            // Indicate that we're trying to connect via GUI in case Connect() command hangs
            this.labelConnectionStatus.Text = "Connecting, please wait...";
            // Lets the label repaint before the possibly slow Connect call blocks the UI thread.
            Application.DoEvents();
            // The auto-refresh menu check state is handed to the controller at connect time;
            // changing it later only affects this form's polling.
            _shutter.Connect(comPortSelector.SelectedPort, this.autoRefreshStatusToolStripMenuItem.Checked);
            // The version is read right after connecting; an exception here reaches the caller
            // just as a connect failure would.
            string controller_version = _shutter.GetVersion();
            _log.Info("Main controller firmware version: " + controller_version);
        }

        /// <summary>
        /// Throws when disconnected so a remote caller gets an error; the Open button checks the
        /// connection itself and returns silently instead.
        /// </summary>
        public void OpenShutter()
        {
            _log.Info("Open shutter");
            if(!_shutter.IsConnected)
            {
                throw (new Exception("Not connected"));
            }
            
            _shutter.OpenAll();
        }

        public void CloseShutter()
        {
            _log.Info("Close shutter");
            if(!_shutter.IsConnected)
            {
                throw (new Exception("Not connected"));
            }

            _shutter.CloseAll();
        }

        public void StopShutter()
        {
            _log.Info("Stop shutter");

            // Also stop demo mode operation if running
            _demoModeForm?.Stop();

            if(!_shutter.IsConnected)
            {
                throw (new Exception("Not connected"));
            }

            _shutter.StopAll();
        }

        /// <summary>
        /// Called on every timer tick, so button states lag a connection change by at most one
        /// tick.
        /// </summary>
        private void EnableDisableControls()
        {
            // Enable/disable buttons based on current connection status
            bool bConnected = _shutter.IsConnected;
            bool bDisconnected = !bConnected;
            buttonConnect.Enabled = bDisconnected;
            buttonDisconnect.Enabled = bConnected;

            buttonOpen.Enabled = bConnected;
            buttonClose.Enabled = bConnected;
            buttonStop.Enabled = bConnected;

            // Reset errors button should only be available if we're connected and either:
            //  - Main board is in error state
            //  - Main board is in diagnostic mode
            bool errorState = (_shutter.MainBoardState == FlapperMainState.Error) || (_shutter.MainBoardOperation == FlapperMainOperation.GOTO_DIAGNOSTICS);
            buttonReset.Enabled = bConnected && errorState;
            if(buttonReset.Enabled)
            {
                buttonReset.BackColor = Color.Red;
            }
            else
            {
                buttonReset.BackColor = Color.Maroon;
            }
        }

        private void Disconnect()
        {
            _log.Info("Disconnect");
            _shutter.Disconnect();
        }

        /// <summary>
        /// Reads all states from the board and, on success, logs changes and redraws; any failure
        /// disconnects, logs, shows an error and skips the redraw, so the display keeps the
        /// previous states.
        /// </summary>
        private void UpdateShutterStates()
        {
            // Update GUI buttons and panels based on current shutter states.
            try
            {
                _shutter.GetAllShutterStates();
                _controllerStateLogger.LogChanges(_shutter);
            }
            catch(Exception ex)
            {
                Disconnect();
                _log.Error(ex, "Error in GetAllShutterStates");
                ThemedMessageBox.ShowError("Error: " + ex.Message);
                return;
            }

            UpdateShutterDisplay();
        }

        /// <summary>
        /// Reads Shutter[0] to Shutter[3], so the controller's array must hold at least four
        /// entries.
        /// </summary>
        private void UpdateShutterDisplay()
        {
            ucMirrorCoverStatus.Shutter1State = _shutter.Shutter[0];
            ucMirrorCoverStatus.Shutter2State = _shutter.Shutter[1];
            ucMirrorCoverStatus.Shutter3State = _shutter.Shutter[2];
            ucMirrorCoverStatus.Shutter4State = _shutter.Shutter[3];

            // For single-flapper controller, show only one status box
            if((_shutter.Shutter[1] == FlapperShutterState.Unavailable) && (_shutter.Shutter[2] == FlapperShutterState.Unavailable) && (_shutter.Shutter[3] == FlapperShutterState.Unavailable))
            {
                ucMirrorCoverStatus.NumShutters = 1;
            }
            else
            {
                ucMirrorCoverStatus.NumShutters = 4;
            }

            // The constructor calls this before _lowLevelStatusForm is created, so the
            // null-conditional is required there. Creating that form before this call would make
            // it redundant.
            _lowLevelStatusForm?.ShowCurrentStatus(_shutter);
        }

        // All status updates driven from here
        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            // Check connection status and enable/disable relevant buttons accordingly
            if(_shutter.IsConnected)
            {
                labelConnectionStatus.Text = "Connected";
            }
            else
            {
                labelConnectionStatus.Text = "Not connected";
            }

            EnableDisableControls();

            _lowLevelControlForm.UpdateGui();

            // Log an info message every 5 minutes with some stats
            if(_timeSinceLastLogMark.Elapsed.TotalSeconds > 5 * 60)
            {
                _log.Info($"MARK: Connected={_shutter.IsConnected}, App running time={_runningTime.Elapsed.TotalSeconds:0.0} seconds");
                _timeSinceLastLogMark.Restart();
            }

            // If auto refresh is enabled, update all shutter states from the main board every time.
            // After experimenting with locking out manual updates via lowlevelcontrolform, thread
            //  safety issues were making it unstable.
            if( _shutter.IsConnected && autoRefreshStatusToolStripMenuItem.Checked)
            {
                UpdateShutterStates();
            }
            else if(_shutter.IsMCConnected)
            {
                //Update display even when only main board is connected to simulate switches
                UpdateShutterDisplay();
            }
            else
            {
                // NumShutters is not touched here, so the box count from the last
                // UpdateShutterDisplay stays.
                ucMirrorCoverStatus.Shutter1State = FlapperShutterState.Available;
                ucMirrorCoverStatus.Shutter2State = FlapperShutterState.Available;
                ucMirrorCoverStatus.Shutter3State = FlapperShutterState.Available;
                ucMirrorCoverStatus.Shutter4State = FlapperShutterState.Available;
            }
        }

        #region GUI Event Handlers

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            try
            {
                Connect();
            }
            catch(Exception ex)
            {
                // A failed connect only shows the message; unlike the other handlers it does not
                // call Disconnect.
                ThemedMessageBox.ShowError("Unable to connect: " + ex.Message);
            }
        }

        private void buttonDisconnect_Click(object sender, EventArgs e)
        {
            Disconnect();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            // Ignore attempted control if no connection
            if(!_shutter.IsConnected) return;

            try
            {
                OpenShutter();
            }
            catch(Exception ex)
            {
                // Any failure while opening drops the connection before the error is shown.
                Disconnect();
                ThemedMessageBox.ShowError("Error: " + ex.Message);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Ignore attempted control if no connection
            if(!_shutter.IsConnected) return;

            try
            {
                CloseShutter();
            }
            catch(Exception ex)
            {
                Disconnect();
                ThemedMessageBox.ShowError("Error: " + ex.Message);
            }
        }

        /// <summary>
        /// No connection check here; when disconnected, StopShutter still stops demo mode and then
        /// throws, which ends in Disconnect and an error box.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            try
            {
                StopShutter();
            }
            catch(Exception ex)
            {
                Disconnect();
                ThemedMessageBox.ShowError("Error: " + ex.Message);
            }
        }

        // Debug menu is just for obscure low-level stuff I don't expect people to use very often
        private void lowlevelControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The low-level window opens only if the user picks the OK button; Cancel or closing
            // the dialog returns.
            ThemedMessageBox dlg = new ThemedMessageBox(true);
            dlg.Message = "The low-level control interface is intended ONLY for diagnostic and calibration purposes." + Environment.NewLine
                + Environment.NewLine + "Damage can occur if limit sensors are not properly positioned or if a shutter is not able to move freely." + Environment.NewLine
                + Environment.NewLine + "Please only use this tool with guidance from ZenbeTro Instruments.";
            dlg.Caption = "Warning";
            dlg.SetIconType(MessageBoxIcon.Warning);
            dlg.AddButton("I understand the risks", DialogResult.OK);
            dlg.AddCancelButton("Cancel", DialogResult.Cancel);
            if(dlg.ShowDialog()!=DialogResult.OK)
            {
                return;
            }

            _lowLevelControlForm.Show();
        }

        private void comPortSelector_SelectedPortChanged(object sender, EventArgs e)
        {
            // Every port change is saved at once, so the next start selects the same port in the
            // constructor.
            App.Config.ComPort = comPortSelector.SelectedPort;
            App.Config.Save();
        }

        // Reset error button, used to clear GOTO_DIAGNOSTICS state
        private void buttonReset_Click(object sender, EventArgs e)
        {
            // Demo mode is unchecked even when the click returns early because there is no
            // connection.
            demoModeToolStripMenuItem.Checked = false;
            if (_shutter.IsConnected == false) return;

            try
            {
                _shutter.ResetFaults();
            }
            catch(Exception ex)
            {
                Disconnect();
                ThemedMessageBox.ShowError("Error: " + ex.Message);
            }
        }

        private void helpToolStripMenuItem_MouseDown(object sender, MouseEventArgs e)
        {
            // Both the right mouse button and Ctrl alone must be held; the menu stays visible
            // until the program restarts.
            if(e.Button == MouseButtons.Right && ModifierKeys == Keys.Control)
            {
                debugToolStripMenuItem.Visible = true;
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using(AboutForm form = new AboutForm())
            {
                form.ShowDialog();
            }
        }

        private void controllingShuttersFromOtherProgramsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string relPath = @"Docs\Commanding mirror covers from other applications.pdf";
            // The PDF is looked up under the executable's directory, not the working directory.
            string fullPath = PathUtil.CombinePaths(Paths.CurrentExecutableDir, relPath);
            ProcessUtils.NavigateTo(fullPath);
        }

        private void logToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _logForm.Show();
        }

        private void lowlevelStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _lowLevelStatusForm.Show();
        }

        #endregion /GUI Events

        private void OptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using(OptionsForm form = new OptionsForm())
            {
                form.ShowDialog();
            }
        }

        private void enterFirmwareUpdateModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Are you sure you want to enter DFU mode? You will not be able to access the mirror cover again until a firmware has been programmed with dfuprog.exe or the control box has been power cycled.",
                                                    "Enter DFU mode",
                                                    MessageBoxButtons.OKCancel,
                                                    MessageBoxIcon.Exclamation);
            if(result == DialogResult.OK)
            {
                // Runs only after OK; the box text warns that the device stays in DFU mode until
                // reprogrammed or power cycled.
                _shutter.PrepareForReprogramming();
            }
        }

        private void rebootDFUmodeDevicerequiresDfuprogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The dfuprog path is relative to the process's working directory; "& pause" keeps
                // the console open so its output can be read.
                Process.Start("cmd.exe", @"/c dfuprog\dfuprog.exe -e -r & pause");
            }
            catch(Exception ex)
            {
                GuiUtil.ErrorDialog("Error running dfuprog: " + ex.Message);
            }
        }

        private void setRefreshIntervalToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The prompt starts at the current interval; example: entering 500 makes ticks every
            // 500 ms, while 0 or a negative value leaves the interval unchanged.
            int newValue = InputPromptDialog.GetSingleInput<int>("Timer interval (msec)", this.timerRefresh.Interval, 0);
            if(newValue > 0)
            {
                timerRefresh.Interval = newValue;
            }
        }

        // Expose some low-level functionality
        private void resetFaultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                _shutter.ResetFaults();
            }
            catch(Exception ex)
            {
                ThemedMessageBox.ShowError("Error: " + ex.Message);
            }
        }

        private void getFirmwareVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string version = _shutter.GetVersion();
                ThemedMessageBox.Show("Main board version: " + version);
            }
            catch(Exception ex)
            {
                ThemedMessageBox.Show("Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Goes through UpdateShutterStates, so a failed read disconnects just as a timer poll
        /// would.
        /// </summary>
        private void readMainBoardStatusOnceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateShutterStates();
        }

        private void clearShutterStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears the controller's stored states, then redraws so the display matches at once
            // rather than on the next tick.
            _shutter.ClearAllStatus();
            UpdateShutterDisplay();
        }

        private void demoModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the first click creates the form; later clicks reshow the same instance with
            // the same controller.
            if(_demoModeForm == null)
            {
                _demoModeForm = new DemoModeForm(_shutter);
            }
            _demoModeForm.Show();
        }

        private void restoreDefaultFlashSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Defaults are restored only after OK; errors are shown but the connection is kept.
            DialogResult result = ThemedMessageBox.Show("Are you sure you want to reset the flash settings to defaults?", "Reset defaults",
                                                    MessageBoxButtons.OKCancel);
            if(result == DialogResult.OK)
            {
                try
                {
                    _shutter.RestoreDefaults();
                }
                catch(Exception ex)
                {
                    ThemedMessageBox.Show("Error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Logs the close reason only; closing is never cancelled here.
        /// </summary>
        private void ShutterControlMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _log.Info("Main window closing: " + e.CloseReason.ToString());
        }
    }
}
