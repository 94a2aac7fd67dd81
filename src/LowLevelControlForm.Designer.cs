namespace VelriNor
{
    partial class LowLevelControlForm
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
            if (disposing && (components != null))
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
            this.buttonOpenSet1 = new System.Windows.Forms.Button();
            this.buttonOpenSet2 = new System.Windows.Forms.Button();
            this.buttonCloseSet1 = new System.Windows.Forms.Button();
            this.buttonCloseSet2 = new System.Windows.Forms.Button();
            this.buttonGetAllStatus = new System.Windows.Forms.Button();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.buttonOpenAll = new System.Windows.Forms.Button();
            this.buttonCloseAll = new System.Windows.Forms.Button();
            this.buttonStopAll = new System.Windows.Forms.Button();
            this.comPortSelector = new PWLib.UserControls.ucComPortSelector();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonDisconnect = new System.Windows.Forms.Button();
            this.checkBoxConnectDirectlyToAuxBus = new System.Windows.Forms.CheckBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showAdvancedControlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableCurrentLimitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setUpdateIntervalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelAdvancedControls = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numericCyclicScriptDelayBetweenOpenCloseSec = new PWLib.UserControls.ucDoubleUpDown();
            this.numericCyclicScriptDelayBetweenGroupsSec = new PWLib.UserControls.ucDoubleUpDown();
            this.checkBoxCyclicScriptLogQueries = new System.Windows.Forms.CheckBox();
            this.checkBoxCyclicScriptNoQueryMode = new System.Windows.Forms.CheckBox();
            this.textBoxCyclicScriptLog = new System.Windows.Forms.TextBox();
            this.panelSequenceControls = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonCyclicStop = new System.Windows.Forms.Button();
            this.buttonCyclicStart = new System.Windows.Forms.Button();
            this.comboBoxCyclicMode = new System.Windows.Forms.ComboBox();
            this.checkBoxAllowsShutters2And4 = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelShutterControls = new System.Windows.Forms.TableLayoutPanel();
            this.ucLowLevelControl1 = new ucLowLevelControl();
            this.ucLowLevelControl4 = new ucLowLevelControl();
            this.ucLowLevelControl2 = new ucLowLevelControl();
            this.ucLowLevelControl3 = new ucLowLevelControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip1.SuspendLayout();
            this.panelAdvancedControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericCyclicScriptDelayBetweenOpenCloseSec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCyclicScriptDelayBetweenGroupsSec)).BeginInit();
            this.panelSequenceControls.SuspendLayout();
            this.tableLayoutPanelShutterControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOpenSet1
            // 
            this.buttonOpenSet1.Location = new System.Drawing.Point(3, 3);
            this.buttonOpenSet1.Name = "buttonOpenSet1";
            this.buttonOpenSet1.Size = new System.Drawing.Size(75, 23);
            this.buttonOpenSet1.TabIndex = 1;
            this.buttonOpenSet1.Text = "Open 1+3";
            this.buttonOpenSet1.UseVisualStyleBackColor = true;
            this.buttonOpenSet1.Click += new System.EventHandler(this.buttonOpenSet1_Click);
            // 
            // buttonOpenSet2
            // 
            this.buttonOpenSet2.Location = new System.Drawing.Point(3, 32);
            this.buttonOpenSet2.Name = "buttonOpenSet2";
            this.buttonOpenSet2.Size = new System.Drawing.Size(75, 23);
            this.buttonOpenSet2.TabIndex = 1;
            this.buttonOpenSet2.Text = "Open 2+4";
            this.buttonOpenSet2.UseVisualStyleBackColor = true;
            this.buttonOpenSet2.Click += new System.EventHandler(this.buttonOpenSet2_Click);
            // 
            // buttonCloseSet1
            // 
            this.buttonCloseSet1.Location = new System.Drawing.Point(84, 3);
            this.buttonCloseSet1.Name = "buttonCloseSet1";
            this.buttonCloseSet1.Size = new System.Drawing.Size(75, 23);
            this.buttonCloseSet1.TabIndex = 1;
            this.buttonCloseSet1.Text = "Close 1+3";
            this.buttonCloseSet1.UseVisualStyleBackColor = true;
            this.buttonCloseSet1.Click += new System.EventHandler(this.buttonCloseSet1_Click);
            // 
            // buttonCloseSet2
            // 
            this.buttonCloseSet2.Location = new System.Drawing.Point(84, 32);
            this.buttonCloseSet2.Name = "buttonCloseSet2";
            this.buttonCloseSet2.Size = new System.Drawing.Size(75, 23);
            this.buttonCloseSet2.TabIndex = 1;
            this.buttonCloseSet2.Text = "Close 2+4";
            this.buttonCloseSet2.UseVisualStyleBackColor = true;
            this.buttonCloseSet2.Click += new System.EventHandler(this.buttonCloseSet2_Click);
            // 
            // buttonGetAllStatus
            // 
            this.buttonGetAllStatus.Location = new System.Drawing.Point(3, 75);
            this.buttonGetAllStatus.Name = "buttonGetAllStatus";
            this.buttonGetAllStatus.Size = new System.Drawing.Size(75, 52);
            this.buttonGetAllStatus.TabIndex = 1;
            this.buttonGetAllStatus.Text = "Get Status";
            this.buttonGetAllStatus.UseVisualStyleBackColor = true;
            this.buttonGetAllStatus.Click += new System.EventHandler(this.buttonGetAllStatus_Click);
            // 
            // timerRefresh
            // 
            this.timerRefresh.Enabled = true;
            this.timerRefresh.Interval = 200;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // buttonOpenAll
            // 
            this.buttonOpenAll.Location = new System.Drawing.Point(84, 75);
            this.buttonOpenAll.Name = "buttonOpenAll";
            this.buttonOpenAll.Size = new System.Drawing.Size(75, 23);
            this.buttonOpenAll.TabIndex = 1;
            this.buttonOpenAll.Text = "Open All";
            this.buttonOpenAll.UseVisualStyleBackColor = true;
            this.buttonOpenAll.Click += new System.EventHandler(this.buttonOpenAll_Click);
            // 
            // buttonCloseAll
            // 
            this.buttonCloseAll.Location = new System.Drawing.Point(84, 104);
            this.buttonCloseAll.Name = "buttonCloseAll";
            this.buttonCloseAll.Size = new System.Drawing.Size(75, 23);
            this.buttonCloseAll.TabIndex = 1;
            this.buttonCloseAll.Text = "Close All";
            this.buttonCloseAll.UseVisualStyleBackColor = true;
            this.buttonCloseAll.Click += new System.EventHandler(this.buttonCloseAll_Click);
            // 
            // buttonStopAll
            // 
            this.buttonStopAll.Location = new System.Drawing.Point(84, 133);
            this.buttonStopAll.Name = "buttonStopAll";
            this.buttonStopAll.Size = new System.Drawing.Size(75, 23);
            this.buttonStopAll.TabIndex = 1;
            this.buttonStopAll.Text = "Stop All";
            this.buttonStopAll.UseVisualStyleBackColor = true;
            this.buttonStopAll.Click += new System.EventHandler(this.buttonStopAll_Click);
            // 
            // comPortSelector
            // 
            this.comPortSelector.AutoSize = true;
            this.comPortSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.comPortSelector.BackColor = System.Drawing.Color.Transparent;
            this.comPortSelector.ButtonBackColor = System.Drawing.Color.Transparent;
            this.comPortSelector.ButtonFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.comPortSelector.Location = new System.Drawing.Point(50, 26);
            this.comPortSelector.Margin = new System.Windows.Forms.Padding(0);
            this.comPortSelector.Name = "comPortSelector";
            this.comPortSelector.SelectedPort = "COM1";
            this.comPortSelector.Size = new System.Drawing.Size(114, 23);
            this.comPortSelector.TabIndex = 2;
            this.comPortSelector.SelectedPortChanged += new System.EventHandler(this.comPortSelector_SelectedPortChanged);
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(8, 52);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(75, 23);
            this.buttonConnect.TabIndex = 3;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // buttonDisconnect
            // 
            this.buttonDisconnect.Location = new System.Drawing.Point(89, 52);
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.Size = new System.Drawing.Size(75, 23);
            this.buttonDisconnect.TabIndex = 3;
            this.buttonDisconnect.Text = "Disconnect";
            this.buttonDisconnect.UseVisualStyleBackColor = true;
            this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
            // 
            // checkBoxConnectDirectlyToAuxBus
            // 
            this.checkBoxConnectDirectlyToAuxBus.AutoSize = true;
            this.checkBoxConnectDirectlyToAuxBus.Location = new System.Drawing.Point(8, 6);
            this.checkBoxConnectDirectlyToAuxBus.Name = "checkBoxConnectDirectlyToAuxBus";
            this.checkBoxConnectDirectlyToAuxBus.Size = new System.Drawing.Size(155, 17);
            this.checkBoxConnectDirectlyToAuxBus.TabIndex = 4;
            this.checkBoxConnectDirectlyToAuxBus.Text = "Connect directly to Aux bus";
            this.checkBoxConnectDirectlyToAuxBus.UseVisualStyleBackColor = true;
            this.checkBoxConnectDirectlyToAuxBus.CheckedChanged += new System.EventHandler(this.checkBoxConnectDirectlyToAuxBus_CheckedChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(860, 24);
            this.menuStrip1.TabIndex = 5;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showAdvancedControlsToolStripMenuItem,
            this.disableCurrentLimitsToolStripMenuItem,
            this.setUpdateIntervalToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.optionsToolStripMenuItem.Text = "&Options";
            // 
            // showAdvancedControlsToolStripMenuItem
            // 
            this.showAdvancedControlsToolStripMenuItem.CheckOnClick = true;
            this.showAdvancedControlsToolStripMenuItem.Name = "showAdvancedControlsToolStripMenuItem";
            this.showAdvancedControlsToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.showAdvancedControlsToolStripMenuItem.Text = "Show advanced controls";
            this.showAdvancedControlsToolStripMenuItem.Click += new System.EventHandler(this.showAdvancedControlsToolStripMenuItem_Click);
            // 
            // disableCurrentLimitsToolStripMenuItem
            // 
            this.disableCurrentLimitsToolStripMenuItem.Name = "disableCurrentLimitsToolStripMenuItem";
            this.disableCurrentLimitsToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.disableCurrentLimitsToolStripMenuItem.Text = "Disable Current Limits";
            this.disableCurrentLimitsToolStripMenuItem.Click += new System.EventHandler(this.disableCurrentLimitsToolStripMenuItem_Click);
            // 
            // setUpdateIntervalToolStripMenuItem
            // 
            this.setUpdateIntervalToolStripMenuItem.Name = "setUpdateIntervalToolStripMenuItem";
            this.setUpdateIntervalToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.setUpdateIntervalToolStripMenuItem.Text = "Set update interval...";
            this.setUpdateIntervalToolStripMenuItem.Click += new System.EventHandler(this.setUpdateIntervalToolStripMenuItem_Click);
            // 
            // panelAdvancedControls
            // 
            this.panelAdvancedControls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAdvancedControls.AutoScroll = true;
            this.panelAdvancedControls.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAdvancedControls.Controls.Add(this.label3);
            this.panelAdvancedControls.Controls.Add(this.label2);
            this.panelAdvancedControls.Controls.Add(this.numericCyclicScriptDelayBetweenOpenCloseSec);
            this.panelAdvancedControls.Controls.Add(this.numericCyclicScriptDelayBetweenGroupsSec);
            this.panelAdvancedControls.Controls.Add(this.checkBoxCyclicScriptLogQueries);
            this.panelAdvancedControls.Controls.Add(this.checkBoxCyclicScriptNoQueryMode);
            this.panelAdvancedControls.Controls.Add(this.textBoxCyclicScriptLog);
            this.panelAdvancedControls.Controls.Add(this.panelSequenceControls);
            this.panelAdvancedControls.Controls.Add(this.label1);
            this.panelAdvancedControls.Controls.Add(this.checkBoxConnectDirectlyToAuxBus);
            this.panelAdvancedControls.Controls.Add(this.buttonCyclicStop);
            this.panelAdvancedControls.Controls.Add(this.buttonDisconnect);
            this.panelAdvancedControls.Controls.Add(this.buttonCyclicStart);
            this.panelAdvancedControls.Controls.Add(this.comboBoxCyclicMode);
            this.panelAdvancedControls.Controls.Add(this.buttonConnect);
            this.panelAdvancedControls.Controls.Add(this.comPortSelector);
            this.panelAdvancedControls.Location = new System.Drawing.Point(612, 30);
            this.panelAdvancedControls.MinimumSize = new System.Drawing.Size(200, 2);
            this.panelAdvancedControls.Name = "panelAdvancedControls";
            this.panelAdvancedControls.Size = new System.Drawing.Size(240, 428);
            this.panelAdvancedControls.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 388);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "Open/close delay:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 362);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Group delay (sec):";
            // 
            // numericCyclicScriptDelayBetweenOpenCloseSec
            // 
            this.numericCyclicScriptDelayBetweenOpenCloseSec.DecimalPlaces = 1;
            this.numericCyclicScriptDelayBetweenOpenCloseSec.DoubleValue = 2D;
            this.numericCyclicScriptDelayBetweenOpenCloseSec.IntValue = 2;
            this.numericCyclicScriptDelayBetweenOpenCloseSec.Location = new System.Drawing.Point(110, 386);
            this.numericCyclicScriptDelayBetweenOpenCloseSec.Name = "numericCyclicScriptDelayBetweenOpenCloseSec";
            this.numericCyclicScriptDelayBetweenOpenCloseSec.Size = new System.Drawing.Size(54, 20);
            this.numericCyclicScriptDelayBetweenOpenCloseSec.TabIndex = 16;
            this.toolTip1.SetToolTip(this.numericCyclicScriptDelayBetweenOpenCloseSec, "Number of seconds after opening/closing all groups before moving onto the next op" +
                    "en/close");
            this.numericCyclicScriptDelayBetweenOpenCloseSec.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // numericCyclicScriptDelayBetweenGroupsSec
            // 
            this.numericCyclicScriptDelayBetweenGroupsSec.DecimalPlaces = 1;
            this.numericCyclicScriptDelayBetweenGroupsSec.DoubleValue = 0.5D;
            this.numericCyclicScriptDelayBetweenGroupsSec.IntValue = 0;
            this.numericCyclicScriptDelayBetweenGroupsSec.Location = new System.Drawing.Point(110, 360);
            this.numericCyclicScriptDelayBetweenGroupsSec.Name = "numericCyclicScriptDelayBetweenGroupsSec";
            this.numericCyclicScriptDelayBetweenGroupsSec.Size = new System.Drawing.Size(54, 20);
            this.numericCyclicScriptDelayBetweenGroupsSec.TabIndex = 16;
            this.toolTip1.SetToolTip(this.numericCyclicScriptDelayBetweenGroupsSec, "Number of seconds to wait after moving a group to begin moving the next group");
            this.numericCyclicScriptDelayBetweenGroupsSec.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // checkBoxCyclicScriptLogQueries
            // 
            this.checkBoxCyclicScriptLogQueries.AutoSize = true;
            this.checkBoxCyclicScriptLogQueries.Location = new System.Drawing.Point(8, 341);
            this.checkBoxCyclicScriptLogQueries.Name = "checkBoxCyclicScriptLogQueries";
            this.checkBoxCyclicScriptLogQueries.Size = new System.Drawing.Size(81, 17);
            this.checkBoxCyclicScriptLogQueries.TabIndex = 15;
            this.checkBoxCyclicScriptLogQueries.Text = "Log queries";
            this.checkBoxCyclicScriptLogQueries.UseVisualStyleBackColor = true;
            // 
            // checkBoxCyclicScriptNoQueryMode
            // 
            this.checkBoxCyclicScriptNoQueryMode.AutoSize = true;
            this.checkBoxCyclicScriptNoQueryMode.Location = new System.Drawing.Point(8, 320);
            this.checkBoxCyclicScriptNoQueryMode.Name = "checkBoxCyclicScriptNoQueryMode";
            this.checkBoxCyclicScriptNoQueryMode.Size = new System.Drawing.Size(101, 17);
            this.checkBoxCyclicScriptNoQueryMode.TabIndex = 15;
            this.checkBoxCyclicScriptNoQueryMode.Text = "No-query mode.";
            this.toolTip1.SetToolTip(this.checkBoxCyclicScriptNoQueryMode, "If enabled, only send OPEN/CLOSE commands; do not requests status. Intended to ke" +
                    "ep communication to a minimum.");
            this.checkBoxCyclicScriptNoQueryMode.UseVisualStyleBackColor = true;
            // 
            // textBoxCyclicScriptLog
            // 
            this.textBoxCyclicScriptLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCyclicScriptLog.Location = new System.Drawing.Point(3, 442);
            this.textBoxCyclicScriptLog.Multiline = true;
            this.textBoxCyclicScriptLog.Name = "textBoxCyclicScriptLog";
            this.textBoxCyclicScriptLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxCyclicScriptLog.Size = new System.Drawing.Size(215, 240);
            this.textBoxCyclicScriptLog.TabIndex = 14;
            this.textBoxCyclicScriptLog.WordWrap = false;
            // 
            // panelSequenceControls
            // 
            this.panelSequenceControls.AutoSize = true;
            this.panelSequenceControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelSequenceControls.Controls.Add(this.buttonOpenSet1);
            this.panelSequenceControls.Controls.Add(this.buttonOpenAll);
            this.panelSequenceControls.Controls.Add(this.buttonCloseAll);
            this.panelSequenceControls.Controls.Add(this.buttonStopAll);
            this.panelSequenceControls.Controls.Add(this.buttonCloseSet2);
            this.panelSequenceControls.Controls.Add(this.buttonOpenSet2);
            this.panelSequenceControls.Controls.Add(this.buttonGetAllStatus);
            this.panelSequenceControls.Controls.Add(this.buttonCloseSet1);
            this.panelSequenceControls.Location = new System.Drawing.Point(5, 88);
            this.panelSequenceControls.Name = "panelSequenceControls";
            this.panelSequenceControls.Size = new System.Drawing.Size(162, 159);
            this.panelSequenceControls.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 278);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Cyclic open/close script:";
            // 
            // buttonCyclicStop
            // 
            this.buttonCyclicStop.Location = new System.Drawing.Point(84, 413);
            this.buttonCyclicStop.Name = "buttonCyclicStop";
            this.buttonCyclicStop.Size = new System.Drawing.Size(75, 23);
            this.buttonCyclicStop.TabIndex = 12;
            this.buttonCyclicStop.Text = "Stop";
            this.buttonCyclicStop.UseVisualStyleBackColor = true;
            this.buttonCyclicStop.Click += new System.EventHandler(this.buttonCyclicStop_Click);
            // 
            // buttonCyclicStart
            // 
            this.buttonCyclicStart.Location = new System.Drawing.Point(3, 413);
            this.buttonCyclicStart.Name = "buttonCyclicStart";
            this.buttonCyclicStart.Size = new System.Drawing.Size(75, 23);
            this.buttonCyclicStart.TabIndex = 12;
            this.buttonCyclicStart.Text = "Start";
            this.buttonCyclicStart.UseVisualStyleBackColor = true;
            this.buttonCyclicStart.Click += new System.EventHandler(this.buttonCyclicStart_Click);
            // 
            // comboBoxCyclicMode
            // 
            this.comboBoxCyclicMode.FormattingEnabled = true;
            this.comboBoxCyclicMode.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "13",
            "24",
            "13 24",
            "1 3 2 4"});
            this.comboBoxCyclicMode.Location = new System.Drawing.Point(8, 294);
            this.comboBoxCyclicMode.Name = "comboBoxCyclicMode";
            this.comboBoxCyclicMode.Size = new System.Drawing.Size(165, 21);
            this.comboBoxCyclicMode.TabIndex = 11;
            // 
            // checkBoxAllowsShutters2And4
            // 
            this.checkBoxAllowsShutters2And4.AutoSize = true;
            this.checkBoxAllowsShutters2And4.Location = new System.Drawing.Point(12, 30);
            this.checkBoxAllowsShutters2And4.Name = "checkBoxAllowsShutters2And4";
            this.checkBoxAllowsShutters2And4.Size = new System.Drawing.Size(375, 30);
            this.checkBoxAllowsShutters2And4.TabIndex = 7;
            this.checkBoxAllowsShutters2And4.Text = "Allow manual control of shutters 2 and 4.\r\nVerify that overhanging shutters 1 and" +
                " 3 are out of the way before moving.";
            this.checkBoxAllowsShutters2And4.UseVisualStyleBackColor = true;
            this.checkBoxAllowsShutters2And4.CheckedChanged += new System.EventHandler(this.checkBoxAllowsShutters2And4_CheckedChanged);
            // 
            // tableLayoutPanelShutterControls
            // 
            this.tableLayoutPanelShutterControls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tableLayoutPanelShutterControls.ColumnCount = 1;
            this.tableLayoutPanelShutterControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelShutterControls.Controls.Add(this.ucLowLevelControl1, 0, 0);
            this.tableLayoutPanelShutterControls.Controls.Add(this.ucLowLevelControl4, 0, 3);
            this.tableLayoutPanelShutterControls.Controls.Add(this.ucLowLevelControl2, 0, 1);
            this.tableLayoutPanelShutterControls.Controls.Add(this.ucLowLevelControl3, 0, 2);
            this.tableLayoutPanelShutterControls.Location = new System.Drawing.Point(15, 69);
            this.tableLayoutPanelShutterControls.Name = "tableLayoutPanelShutterControls";
            this.tableLayoutPanelShutterControls.RowCount = 4;
            this.tableLayoutPanelShutterControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelShutterControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelShutterControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelShutterControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelShutterControls.Size = new System.Drawing.Size(591, 389);
            this.tableLayoutPanelShutterControls.TabIndex = 10;
            // 
            // ucLowLevelControl1
            //             
            this.ucLowLevelControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucLowLevelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucLowLevelControl1.Location = new System.Drawing.Point(3, 3);
            this.ucLowLevelControl1.Name = "ucLowLevelControl1";
            this.ucLowLevelControl1.Shutter = null;
            this.ucLowLevelControl1.Size = new System.Drawing.Size(585, 91);
            this.ucLowLevelControl1.TabIndex = 0;
            this.ucLowLevelControl1.TopLabel = "Shutter 1\r\n(Overhanging)";
            // 
            // ucLowLevelControl4
            // 
            this.ucLowLevelControl4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucLowLevelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucLowLevelControl4.Location = new System.Drawing.Point(3, 294);
            this.ucLowLevelControl4.Name = "ucLowLevelControl4";
            this.ucLowLevelControl4.Shutter = null;
            this.ucLowLevelControl4.Size = new System.Drawing.Size(585, 92);
            this.ucLowLevelControl4.TabIndex = 0;
            this.ucLowLevelControl4.TopLabel = "Shutter 4\r\n.";
            // 
            // ucLowLevelControl2
            // 
            this.ucLowLevelControl2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucLowLevelControl2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucLowLevelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucLowLevelControl2.Location = new System.Drawing.Point(3, 100);
            this.ucLowLevelControl2.Name = "ucLowLevelControl2";
            this.ucLowLevelControl2.Shutter = null;
            this.ucLowLevelControl2.Size = new System.Drawing.Size(585, 91);
            this.ucLowLevelControl2.TabIndex = 0;
            this.ucLowLevelControl2.TopLabel = "Shutter 2\r\n.";
            // 
            // ucLowLevelControl3
            // 
            this.ucLowLevelControl3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucLowLevelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucLowLevelControl3.Location = new System.Drawing.Point(3, 197);
            this.ucLowLevelControl3.Name = "ucLowLevelControl3";
            this.ucLowLevelControl3.Shutter = null;
            this.ucLowLevelControl3.Size = new System.Drawing.Size(585, 91);
            this.ucLowLevelControl3.TabIndex = 0;
            this.ucLowLevelControl3.TopLabel = "Shutter 3\r\n(Overhanging)";
            // 
            // LowLevelControlForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 470);
            this.Controls.Add(this.tableLayoutPanelShutterControls);
            this.Controls.Add(this.checkBoxAllowsShutters2And4);
            this.Controls.Add(this.panelAdvancedControls);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "LowLevelControlForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Low Level Control";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panelAdvancedControls.ResumeLayout(false);
            this.panelAdvancedControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericCyclicScriptDelayBetweenOpenCloseSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCyclicScriptDelayBetweenGroupsSec)).EndInit();
            this.panelSequenceControls.ResumeLayout(false);
            this.tableLayoutPanelShutterControls.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ucLowLevelControl ucLowLevelControl1;
        private ucLowLevelControl ucLowLevelControl2;
        private ucLowLevelControl ucLowLevelControl3;
        private ucLowLevelControl ucLowLevelControl4;
        private System.Windows.Forms.Button buttonOpenSet1;
        private System.Windows.Forms.Button buttonOpenSet2;
        private System.Windows.Forms.Button buttonCloseSet1;
        private System.Windows.Forms.Button buttonCloseSet2;
        private System.Windows.Forms.Button buttonGetAllStatus;
        private System.Windows.Forms.Timer timerRefresh;
        private System.Windows.Forms.Button buttonOpenAll;
        private System.Windows.Forms.Button buttonCloseAll;
        private System.Windows.Forms.Button buttonStopAll;
        private PWLib.UserControls.ucComPortSelector comPortSelector;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonDisconnect;
        private System.Windows.Forms.CheckBox checkBoxConnectDirectlyToAuxBus;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showAdvancedControlsToolStripMenuItem;
        private System.Windows.Forms.Panel panelAdvancedControls;
        private System.Windows.Forms.CheckBox checkBoxAllowsShutters2And4;
        private System.Windows.Forms.Panel panelSequenceControls;
        private System.Windows.Forms.ToolStripMenuItem disableCurrentLimitsToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelShutterControls;
        private System.Windows.Forms.ToolStripMenuItem setUpdateIntervalToolStripMenuItem;
        private System.Windows.Forms.ComboBox comboBoxCyclicMode;
        private System.Windows.Forms.Button buttonCyclicStart;
        private System.Windows.Forms.Button buttonCyclicStop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxCyclicScriptLog;
        private System.Windows.Forms.Label label2;
        private PWLib.UserControls.ucDoubleUpDown numericCyclicScriptDelayBetweenGroupsSec;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBoxCyclicScriptNoQueryMode;
        private System.Windows.Forms.Label label3;
        private PWLib.UserControls.ucDoubleUpDown numericCyclicScriptDelayBetweenOpenCloseSec;
        private System.Windows.Forms.CheckBox checkBoxCyclicScriptLogQueries;
    }
}
