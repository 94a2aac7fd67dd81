// Stands in for the maker's library (PWLib.UserControls): a serial port picker, a numeric box
// with double and int views, and a captioned panel, with only the members that VelriNor calls.
using System;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace PWLib.UserControls
{
    public class ucComPortSelector : UserControl
    {
        private string _selectedPort = "";
        private bool _fillingList;
        private ComboBox comboBoxPort;
        private Button buttonRefresh;

        public event EventHandler SelectedPortChanged;

        public ucComPortSelector()
        {
            InitializeComponent();
            FillPortList();
        }

        public Color ButtonBackColor
        {
            get { return buttonRefresh.BackColor; }
            set { buttonRefresh.BackColor = value; }
        }

        public FlatStyle ButtonFlatStyle
        {
            get { return buttonRefresh.FlatStyle; }
            set { buttonRefresh.FlatStyle = value; }
        }

        /// <summary>
        /// Setting it from code selects the port too, even one this machine does not list, and
        /// raises SelectedPortChanged when it differs.
        /// </summary>
        public string SelectedPort
        {
            get { return _selectedPort; }
            set
            {
                value = value ?? "";
                if (value == _selectedPort)
                {
                    return;
                }
                _selectedPort = value;
                FillPortList();
                SelectedPortChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Lists the serial ports of this machine plus the selected one.
        /// </summary>
        private void FillPortList()
        {
            _fillingList = true;
            comboBoxPort.Items.Clear();
            var ports = SerialPort.GetPortNames().Concat(new[] { _selectedPort }).Where(p => p != "").Distinct().OrderBy(p => p);
            comboBoxPort.Items.AddRange(ports.ToArray());
            comboBoxPort.SelectedItem = _selectedPort;
            _fillingList = false;
        }

        private void comboBoxPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_fillingList && comboBoxPort.SelectedItem != null)
            {
                SelectedPort = (string)comboBoxPort.SelectedItem;
            }
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            FillPortList();
        }

        private void InitializeComponent()
        {
            this.comboBoxPort = new System.Windows.Forms.ComboBox();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBoxPort
            // 
            this.comboBoxPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPort.Location = new System.Drawing.Point(0, 1);
            this.comboBoxPort.Name = "comboBoxPort";
            this.comboBoxPort.Size = new System.Drawing.Size(78, 21);
            this.comboBoxPort.TabIndex = 0;
            this.comboBoxPort.SelectedIndexChanged += new System.EventHandler(this.comboBoxPort_SelectedIndexChanged);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(80, 0);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(34, 23);
            this.buttonRefresh.TabIndex = 1;
            this.buttonRefresh.Text = "Scan";
            this.buttonRefresh.UseVisualStyleBackColor = false;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // ucComPortSelector
            // 
            this.Controls.Add(this.comboBoxPort);
            this.Controls.Add(this.buttonRefresh);
            this.Name = "ucComPortSelector";
            this.Size = new System.Drawing.Size(114, 23);
            this.ResumeLayout(false);
        }
    }

    public class ucDoubleUpDown : NumericUpDown
    {
        public double DoubleValue
        {
            get { return (double)Value; }
            set { Value = (decimal)value; }
        }

        public int IntValue
        {
            get { return (int)Value; }
            set { Value = value; }
        }
    }

    public class ucGroupPanel : Panel
    {
        private string _captionText = "";
        private Font _captionFont = Control.DefaultFont;

        public string CaptionText
        {
            get { return _captionText; }
            set { _captionText = value; Invalidate(); }
        }

        public Font CaptionFont
        {
            get { return _captionFont; }
            set { _captionFont = value; Invalidate(); }
        }

        /// <summary>
        /// Draws a frame with the caption set into its top edge.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int captionHeight = _captionFont.Height;
            var captionSize = e.Graphics.MeasureString(_captionText, _captionFont);
            using (var pen = new Pen(ForeColor))
            {
                e.Graphics.DrawRectangle(pen, 0, captionHeight / 2, Width - 1, Height - captionHeight / 2 - 1);
            }
            using (var back = new SolidBrush(BackColor))
            using (var fore = new SolidBrush(ForeColor))
            {
                e.Graphics.FillRectangle(back, 6, 0, captionSize.Width, captionHeight);
                e.Graphics.DrawString(_captionText, _captionFont, fore, 6, 0);
            }
        }
    }
}
