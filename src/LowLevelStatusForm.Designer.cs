namespace VelriNor
{
	partial class LowLevelStatusForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.textBoxStatus = new System.Windows.Forms.TextBox();
			this.textBoxTransitions = new System.Windows.Forms.TextBox();
			this.checkBoxMonitorTransitions = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonClear = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxStatus
			// 
			this.textBoxStatus.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left ) ) );
			this.textBoxStatus.Font = new System.Drawing.Font( "Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.textBoxStatus.Location = new System.Drawing.Point( 12, 35 );
			this.textBoxStatus.Multiline = true;
			this.textBoxStatus.Name = "textBoxStatus";
			this.textBoxStatus.ReadOnly = true;
			this.textBoxStatus.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxStatus.Size = new System.Drawing.Size( 279, 312 );
			this.textBoxStatus.TabIndex = 0;
			this.textBoxStatus.WordWrap = false;
			// 
			// textBoxTransitions
			// 
			this.textBoxTransitions.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.textBoxTransitions.Font = new System.Drawing.Font( "Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.textBoxTransitions.Location = new System.Drawing.Point( 297, 35 );
			this.textBoxTransitions.Multiline = true;
			this.textBoxTransitions.Name = "textBoxTransitions";
			this.textBoxTransitions.ReadOnly = true;
			this.textBoxTransitions.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxTransitions.Size = new System.Drawing.Size( 341, 312 );
			this.textBoxTransitions.TabIndex = 0;
			this.textBoxTransitions.WordWrap = false;
			// 
			// checkBoxMonitorTransitions
			// 
			this.checkBoxMonitorTransitions.AutoSize = true;
			this.checkBoxMonitorTransitions.Location = new System.Drawing.Point( 297, 12 );
			this.checkBoxMonitorTransitions.Name = "checkBoxMonitorTransitions";
			this.checkBoxMonitorTransitions.Size = new System.Drawing.Size( 137, 17 );
			this.checkBoxMonitorTransitions.TabIndex = 1;
			this.checkBoxMonitorTransitions.Text = "Monitor state transitions";
			this.checkBoxMonitorTransitions.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 12, 13 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 37, 13 );
			this.label1.TabIndex = 2;
			this.label1.Text = "Status";
			// 
			// buttonClear
			// 
			this.buttonClear.Location = new System.Drawing.Point( 440, 8 );
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size( 75, 23 );
			this.buttonClear.TabIndex = 3;
			this.buttonClear.Text = "Clear";
			this.buttonClear.UseVisualStyleBackColor = true;
			this.buttonClear.Click += new System.EventHandler( this.buttonClear_Click );
			// 
			// LowLevelStatusForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 650, 359 );
			this.Controls.Add( this.buttonClear );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.checkBoxMonitorTransitions );
			this.Controls.Add( this.textBoxTransitions );
			this.Controls.Add( this.textBoxStatus );
			this.Name = "LowLevelStatusForm";
			this.Text = "Low-level Status";
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		private System.Windows.Forms.TextBox textBoxStatus;
		private System.Windows.Forms.TextBox textBoxTransitions;
		private System.Windows.Forms.CheckBox checkBoxMonitorTransitions;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonClear;
	}
}
