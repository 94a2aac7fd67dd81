/*
 * Dialog for a single setting: whether TCP connections are accepted from other machines or from
 * localhost only. The radio buttons are loaded from App.Config, and OK writes the choice back only
 * when it changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PWLib.Config;
using PWLibForms.Forms;
using PWLib.UserControls;
using PWLibForms;

namespace VelriNor
{
	public class OptionsForm : Form
	{
		ucGroupPanel ucGroupPanel1;
		RadioButton radioButtonAllowExternalTcp;
		RadioButton radioButtonLocalhostOnly;
		Button buttonOK;
		Button buttonCancel;
		IContainer components = null;

		public OptionsForm()
		{
			InitializeComponent();

			// Set as opposites so exactly one button starts checked.
			this.radioButtonLocalhostOnly.Checked = ( !App.Config.AllowExternalNetworkConnections );
			this.radioButtonAllowExternalTcp.Checked = ( App.Config.AllowExternalNetworkConnections );

			WinFormsThemer.ApplyTheme( this );
		}

		private void ButtonOK_Click( object sender, EventArgs e )
		{
			if( radioButtonAllowExternalTcp.Checked != App.Config.AllowExternalNetworkConnections )
			{
				App.Config.AllowExternalNetworkConnections = radioButtonAllowExternalTcp.Checked;

				// The new value is stored, but the server keeps its old setting until restart.
				ThemedMessageBox.ShowInfo( "Restart VelriNor for new server settings to take effect", "Restart needed", MessageBoxButtons.OK );
			}

			// Runs even when nothing changed.
			App.Config.TrySave();

			this.Close();
		}

		private void ButtonCancel_Click( object sender, EventArgs e )
		{
			this.Close();
		}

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
			this.ucGroupPanel1 = new ucGroupPanel();
			this.radioButtonLocalhostOnly = new RadioButton();
			this.radioButtonAllowExternalTcp = new RadioButton();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.ucGroupPanel1.SuspendLayout();
			this.SuspendLayout();

			this.ucGroupPanel1.CaptionFont = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.ucGroupPanel1.CaptionText = "Allow TCP connections from";
			this.ucGroupPanel1.Controls.Add( this.radioButtonAllowExternalTcp );
			this.ucGroupPanel1.Controls.Add( this.radioButtonLocalhostOnly );
			this.ucGroupPanel1.Location = new Point( 12, 12 );
			this.ucGroupPanel1.Name = "ucGroupPanel1";
			this.ucGroupPanel1.Padding = new Padding( 3 );
			this.ucGroupPanel1.Size = new Size( 224, 76 );
			this.ucGroupPanel1.TabIndex = 0;

			this.radioButtonLocalhostOnly.AutoSize = true;
			this.radioButtonLocalhostOnly.Location = new Point( 6, 23 );
			this.radioButtonLocalhostOnly.Name = "radioButtonLocalhostOnly";
			this.radioButtonLocalhostOnly.Size = new Size( 93, 17 );
			this.radioButtonLocalhostOnly.TabIndex = 0;
			this.radioButtonLocalhostOnly.TabStop = true;
			this.radioButtonLocalhostOnly.Text = "Localhost only";
			this.radioButtonLocalhostOnly.UseVisualStyleBackColor = true;

			this.radioButtonAllowExternalTcp.AutoSize = true;
			this.radioButtonAllowExternalTcp.Location = new Point( 6, 46 );
			this.radioButtonAllowExternalTcp.Name = "radioButtonAllowExternalTcp";
			this.radioButtonAllowExternalTcp.Size = new Size( 125, 17 );
			this.radioButtonAllowExternalTcp.TabIndex = 0;
			this.radioButtonAllowExternalTcp.TabStop = true;
			this.radioButtonAllowExternalTcp.Text = "Networked machines";
			this.radioButtonAllowExternalTcp.UseVisualStyleBackColor = true;

			this.buttonOK.Anchor = ( AnchorStyles.Bottom | AnchorStyles.Right );
			this.buttonOK.Location = new Point( 81, 105 );
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size( 75, 23 );
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new EventHandler( this.ButtonOK_Click );

			this.buttonCancel.Anchor = ( AnchorStyles.Bottom | AnchorStyles.Right );
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point( 162, 105 );
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size( 75, 23 );
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler( this.ButtonCancel_Click );

			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new SizeF( 6F, 13F );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size( 249, 140 );
			this.Controls.Add( this.buttonCancel );
			this.Controls.Add( this.buttonOK );
			this.Controls.Add( this.ucGroupPanel1 );
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsForm";
			this.Text = "Options";
			this.ucGroupPanel1.ResumeLayout( false );
			this.ucGroupPanel1.PerformLayout();
			this.ResumeLayout( false );
		}
	}
}
