namespace VelriNor
{
    partial class ShutterControlMainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonDisconnect = new System.Windows.Forms.Button();
            this.labelConnectionStatus = new System.Windows.Forms.Label();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lowlevelControlToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controllingShuttersFromOtherProgramsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lowlevelControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lowlevelStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoRefreshStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setRefreshIntervalToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.readMainBoardStatusOnceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearShutterStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.demoModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetFaultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getFirmwareVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enterFirmwareUpdateModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rebootDFUmodeDevicerequiresDfuprogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreDefaultFlashSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonReset = new System.Windows.Forms.Button();
            this.comPortSelector = new PWLib.UserControls.ucComPortSelector();
            this.ucMirrorCoverStatus = new VelriNor.ucMirrorCoverStatus();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonConnect
            // 
            this.buttonConnect.BackColor = System.Drawing.Color.Maroon;
            this.buttonConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonConnect.Location = new System.Drawing.Point(137, 32);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(75, 23);
            this.buttonConnect.TabIndex = 2;
            this.buttonConnect.Text = "Conn&ect";
            this.buttonConnect.UseVisualStyleBackColor = false;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // buttonDisconnect
            // 
            this.buttonDisconnect.BackColor = System.Drawing.Color.Maroon;
            this.buttonDisconnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDisconnect.Location = new System.Drawing.Point(218, 32);
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.Size = new System.Drawing.Size(75, 23);
            this.buttonDisconnect.TabIndex = 2;
            this.buttonDisconnect.Text = "&Disconnect";
            this.buttonDisconnect.UseVisualStyleBackColor = false;
            this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
            // 
            // labelConnectionStatus
            // 
            this.labelConnectionStatus.AutoSize = true;
            this.labelConnectionStatus.Location = new System.Drawing.Point(134, 67);
            this.labelConnectionStatus.Name = "labelConnectionStatus";
            this.labelConnectionStatus.Size = new System.Drawing.Size(78, 13);
            this.labelConnectionStatus.TabIndex = 3;
            this.labelConnectionStatus.Text = "Not connected";
            // 
            // buttonOpen
            // 
            this.buttonOpen.BackColor = System.Drawing.Color.Maroon;
            this.buttonOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOpen.Location = new System.Drawing.Point(12, 105);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(85, 23);
            this.buttonOpen.TabIndex = 2;
            this.buttonOpen.Text = "&Open";
            this.buttonOpen.UseVisualStyleBackColor = false;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.Maroon;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.Location = new System.Drawing.Point(103, 105);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(85, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.BackColor = System.Drawing.Color.Maroon;
            this.buttonStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStop.Location = new System.Drawing.Point(208, 105);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(85, 23);
            this.buttonStop.TabIndex = 2;
            this.buttonStop.Text = "&Stop";
            this.buttonStop.UseVisualStyleBackColor = false;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // timerRefresh
            // 
            this.timerRefresh.Enabled = true;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.debugToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(306, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lowlevelControlToolStripMenuItem1,
            this.optionsToolStripMenuItem});
            this.toolsToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // lowlevelControlToolStripMenuItem1
            // 
            this.lowlevelControlToolStripMenuItem1.Name = "lowlevelControlToolStripMenuItem1";
            this.lowlevelControlToolStripMenuItem1.Size = new System.Drawing.Size(175, 22);
            this.lowlevelControlToolStripMenuItem1.Text = "&Low-level control...";
            this.lowlevelControlToolStripMenuItem1.Click += new System.EventHandler(this.lowlevelControlToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.optionsToolStripMenuItem.Text = "&Options...";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.OptionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.controllingShuttersFromOtherProgramsToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.helpToolStripMenuItem.Text = " &Help";
            this.helpToolStripMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.helpToolStripMenuItem_MouseDown);
            // 
            // controllingShuttersFromOtherProgramsToolStripMenuItem
            // 
            this.controllingShuttersFromOtherProgramsToolStripMenuItem.Name = "controllingShuttersFromOtherProgramsToolStripMenuItem";
            this.controllingShuttersFromOtherProgramsToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.controllingShuttersFromOtherProgramsToolStripMenuItem.Text = "Controlling shutters from other programs";
            this.controllingShuttersFromOtherProgramsToolStripMenuItem.Click += new System.EventHandler(this.controllingShuttersFromOtherProgramsToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(293, 22);
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lowlevelControlToolStripMenuItem,
            this.lowlevelStatusToolStripMenuItem,
            this.autoRefreshStatusToolStripMenuItem,
            this.setRefreshIntervalToolStripMenuItem1,
            this.readMainBoardStatusOnceToolStripMenuItem,
            this.clearShutterStatusToolStripMenuItem,
            this.demoModeToolStripMenuItem,
            this.logToolStripMenuItem,
            this.resetFaultsToolStripMenuItem,
            this.getFirmwareVersionToolStripMenuItem,
            this.enterFirmwareUpdateModeToolStripMenuItem,
            this.rebootDFUmodeDevicerequiresDfuprogToolStripMenuItem,
            this.restoreDefaultFlashSettingsToolStripMenuItem});
            this.debugToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            this.debugToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.debugToolStripMenuItem.Text = "Debug";
            // 
            // lowlevelControlToolStripMenuItem
            // 
            this.lowlevelControlToolStripMenuItem.Name = "lowlevelControlToolStripMenuItem";
            this.lowlevelControlToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
            this.lowlevelControlToolStripMenuItem.Text = "&Low-level control...";
            this.lowlevelControlToolStripMenuItem.Click += new System.EventHandler(this.lowlevelControlToolStripMenuItem_Click);
            // 
            // lowlevelStatusToolStripMenuItem
            // 
            this.lowlevelStatusToolStripMenuItem.Name = "lowlevelStatusToolStripMenuItem";
            this.lowlevelStatusToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
            this.lowlevelStatusToolStripMenuItem.Text = "Low-level status";
            this.lowlevelStatusToolStripMenuItem.Click += new System.EventHandler(this.lowlevelStatusToolStripMenuItem_Click);
            // 
            // autoRefreshStatusToolStripMenuItem
            // 
            this.autoRefreshStatusToolStripMenuItem.Checked = true;
            this.autoRefreshStatusToolStripMenuItem.CheckOnClick = true;
            this.autoRefreshStatusToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoRefreshStatusToolStripMenuItem.Name = "autoRefreshStatusToolStripMenuItem";
            this.autoRefreshStatusToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
            this.autoRefreshStatusToolStripMenuItem.Text = "Auto refresh status from main board";
            // 
            // setRefreshIntervalToolStripMenuItem1
            // 
            this.setRefreshIntervalToolStripMenuItem1.Name = "setRefreshIntervalToolStripMenuItem1";
            this.setRefreshIntervalToolStripMenuItem1.Size = new System.Drawing.Size(309, 22);
            this.setRefreshIntervalToolStripMenuItem1.Text = "Set refresh interval...";
            this.setRefreshIntervalToolStripMenuItem1.Click += new System.EventHandler(this.setRefreshIntervalToolStripMenuItem1_Click);
            // 
            // readMainBoardStatusOnceToolStripMenuItem
            // 
            this.readMainBoardStatusOnceToolStripMenuItem.Name = "readMainBoardStatusOnceToolStripMenuItem";
            this.readMainBoardStatusOnceToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
            this.readMainBoardStatusOnceToolStripMenuItem.Text = "Read main board status once";
            this.readMainBoardStatusOnceToolStripMenuItem.Click += new System.EventHandler(this.readMainBoardStatusOnceToolStripMenuItem_Click);
            // 
            // clearShutterStatusToolStripMenuItem
            // 
            this.clearShutterStatusToolStripMenuItem.Name = "clearShutterStatusToolStripMenuItem";
            this.clearShutterStatusToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
            this.clearShutterStatusToolStripMenuItem.Text = "Clear shutter status";
            this.clearShutterStatusToolStripMenuItem.Click += new System.EventHandler(this.clearShutterStatusToolStripMenuItem_Click);
            // 
            // demoModeToolStripMenuItem
            // 
            this.demoModeToolStripMenuItem.Name = "demoModeToolStripMenuItem";
            this.demoModeToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
            this.demoModeToolStripMenuItem.Text = "&Demo mode";
            this.demoModeToolStripMenuItem.Click += new System.EventHandler(this.demoModeToolStripMenuItem_Click);
            // 
            // logToolStripMenuItem
            // 
            this.logToolStripMenuItem.Name = "logToolStripMenuItem";
            this.logToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
            this.logToolStripMenuItem.Text = "Log";
            this.logToolStripMenuItem.Click += new System.EventHandler(this.logToolStripMenuItem_Click);
            // 
            // resetFaultsToolStripMenuItem
            // 
            this.resetFaultsToolStripMenuItem.Name = "resetFaultsToolStripMenuItem";
            this.resetFaultsToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
            this.resetFaultsToolStripMenuItem.Text = "Reset faults";
            this.resetFaultsToolStripMenuItem.Click += new System.EventHandler(this.resetFaultsToolStripMenuItem_Click);
            // 
            // getFirmwareVersionToolStripMenuItem
            // 
            this.getFirmwareVersionToolStripMenuItem.Name = "getFirmwareVersionToolStripMenuItem";
            this.getFirmwareVersionToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
            this.getFirmwareVersionToolStripMenuItem.Text = "Get firmware version";
            this.getFirmwareVersionToolStripMenuItem.Click += new System.EventHandler(this.getFirmwareVersionToolStripMenuItem_Click);
            // 
            // enterFirmwareUpdateModeToolStripMenuItem
            // 
            this.enterFirmwareUpdateModeToolStripMenuItem.Name = "enterFirmwareUpdateModeToolStripMenuItem";
            this.enterFirmwareUpdateModeToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
            this.enterFirmwareUpdateModeToolStripMenuItem.Text = "Enter firmware update mode (USB only)";
            this.enterFirmwareUpdateModeToolStripMenuItem.Click += new System.EventHandler(this.enterFirmwareUpdateModeToolStripMenuItem_Click);
            // 
            // rebootDFUmodeDevicerequiresDfuprogToolStripMenuItem
            // 
            this.rebootDFUmodeDevicerequiresDfuprogToolStripMenuItem.Name = "rebootDFUmodeDevicerequiresDfuprogToolStripMenuItem";
            this.rebootDFUmodeDevicerequiresDfuprogToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
            this.rebootDFUmodeDevicerequiresDfuprogToolStripMenuItem.Text = "Reboot DFU-mode device (requires dfuprog)";
            this.rebootDFUmodeDevicerequiresDfuprogToolStripMenuItem.Click += new System.EventHandler(this.rebootDFUmodeDevicerequiresDfuprogToolStripMenuItem_Click);
            // 
            // restoreDefaultFlashSettingsToolStripMenuItem
            // 
            this.restoreDefaultFlashSettingsToolStripMenuItem.Name = "restoreDefaultFlashSettingsToolStripMenuItem";
            this.restoreDefaultFlashSettingsToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
            this.restoreDefaultFlashSettingsToolStripMenuItem.Text = "Restore default Flash settings";
            this.restoreDefaultFlashSettingsToolStripMenuItem.Click += new System.EventHandler(this.restoreDefaultFlashSettingsToolStripMenuItem_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.BackColor = System.Drawing.Color.Red;
            this.buttonReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonReset.Location = new System.Drawing.Point(38, 62);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(85, 23);
            this.buttonReset.TabIndex = 2;
            this.buttonReset.Text = "&Reset Errors";
            this.buttonReset.UseVisualStyleBackColor = false;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // comPortSelector
            // 
            this.comPortSelector.AutoSize = true;
            this.comPortSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.comPortSelector.BackColor = System.Drawing.Color.Transparent;
            this.comPortSelector.ButtonBackColor = System.Drawing.Color.Maroon;
            this.comPortSelector.ButtonFlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comPortSelector.ForeColor = System.Drawing.Color.White;
            this.comPortSelector.Location = new System.Drawing.Point(9, 32);
            this.comPortSelector.Margin = new System.Windows.Forms.Padding(0);
            this.comPortSelector.Name = "comPortSelector";
            this.comPortSelector.SelectedPort = "COM1";
            this.comPortSelector.Size = new System.Drawing.Size(114, 23);
            this.comPortSelector.TabIndex = 0;
            this.comPortSelector.SelectedPortChanged += new System.EventHandler(this.comPortSelector_SelectedPortChanged);
            // 
            // ucMirrorCoverStatus
            // 
            this.ucMirrorCoverStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucMirrorCoverStatus.Location = new System.Drawing.Point(12, 136);
            this.ucMirrorCoverStatus.Margin = new System.Windows.Forms.Padding(4);
            this.ucMirrorCoverStatus.Name = "ucMirrorCoverStatus";
            this.ucMirrorCoverStatus.NumShutters = 4;
            this.ucMirrorCoverStatus.Shutter1Label = "1";
            this.ucMirrorCoverStatus.Shutter1State = default(PWLib.Hardware.Efa.FlapperShutterState);
            this.ucMirrorCoverStatus.Shutter2Label = "2";
            this.ucMirrorCoverStatus.Shutter2State = default(PWLib.Hardware.Efa.FlapperShutterState);
            this.ucMirrorCoverStatus.Shutter3Label = "3";
            this.ucMirrorCoverStatus.Shutter3State = default(PWLib.Hardware.Efa.FlapperShutterState);
            this.ucMirrorCoverStatus.Shutter4Label = "4";
            this.ucMirrorCoverStatus.Shutter4State = default(PWLib.Hardware.Efa.FlapperShutterState);
            this.ucMirrorCoverStatus.Size = new System.Drawing.Size(282, 281);
            this.ucMirrorCoverStatus.TabIndex = 1;
            // 
            // ShutterControlMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(306, 429);
            this.Controls.Add(this.labelConnectionStatus);
            this.Controls.Add(this.buttonDisconnect);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.ucMirrorCoverStatus);
            this.Controls.Add(this.comPortSelector);
            this.Controls.Add(this.menuStrip1);
            this.ForeColor = System.Drawing.Color.White;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ShutterControlMainForm";
            this.Text = "ZenbeTro Shutter Control";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShutterControlMainForm_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PWLib.UserControls.ucComPortSelector comPortSelector;
        private VelriNor.ucMirrorCoverStatus ucMirrorCoverStatus;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonDisconnect;
        private System.Windows.Forms.Label labelConnectionStatus;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Timer timerRefresh;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lowlevelControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoRefreshStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem demoModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem controllingShuttersFromOtherProgramsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lowlevelControlToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem lowlevelStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enterFirmwareUpdateModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rebootDFUmodeDevicerequiresDfuprogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setRefreshIntervalToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem resetFaultsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getFirmwareVersionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readMainBoardStatusOnceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearShutterStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restoreDefaultFlashSettingsToolStripMenuItem;
    }
}
