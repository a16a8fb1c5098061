/*
 * Shows a 64 by 64 heat grid from PhysicsEnv as coloured squares, running from blue for cold to
 * red for hot. The user can heat or cool cells with the mouse and mark them as emitters. Both
 * timers start in OnLoad, and the environment timer runs on the UI thread, so painting, clicks and
 * updates never overlap. Button1 pauses and resumes the updates, and button2 randomizes the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Maths.Vectors;
using Physics;
using Tools;
using Environment;
using Environment.CellTypes;


namespace TestForms
{
    public partial class Tester3 : Form
    {
        /// <summary>
        /// Pixels per cell side: the grid is drawn one cell (6 px) in from the top-left corner.
        /// </summary>
        private int _drawMultiplier;
        private Timer paintTimer;
        private System.Timers.Timer _physicsTimer;
        private Vector _mousePosition;
        private PhysicsEnv _environment;
        private Bitmap _backdrop;
        /// <summary>
        /// Starts false, so the grid stays still until button1 is pressed, while painting
        /// continues.
        /// </summary>
        private bool _isRunning;
        private bool _setAsHeatEmiter;
        public Tester3()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            _isRunning = false;
            _drawMultiplier = 6;
            _environment = new PhysicsEnv(64, 64);
            _backdrop = null;
            // Must follow the creation of _environment, because the bitmap size comes from its
            // Width and Height.
            this.draw_backDrop();
            _setAsHeatEmiter = false;
            paintTimer = new Timer();
            paintTimer.Interval = 30;
            paintTimer.Tick += new EventHandler(paintTimer_Tick);
            _physicsTimer = new System.Timers.Timer();
            _physicsTimer.Interval = 200;
            _physicsTimer.AutoReset = true;
            _physicsTimer.Elapsed += new System.Timers.ElapsedEventHandler(_physicsTimer_Tick);
            _physicsTimer.SynchronizingObject = this;
            // Starts with one hot emitter at cell (10, 10), so there is heat to spread once
            // running.
            _environment[10,10].Material.Heat = 99;
            _environment[10, 10].IsEmiter = true;
        }

        /// <summary>
        /// The timers start here rather than in the constructor because the window handle exists by
        /// OnLoad, and the SynchronizingObject needs that handle to pass Elapsed to the UI thread.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            paintTimer.Start();
            _physicsTimer.Start();
        }
        private void _physicsTimer_Tick(object sender, EventArgs e)
        {
            // Runs on the UI thread, through the timer's SynchronizingObject, like OnPaint and the
            // clicks that read and change the same cells.
            if (_isRunning)
                _environment.update();
        }
        private void paintTimer_Tick(object sender, EventArgs e)
        {
            this.Refresh();
        }
        public void draw_backDrop()
        {
            // One extra pixel lets the last grid line fit: 64 cells × 6 px = 384, so the bitmap is
            // 385 px wide.
            _backdrop = new Bitmap((_environment.Width * _drawMultiplier) + 1, (_environment.Height * _drawMultiplier) + 1);
            Graphics g = Graphics.FromImage(_backdrop);
            Pen p = new Pen(Brushes.Black);
            for (int y = 0; y < _environment.Height; y++)
                for (int x = 0; x < _environment.Width; x++)
                    g.DrawRectangle(p, x * _drawMultiplier, y * _drawMultiplier, _drawMultiplier, _drawMultiplier);
            g.Dispose();
        }
        /// <summary>
        /// Maps heat to a 0–255 colour channel as (value + 100) × 1.275. Heat −100 gives 0, heat 0
        /// gives 127.5 and heat 100 gives 255, and OnPaint clamps anything outside that range.
        /// </summary>
        public float convertToColor(float value)
        {
            float r = value + 100;
            r = r * 1.275f;
            return r;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int xOffset = _drawMultiplier;
            int yOffset = _drawMultiplier;
            Graphics g = e.Graphics;
            for (int y = 0; y < _environment.Height; y++)
                for (int x = 0; x < _environment.Width; x++)
                {
                    // The result is truncated to int and clamped to 0–255, then used as red with
                    // its complement as blue. For example, heat 99 gives 199 × 1.275 = 253.7, so
                    // red 253 and blue 2.
                    float temperature = _environment[y, x].Material.Heat;
                    temperature = this.convertToColor(temperature);
                    int temp = (int)temperature;
                    if (temp < 0)
                        temp = 0;
                    if (temp > 255)
                        temp = 255;
                    // One brush per cell is disposed straight away. Cell (x, y) is filled at (x·6
                    // + 6, y·6 + 6), shifted by the offset.
                    using (System.Drawing.SolidBrush br = new SolidBrush(Color.FromArgb(temp,0,255-temp)))
                        g.FillRectangle(br, (x) * _drawMultiplier + xOffset, (y) * _drawMultiplier + yOffset, _drawMultiplier, _drawMultiplier);
                }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _mousePosition.X = e.X;
            _mousePosition.Y = e.Y;
            // Undoes the one-cell offset with integer division. A click at (20, 13) gives 20/6 − 1
            // = 2 and 13/6 − 1 = 1, so cell x = 2, y = 1. Clicks in the first 6 px give −1 and are
            // rejected by the bounds check.
            int x = (e.X / _drawMultiplier)-1;
            int y = (e.Y / _drawMultiplier) - 1;
            if (x >= 0 && y >= 0 && x < _environment.Width && y < _environment.Height)
            {
                PhysicsCell _p = _environment[y, x];
                if (e.Button == MouseButtons.Left)
                    _p.increase_heat(50);
                if (e.Button == MouseButtons.Right)
                    _p.decrease_heat(50);
                // The emitter mark applies for any mouse button, even one that neither heats nor
                // cools.
                if (_setAsHeatEmiter)
                    _p.IsEmiter = true;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (_isRunning)
            {
                _isRunning = false;
                return;
            }
            _isRunning = true;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // The painted grid shows the new values at the next paint tick, even while updates are
            // paused.
            _environment.randomize();
        }

        private void HeatEmiter_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            _setAsHeatEmiter = HeatEmiter_checkBox.Checked;
        }
    }
}
