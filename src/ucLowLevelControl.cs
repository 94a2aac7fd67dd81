/*
 * A panel that sends open, close, stop or status commands for one ShutterAddress through the
 * ShutterController in Shutter. It shows each reply, formatted by
 * LowLevelControlForm.ResponseToString, in textBoxStatus. The owner sets Shutter and
 * ShutterAddress, uses EnableMovementControls to lock the moves, and reads AutoRefreshStatus to
 * decide whether to call RefreshStatus on its own timer. If Shutter is unset, the resulting
 * exception's message is shown instead of a reply.
 */
using System;
using System.Windows.Forms;
using PWLib.Hardware.Efa;

namespace VelriNor
{
    /// <summary>
    /// One shutter's panel of the low-level control window: open, close, stop and read its
    /// status, each reply shown in textBoxStatus.
    /// </summary>
    public class ucLowLevelControl : UserControl
    {
        private Label labelTop;
        private Button buttonOpen;
        private Button buttonClose;
        private Button buttonStop;
        private Button buttonStatus;
        private CheckBox checkBoxAutoRefresh;
        public TextBox textBoxStatus;

        public ucLowLevelControl()
        {
            InitializeComponent();
        }

        public ShutterController Shutter { get; set; }

        public ShutterAddress ShutterAddress { get; set; }

        public string TopLabel
        {
            get { return labelTop.Text; }
            set { labelTop.Text = value; }
        }

        /// <summary>
        /// The getter reads only buttonOpen, and Stop and Status stay enabled either way, so a
        /// moving shutter can still be stopped and queried.
        /// </summary>
        public bool EnableMovementControls
        {
            get { return buttonOpen.Enabled; }
            set
            {
                buttonOpen.Enabled = value;
                buttonClose.Enabled = value;
            }
        }

        public bool AutoRefreshStatus => checkBoxAutoRefresh.Checked;

        /// <summary>
        /// Runs from the form's timer, so a failure is written into textBoxStatus, not thrown.
        /// </summary>
        public void RefreshStatus()
        {
            Send(() => Shutter.MCGetStatus(ShutterAddress));
        }

        /// <summary>
        /// Every exception, including one from an unset Shutter, is caught here and shown as text,
        /// so no button or RefreshStatus call passes an exception on.
        /// </summary>
        private void Send(Func<byte[]> command)
        {
            try
            {
                textBoxStatus.Text = LowLevelControlForm.ResponseToString(command());
            }
            catch (Exception ex)
            {
                textBoxStatus.Text = "Error: " + ex.Message;
            }
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            Send(() => Shutter.MCOpen(ShutterAddress));
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Send(() => Shutter.MCClose(ShutterAddress));
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            Send(() => Shutter.MCStop(ShutterAddress));
        }

        private void buttonStatus_Click(object sender, EventArgs e)
        {
            RefreshStatus();
        }

        private void InitializeComponent()
        {
            this.labelTop = new System.Windows.Forms.Label();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonStatus = new System.Windows.Forms.Button();
            this.checkBoxAutoRefresh = new System.Windows.Forms.CheckBox();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelTop
            // 
            this.labelTop.Location = new System.Drawing.Point(3, 3);
            this.labelTop.Name = "labelTop";
            this.labelTop.Size = new System.Drawing.Size(90, 30);
            this.labelTop.Text = "Shutter";
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new System.Drawing.Point(99, 3);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(60, 23);
            this.buttonOpen.TabIndex = 0;
            this.buttonOpen.Text = "Open";
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(165, 3);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(60, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(231, 3);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(60, 23);
            this.buttonStop.TabIndex = 2;
            this.buttonStop.Text = "Stop";
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonStatus
            // 
            this.buttonStatus.Location = new System.Drawing.Point(99, 32);
            this.buttonStatus.Name = "buttonStatus";
            this.buttonStatus.Size = new System.Drawing.Size(60, 23);
            this.buttonStatus.TabIndex = 3;
            this.buttonStatus.Text = "Status";
            this.buttonStatus.Click += new System.EventHandler(this.buttonStatus_Click);
            // 
            // checkBoxAutoRefresh
            // 
            this.checkBoxAutoRefresh.AutoSize = true;
            this.checkBoxAutoRefresh.Location = new System.Drawing.Point(165, 36);
            this.checkBoxAutoRefresh.Name = "checkBoxAutoRefresh";
            this.checkBoxAutoRefresh.TabIndex = 4;
            this.checkBoxAutoRefresh.Text = "Auto refresh";
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxStatus.Location = new System.Drawing.Point(297, 3);
            this.textBoxStatus.Multiline = true;
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            this.textBoxStatus.Size = new System.Drawing.Size(283, 83);
            this.textBoxStatus.TabIndex = 5;
            // 
            // ucLowLevelControl
            // 
            this.Controls.Add(this.labelTop);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonStatus);
            this.Controls.Add(this.checkBoxAutoRefresh);
            this.Controls.Add(this.textBoxStatus);
            this.Name = "ucLowLevelControl";
            this.Size = new System.Drawing.Size(585, 91);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
