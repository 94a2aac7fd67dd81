/*
 * Cycles all covers on the shared ShutterController through open, pause, close, pause, driven by a
 * 500 ms timer. buttonStart sends the first open itself and then starts the timer. Each tick
 * either polls the overall shutter state or checks the pause stopwatch, and moves _step on,
 * sending the next OpenAll or CloseAll only when a pause ends. Every command and poll runs through
 * RunStep, so any exception stops the cycle and puts its message in the status label.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using NLog;
using PWLib.Forms;
using PWLib.Hardware.Efa;
using PWLibForms;

namespace VelriNor
{
    /// <summary>
    /// Debug > Demo mode: while started, opens all covers, waits until they are open, pauses,
    /// closes them, waits until they are closed, pauses, and again, until stopped.
    /// </summary>
    public class DemoModeForm : SingleInstanceForm
    {
        /// <summary>
        /// The timer acts on four of these steps: Opening and Closing are compared with the polled
        /// overall state, and the two paused steps with _pause; in Stopped every tick does nothing.
        /// </summary>
        private enum DemoStep
        {
            Stopped,
            Opening,
            PausedOpen,
            Closing,
            PausedClosed,
        }

        /// <summary>
        /// The pause is checked only on timer ticks, so it really lasts from 3000 ms up to about
        /// 3500 ms, one 500 ms interval more.
        /// </summary>
        private const int PauseMsec = 3000;

        private ShutterController _shutter;
        private DemoStep _step = DemoStep.Stopped;
        /// <summary>
        /// Restarted only by Pause and read only in the two paused steps.
        /// </summary>
        private Stopwatch _pause = new Stopwatch();
        private Logger _log = LogManager.GetLogger("VelriNor");
        private System.ComponentModel.IContainer components = null;
        private Label labelStatus;
        private Button buttonStart;
        private Button buttonStop;
        private Timer timerDemo;

        public DemoModeForm(ShutterController shutter)
        {
            InitializeComponent();
            _shutter = shutter;
            WinFormsThemer.ApplyTheme(this);
        }

        /// <summary>
        /// The timer is stopped and the step reset, but no command is sent, so covers already
        /// moving keep moving.
        /// </summary>
        public void Stop()
        {
            timerDemo.Stop();
            _step = DemoStep.Stopped;
            labelStatus.Text = "Stopped";
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Connection is checked only here; when it fails, neither the command nor the timer
            // starts.
            if (!_shutter.IsConnected)
            {
                labelStatus.Text = "Not connected: connect first";
                return;
            }

            _log.Info("Demo mode started");
            // If OpenAll throws, RunStep has already called Stop, so the timer started next only
            // ticks in Stopped and does nothing.
            RunStep(() => MoveCovers(DemoStep.Opening));
            timerDemo.Start();
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            Stop();
        }

        private void timerDemo_Tick(object sender, EventArgs e)
        {
            // At most one branch runs per tick, so one step advances at a time.
            RunStep(() =>
            {
                // The step is tested before ReadState, and && skips the poll, so the controller is
                // queried only while covers are opening or closing.
                if (_step == DemoStep.Opening && ReadState() == ShutterController.OverallShutterState.Open)
                {
                    Pause(DemoStep.PausedOpen, "Open, pausing");
                }
                else if (_step == DemoStep.Closing && ReadState() == ShutterController.OverallShutterState.Closed)
                {
                    Pause(DemoStep.PausedClosed, "Closed, pausing");
                }
                else if (_step == DemoStep.PausedOpen && _pause.ElapsedMilliseconds >= PauseMsec)
                {
                    MoveCovers(DemoStep.Closing);
                }
                else if (_step == DemoStep.PausedClosed && _pause.ElapsedMilliseconds >= PauseMsec)
                {
                    MoveCovers(DemoStep.Opening);
                }
            });
        }

        /// <summary>
        /// A failed command stops the demo and says why.
        /// </summary>
        private void RunStep(Action step)
        {
            try
            {
                step();
            }
            catch (Exception ex)
            {
                // Stop writes "Stopped" into the label, so the reason must be set after it or it
                // would be overwritten.
                Stop();
                labelStatus.Text = "Stopped: " + ex.Message;
            }
        }

        private ShutterController.OverallShutterState ReadState()
        {
            _shutter.GetAllShutterStates();
            return _shutter.GetOverallShutterState();
        }

        private void MoveCovers(DemoStep step)
        {
            if (step == DemoStep.Opening)
            {
                _shutter.OpenAll();
                labelStatus.Text = "Opening all covers";
            }
            else
            {
                _shutter.CloseAll();
                labelStatus.Text = "Closing all covers";
            }
            // _step changes only after the command returns, so a throwing OpenAll or CloseAll
            // leaves the step to RunStep's Stop.
            _step = step;
        }

        private void Pause(DemoStep step, string status)
        {
            _step = step;
            // Restart zeroes the stopwatch, so each pause is timed from the tick that saw the
            // covers arrive.
            _pause.Restart();
            labelStatus.Text = status;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.timerDemo = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(12, 12);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(236, 40);
            this.labelStatus.Text = "Stopped";
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(12, 60);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "Start";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(93, 60);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(75, 23);
            this.buttonStop.TabIndex = 1;
            this.buttonStop.Text = "Stop";
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // timerDemo
            // 
            this.timerDemo.Interval = 500;
            this.timerDemo.Tick += new System.EventHandler(this.timerDemo_Tick);
            // 
            // DemoModeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 95);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonStop);
            this.Name = "DemoModeForm";
            this.Text = "Demo mode";
            this.ResumeLayout(false);
        }
    }
}
