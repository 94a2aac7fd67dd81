// Stands in for the maker's library (PWLib.Forms): a window that hides when closed, a log window
// and a one-value prompt, with only the members that VelriNor calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace PWLib.Forms
{
    /// <summary>
    /// Closing by the user only hides the window, so the same window and its state come back on
    /// Show.
    /// </summary>
    public class SingleInstanceForm : Form
    {
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }

    /// <summary>
    /// Shows the log lines written since the window was made.
    /// </summary>
    public class NLogForm : SingleInstanceForm
    {
        private readonly List<string> _pendingLines = new List<string>();
        private TextBox textBoxLog;

        public NLogForm()
        {
            InitializeComponent();

            var config = LogManager.Configuration ?? new LoggingConfiguration();
            config.AddRuleForAllLevels(new FormTarget(this));
            LogManager.Configuration = config;
        }

        private void AddLine(string line)
        {
            lock (_pendingLines)
            {
                _pendingLines.Add(line);
            }
            if (IsHandleCreated)
            {
                BeginInvoke(new Action(ShowPendingLines));
            }
        }

        private void ShowPendingLines()
        {
            lock (_pendingLines)
            {
                foreach (string line in _pendingLines)
                {
                    textBoxLog.AppendText(line + Environment.NewLine);
                }
                _pendingLines.Clear();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowPendingLines();
        }

        private void InitializeComponent()
        {
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxLog
            // 
            this.textBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxLog.WordWrap = false;
            // 
            // NLogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 320);
            this.Controls.Add(this.textBoxLog);
            this.Name = "NLogForm";
            this.Text = "Log";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private class FormTarget : TargetWithLayout
        {
            private readonly NLogForm _form;

            public FormTarget(NLogForm form)
            {
                _form = form;
            }

            protected override void Write(LogEventInfo logEvent)
            {
                _form.AddLine(RenderLogEvent(Layout, logEvent));
            }
        }
    }

    public class InputPromptDialog : Form
    {
        private Label labelPrompt;
        private TextBox textBoxInput;
        private Button buttonOK;
        private Button buttonCancel;

        private InputPromptDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Asks for one value, starting from the default; a cancel or an entry that can't be read
        /// as T returns the third argument.
        /// </summary>
        public static T GetSingleInput<T>(string prompt, T defaultValue, T cancelValue)
        {
            using (var dialog = new InputPromptDialog())
            {
                dialog.labelPrompt.Text = prompt;
                dialog.textBoxInput.Text = Convert.ToString(defaultValue, CultureInfo.CurrentCulture);
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return cancelValue;
                }
                try
                {
                    return (T)Convert.ChangeType(dialog.textBoxInput.Text.Trim(), typeof(T), CultureInfo.CurrentCulture);
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                {
                    return cancelValue;
                }
            }
        }

        private void InitializeComponent()
        {
            this.labelPrompt = new System.Windows.Forms.Label();
            this.textBoxInput = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelPrompt
            // 
            this.labelPrompt.AutoSize = true;
            this.labelPrompt.Location = new System.Drawing.Point(12, 12);
            this.labelPrompt.Name = "labelPrompt";
            // 
            // textBoxInput
            // 
            this.textBoxInput.Location = new System.Drawing.Point(12, 32);
            this.textBoxInput.Name = "textBoxInput";
            this.textBoxInput.Size = new System.Drawing.Size(226, 20);
            this.textBoxInput.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(82, 62);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(163, 62);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            // 
            // InputPromptDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(250, 97);
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.textBoxInput);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputPromptDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Input";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
