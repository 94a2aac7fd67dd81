// Stands in for the maker's library (PWLibForms): the dark theme, the program icon, error dialogs
// and a themed message box, with only the members that VelriNor calls.
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PWLib;
using PWLibForms.Forms;

namespace PWLibForms
{
    public static class GuiUtil
    {
        /// <summary>
        /// Every form that sets no icon of its own shows the program's icon.
        /// </summary>
        public static void SetDefaultFormIcon()
        {
            var field = typeof(Form).GetFields(BindingFlags.NonPublic | BindingFlags.Static)
                .FirstOrDefault(f => f.Name == "defaultIcon" || f.Name == "default_icon");
            field?.SetValue(null, Icon.ExtractAssociatedIcon(Paths.CurrentExecutableFilePath));
        }

        public static void ErrorDialog(string message)
        {
            ThemedMessageBox.ShowError(message);
        }
    }

    public static class WinFormsThemer
    {
        public static readonly Color ThemeBackColor = Color.FromArgb(64, 64, 64);
        public static readonly Color ThemeForeColor = Color.White;

        /// <summary>
        /// Gives the control, all it holds and the items of its menus the dark look.
        /// </summary>
        public static void ApplyTheme(Control control)
        {
            control.BackColor = ThemeBackColor;
            control.ForeColor = ThemeForeColor;
            var toolStrip = control as ToolStrip;
            if (toolStrip != null)
            {
                ApplyTheme(toolStrip.Items);
            }
            foreach (Control child in control.Controls)
            {
                ApplyTheme(child);
            }
        }

        private static void ApplyTheme(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                item.BackColor = ThemeBackColor;
                item.ForeColor = ThemeForeColor;
                var menuItem = item as ToolStripDropDownItem;
                if (menuItem != null)
                {
                    ApplyTheme(menuItem.DropDownItems);
                }
            }
        }
    }
}

namespace PWLibForms.Forms
{
    public class ThemedMessageBox : Form
    {
        private readonly bool _themed;
        private PictureBox pictureBoxIcon;
        private Label labelMessage;
        private FlowLayoutPanel panelButtons;

        public ThemedMessageBox(bool themed)
        {
            InitializeComponent();
            _themed = themed;
            if (themed)
            {
                WinFormsThemer.ApplyTheme(this);
            }
        }

        public string Message
        {
            get { return labelMessage.Text; }
            set { labelMessage.Text = value; }
        }

        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        public void SetIconType(MessageBoxIcon icon)
        {
            Icon systemIcon = null;
            switch (icon)
            {
                case MessageBoxIcon.Error: systemIcon = SystemIcons.Error; break;
                case MessageBoxIcon.Warning: systemIcon = SystemIcons.Warning; break;
                case MessageBoxIcon.Information: systemIcon = SystemIcons.Information; break;
                case MessageBoxIcon.Question: systemIcon = SystemIcons.Question; break;
            }
            pictureBoxIcon.Image = systemIcon?.ToBitmap();
        }

        public Button AddButton(string text, DialogResult result)
        {
            var button = new Button();
            button.AutoSize = true;
            button.DialogResult = result;
            button.Text = text;
            if (_themed)
            {
                WinFormsThemer.ApplyTheme(button);
            }
            panelButtons.Controls.Add(button);
            if (AcceptButton == null)
            {
                AcceptButton = button;
            }
            return button;
        }

        public Button AddCancelButton(string text, DialogResult result)
        {
            var button = AddButton(text, result);
            CancelButton = button;
            return button;
        }

        /// <summary>
        /// Fits the window to the message, with the buttons at its bottom right.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            labelMessage.Size = TextRenderer.MeasureText(Message, labelMessage.Font, new Size(400, 0), TextFormatFlags.WordBreak);
            var buttons = panelButtons.GetPreferredSize(Size.Empty);
            int top = Math.Max(labelMessage.Bottom, pictureBoxIcon.Bottom) + 12;
            int width = Math.Max(Math.Max(labelMessage.Right + 12, buttons.Width), 300);
            ClientSize = new Size(width, top + buttons.Height);
            panelButtons.Location = new Point(width - buttons.Width, top);
        }

        public static DialogResult Show(string message)
        {
            return Show(message, "", MessageBoxButtons.OK);
        }

        public static DialogResult Show(string message, string caption, MessageBoxButtons buttons)
        {
            return Show(message, caption, buttons, MessageBoxIcon.None);
        }

        public static DialogResult ShowError(string message)
        {
            return Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowInfo(string message, string caption, MessageBoxButtons buttons)
        {
            return Show(message, caption, buttons, MessageBoxIcon.Information);
        }

        public static DialogResult ShowWarning(string message, string caption, MessageBoxButtons buttons)
        {
            return Show(message, caption, buttons, MessageBoxIcon.Warning);
        }

        private static DialogResult Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (var box = new ThemedMessageBox(true))
            {
                box.Message = message;
                box.Caption = caption;
                box.SetIconType(icon);
                box.AddButton("OK", DialogResult.OK);
                if (buttons == MessageBoxButtons.OKCancel)
                {
                    box.AddCancelButton("Cancel", DialogResult.Cancel);
                }
                return box.ShowDialog();
            }
        }

        private void InitializeComponent()
        {
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxIcon.TabStop = false;
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(56, 12);
            this.labelMessage.Name = "labelMessage";
            // 
            // panelButtons
            // 
            this.panelButtons.AutoSize = true;
            this.panelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(6);
            // 
            // ThemedMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 100);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ThemedMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
