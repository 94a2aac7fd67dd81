/*
 * Paints one coloured box per shutter, for up to four shutters, from the label and
 * FlapperShutterState stored for each. Every property setter goes through Change, which stores the
 * value and invalidates the control only on a real change. OnPaint then redraws everything from
 * the stored arrays. DoubleBuffered and ResizeRedraw are set so that painting is buffered and a
 * resize repaints the whole grid.
 */
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PWLib.Hardware.Efa;

namespace VelriNor
{
    /// <summary>
    /// Draws one box per shutter, 1 or 4 of them, each with its label and its state in words on a
    /// colour for that state.
    /// </summary>
    public class ucMirrorCoverStatus : UserControl
    {
        /// <summary>
        /// Used only by OnPaint: 1 draws a single box filling the control, and any other count lays
        /// boxes out two per row in a two-row grid.
        /// </summary>
        private int _numShutters = 4;
        private readonly string[] _labels = { "1", "2", "3", "4" };
        /// <summary>
        /// Until set, each entry holds the enum's zero value, drawn in that state's colour or in
        /// gray if it has no case below.
        /// </summary>
        private readonly FlapperShutterState[] _states = new FlapperShutterState[4];

        public ucMirrorCoverStatus()
        {
            InitializeComponent();
        }

        public int NumShutters
        {
            get { return _numShutters; }
            set { Change(ref _numShutters, value); }
        }

        public string Shutter1Label { get { return _labels[0]; } set { Change(ref _labels[0], value); } }
        public string Shutter2Label { get { return _labels[1]; } set { Change(ref _labels[1], value); } }
        public string Shutter3Label { get { return _labels[2]; } set { Change(ref _labels[2], value); } }
        public string Shutter4Label { get { return _labels[3]; } set { Change(ref _labels[3], value); } }

        public FlapperShutterState Shutter1State { get { return _states[0]; } set { Change(ref _states[0], value); } }
        public FlapperShutterState Shutter2State { get { return _states[1]; } set { Change(ref _states[1], value); } }
        public FlapperShutterState Shutter3State { get { return _states[2]; } set { Change(ref _states[2], value); } }
        public FlapperShutterState Shutter4State { get { return _states[3]; } set { Change(ref _states[3], value); } }

        /// <summary>
        /// Redraws only when the value changes, since the main window sets every state on each
        /// timer tick.
        /// </summary>
        private void Change<T>(ref T field, T value)
        {
            // object.Equals works for both the string labels and the enum states, and treats a
            // null field and a null value as equal, so no redraw follows.
            if (!Equals(field, value))
            {
                field = value;
                Invalidate();
            }
        }

        private static Color StateColor(FlapperShutterState state)
        {
            switch (state)
            {
                case FlapperShutterState.Open: return Color.ForestGreen;
                case FlapperShutterState.Closed: return Color.SteelBlue;
                case FlapperShutterState.Opening:
                case FlapperShutterState.Closing: return Color.Goldenrod;
                case FlapperShutterState.Stopped: return Color.DarkOrange;
                case FlapperShutterState.Error: return Color.Red;
                case FlapperShutterState.DisableMotorCurrentLimitsToRunRegardlessOfLoad: return Color.DarkMagenta;
                // Any other value, including a number with no named state, is drawn gray.
                default: return Color.Gray;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Example: with a 282x281 client area and 4 shutters, columns is 2 and each cell is
            // 141x140, so shutter 3 (i = 2) sits at (0, 140); with 1 shutter the single cell is
            // the whole 282x281.
            int columns = _numShutters == 1 ? 1 : 2;
            int width = ClientSize.Width / columns;
            int height = ClientSize.Height / columns;
            for (int i = 0; i < _numShutters; i++)
            {
                var box = new Rectangle(i % columns * width, i / columns * height, width, height);
                // Shrinks the box by 4 pixels on every side, leaving an 8-pixel gap between
                // neighbours, so a 141x140 cell becomes 133x132.
                box.Inflate(-4, -4);
                using (var fill = new SolidBrush(StateColor(_states[i])))
                using (var text = new SolidBrush(Color.White))
                using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    e.Graphics.FillRectangle(fill, box);
                    // Puts a space before each capital that follows a letter or digit, so
                    // "DisableMotorCurrentLimitsToRunRegardlessOfLoad" reads "Disable Motor
                    // Current Limits To Run Regardless Of Load".
                    string words = Regex.Replace(_states[i].ToString(), "(\\B[A-Z])", " $1");
                    // The label goes on the first line and the state on the second, centred both
                    // ways and wrapped within the box.
                    e.Graphics.DrawString(_labels[i] + "\n" + words, Font, text, box, format);
                }
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucMirrorCoverStatus
            // 
            this.DoubleBuffered = true;
            this.Name = "ucMirrorCoverStatus";
            this.ResizeRedraw = true;
            this.Size = new System.Drawing.Size(282, 281);
            this.ResumeLayout(false);
        }
    }
}
