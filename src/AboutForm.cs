/*
 * A fixed-size modal dialog showing the program name, the running assembly's version and the
 * maker. It has one OK button, which both Enter and Escape press.
 */
using System.Windows.Forms;
using PWLibForms;

namespace VelriNor
{
    /// <summary>
    /// Help > About: the program's name, version and maker.
    /// </summary>
    public class AboutForm : Form
    {
        private Label labelName;
        private Label labelVersion;
        private Label labelMaker;
        private Button buttonOK;

        public AboutForm()
        {
            InitializeComponent();
            // Replaces the designer's placeholder text with the assembly's version number.
            labelVersion.Text = "Version " + typeof(AboutForm).Assembly.GetName().Version;
            WinFormsThemer.ApplyTheme(this);
        }

        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelMaker = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelName.Location = new System.Drawing.Point(12, 12);
            this.labelName.Name = "labelName";
            this.labelName.Text = "VelriNor";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(12, 40);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Text = "Version";
            // 
            // labelMaker
            // 
            this.labelMaker.AutoSize = true;
            this.labelMaker.Location = new System.Drawing.Point(12, 60);
            this.labelMaker.Name = "labelMaker";
            this.labelMaker.Text = "ZenbeTro Instruments";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(157, 88);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            // 
            // AboutForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(244, 123);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelMaker);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About VelriNor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
