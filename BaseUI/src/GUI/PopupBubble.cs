/*
 * Borderless, topmost, translucent form that draws a rounded speech bubble, with a pointer whose
 * tip sits at the centre of a target control or tool strip item, and shows the message in a child
 * label. Showing it starts a timer that fades it in, holds it for its lifetime, then fades it out
 * and closes it. A click, Close and expiry all end in PopupBubble_Click, which stops the timer and
 * tells the owner to drop the bubble. Reposition picks the pointer corner that keeps the bubble on
 * screen, and OnPaint draws the shape to match.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace BaseUI.GUI
{
    internal class PopupBubble : Form, IPopupBubble
    {
        #region ~static

        private static Color _default_bg_color = Color.Azure;
        private static Color _default_fg_color = Color.Black;

        #endregion static

        private enum PointerPosition {topLeft, topRight, bottomLeft, bottomRight};

        #region constants

        /// <summary>
        /// Fade-in starts at MIN_OPACITY and stops at MAX_OPACITY; fade-out closes the bubble once
        /// opacity drops below MIN_OPACITY.
        /// </summary>
        private const double MIN_OPACITY = 0.05;
        private const double MAX_OPACITY = 0.8;

        #endregion constants

        #region data

        private PopupBubbleProperties _properties;
        private IExtendedControl _owner;
        private PointerPosition _pointer_position;
        private Label _label;
        private Timer _timer;
        /// <summary>
        /// _lifetime adds up the elapsed timer intervals in milliseconds since the bubble was
        /// shown; _max_lifetime is how long it may run before fading out.
        /// </summary>
        private int _max_lifetime, _lifetime;
        private bool _dying, _eliminated;
        private System.ComponentModel.IContainer components;

        #endregion data

        #region construction

        private PopupBubble()
        {
            InitializeComponent();
            Init(); 
        }

        internal PopupBubble(PopupBubbleProperties properties, IExtendedControl owner)
        {
            InitializeComponent();
            _properties = properties;
            _owner = owner;
            // -1 makes Init fall back to the default based on message length.
            _max_lifetime = -1;
            Init();
        }

        internal PopupBubble(PopupBubbleProperties properties, IExtendedControl owner, int max_lifetime)
        {
            InitializeComponent();
            _properties = properties;
            _owner = owner;
            _max_lifetime = max_lifetime;
            Init();
        }

        internal PopupBubble(PopupBubbleProperties properties, IExtendedControl owner, float lifetime_factor)
        {
            InitializeComponent();
            _properties = properties;
            _owner = owner;
            // Scales the message-length default: a 40-character message with a factor of 1.5 gives
            // 2000 * 1.5 = 3000 ms.
            _max_lifetime = (int)(GetStandardLifetime() * lifetime_factor);
            Init();
        }

        private void Init()
        {
            this.TopMost = true;
            // Starts fully transparent, overriding the designer opacity, so nothing appears before
            // OnShown sets MIN_OPACITY.
            this.Opacity = 0;

            _pointer_position = PointerPosition.topLeft;
            _label = new Label();
            // Stays hidden until OnPaint copies the form's visibility to it.
            _label.Visible = false;
            _label.Text = _properties.Message;
            _label.BackColor = _properties.BackColor;
            _label.ForeColor = _properties.ForeColor;
            _label.AutoSize = true;
            Controls.Add(_label);

            // Clicking either the bubble or its label dismisses it.
            Click += new EventHandler(PopupBubble_Click);
            _label.Click += new EventHandler(PopupBubble_Click);

            // Any negative lifetime, including the -1 from the two-argument constructor, is
            // replaced by the default multiplied by the global DefaultTimeFactor.
            if (_max_lifetime < 0)
                _max_lifetime = (int)(GetStandardLifetime()*PopupBubbleProperties.DefaultTimeFactor);

            _timer = new Timer();
            _timer.Tick += new EventHandler(timer_Tick);
        }

        #endregion construction

        #region properties

        public PopupBubbleProperties Properties
        {
            get { return _properties; }
        }

        public Object Object
        {
            get { return _properties.Object; }
        }

        public String Message
        {
            get { return _properties.Message; }
        }

        /// <summary>
        /// Reads and writes the shared properties object, so every bubble built from the same
        /// properties sees the change; the bubble repaints only when visible.
        /// </summary>
        public override Color BackColor
        {
            get { return _properties.BackColor; }
            set
            {
                _properties.BackColor = value;
                if (this.Visible)
                    Invalidate();
            }
        }

        public override Color ForeColor
        {
            get { return _properties.ForeColor; }
            set
            {
                _properties.ForeColor = value;
                if (this.Visible)
                    Invalidate();
            }
        }

        public static Color DefaultBackColor
        {
            get { return _default_bg_color; }
            set { _default_bg_color = value; }
        }

        public static Color DefaultForeColor
        {
            get { return _default_fg_color; }
            set { _default_fg_color = value; }
        }

        public bool Eliminated
        {
            get { return _eliminated; }
        }

        #endregion properties

        private Point ExtractScreenPosition()
        {
            // Returns the target's screen centre plus Shift, or Point.Empty for any other object
            // type, which the properties constructors already reject.
            Control control = _properties.Object as Control;
            ToolStripItem tool_strip_item = _properties.Object as ToolStripItem;

            Point screen_position = new Point(0, 0);
            if (control != null)
                screen_position.Offset(ExtractScreenPosition(control));
            else if (tool_strip_item != null)
                screen_position.Offset(ExtractScreenPosition(tool_strip_item));
            else
                return Point.Empty;
            screen_position.Offset(_properties.Shift);
            return screen_position;
        }

        private Point ExtractScreenPosition(Control control)
        {
            return control.PointToScreen(new Point(control.Width / 2, control.Height / 2)); 
        }

        /// <summary>
        /// Item Bounds are relative to the owning tool strip, so the centre is converted to screen
        /// coordinates through Owner.
        /// </summary>
        private Point ExtractScreenPosition(ToolStripItem tool_strip_item)
        {
            int left, top, right, bottom;

            left = tool_strip_item.Bounds.X;
            top = tool_strip_item.Bounds.Y;
            right = tool_strip_item.Width + left;
            bottom = tool_strip_item.Height + top;

            return tool_strip_item.Owner.PointToScreen(new Point((left + right) / 2, (top + bottom) / 2));
        }

        private int GetStandardLifetime()
        {
            int msg_length = _properties.Message.Length;
            // 50 ms per character: a 40-character message lasts 2000 ms, and an empty one gives 0,
            // which starts the fade-out on the first tick.
            return (1000 * msg_length) / 20;
        }

        /// <summary>
        /// Routes through the click handler so the owner drops its entry, which a plain Form.Close
        /// would not do.
        /// </summary>
        public void Close()
        {
            PopupBubble_Click(this, new EventArgs());
        }

        internal protected void Reposition()
        {
            // Leaves an 8-pixel margin on each side of the label, plus 32 extra pixels of height
            // for the pointer band above or below it.
            this.Size = _label.Size + new Size(16, 48);
            Point screen_position = ExtractScreenPosition();
            Rectangle screen = Screen.GetBounds(screen_position);
            
            bool fits_x = screen_position.X + Size.Width < screen.Width;
            bool fits_y = screen_position.Y + Size.Height < screen.Height;

            // Example: a 216 by 68 bubble for a target at (1800, 500) on a 1920 by 1080 screen
            // fails the width test but fits vertically, so topRight places it at (1584, 500) with
            // its top-right corner on the target.
            if (fits_x && fits_y)
                _pointer_position = PointerPosition.topLeft;

            if (!fits_x && fits_y)
                _pointer_position = PointerPosition.topRight;

            if (fits_x && !fits_y)
                _pointer_position = PointerPosition.bottomLeft;

            if (!fits_x && !fits_y)
                _pointer_position = PointerPosition.bottomRight;

            // The pointer tip is the bubble corner named by _pointer_position, so that corner is
            // placed on the target point.
            if (_pointer_position == PointerPosition.topLeft)
                Location = screen_position;
            else if (_pointer_position == PointerPosition.topRight)
                Location = screen_position - new Size(Width, 0);
            else if (_pointer_position == PointerPosition.bottomLeft)
                Location = screen_position - new Size(0, Height);
            else if (_pointer_position == PointerPosition.bottomRight)
                Location = screen_position - Size;

            // With the pointer on top, the label sits below the 32-pixel pointer band; otherwise
            // it sits at the top margin.
            if (_pointer_position == PointerPosition.topLeft || _pointer_position == PointerPosition.topRight)
                _label.Location = new Point(8, 40);
            else
                _label.Location = new Point(8, 8);

            Invalidate();
        }
    
        #region events

        private void PopupBubble_Click(object sender, EventArgs e)
        {
            // The timer is stopped first so no further tick can run this handler again.
            _timer.Stop();
            if (_owner != null)
                _owner.EliminatePopupBubble(this);
            
            // base.Close is needed because this class's own Close calls back into this handler.
            base.Close();
            _eliminated = true;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (_dying)
            {
                // Fade-out: opacity falls by 30% every 100 ms, from 0.8 through 0.56 and 0.39,
                // dropping below 0.05 on the eighth tick, about 800 ms, and then the bubble
                // closes.
                if ((Opacity *= 0.7) < MIN_OPACITY)
                {
                    Opacity = MIN_OPACITY;
                    PopupBubble_Click(sender, e);
                    return;
                }
            }
            else
            {
                // Each tick adds the interval that just elapsed. Reaching the lifetime switches to
                // fading out in 100 ms steps, even if the fade-in has not finished.
                if ((_lifetime += _timer.Interval) >= _max_lifetime)
                {
                    _dying = true;
                    _timer.Interval = 100;
                    return;
                }

                // Fade-in: dividing by 0.7 from 0.05 reaches 0.8 on the eighth tick. The next
                // interval is then the whole lifetime, so when _max_lifetime exceeds 800 the hold
                // ends after one long tick, and the bubble is visible for about 800 ms plus
                // _max_lifetime before the fade-out.
                if ((Opacity /= 0.7) >= MAX_OPACITY)
                {
                    Opacity = MAX_OPACITY;
                    _timer.Interval = _max_lifetime;
                }
            }
        }

        #endregion events

        #region overrides

        protected override void OnShown(EventArgs e)
        {
            _lifetime = 0;
            _dying = false;
            _eliminated = false;

            // Fade-in runs in 100 ms ticks starting from MIN_OPACITY.
            _timer.Interval = 100;
            _timer.Start();

            Opacity = MIN_OPACITY;

            // Size and position are set before the base Shown event is raised.
            Reposition();
            base.OnShown(e);
        }

        protected override void OnActivated(EventArgs e)
        {
            // Passes focus straight back to the owner's top-level form so the bubble does not keep
            // it.
            _owner.GetTopLevelForm().Focus();
            base.OnActivated(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            _owner.GetTopLevelForm().Focus();
            base.OnGotFocus(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Keeps the label's visibility in step with the form, so the label appears only once
            // the bubble is painted visible.
            _label.Visible = Visible;
            if (!Visible)
                return;

            // Pixels left in TransparencyKey become see-through, so only the drawn body and
            // pointer remain visible.
            e.Graphics.Clear(TransparencyKey);

            Pen outline_pen = new Pen(_properties.ForeColor, 1);
            Brush fill_brush = new SolidBrush(_properties.BackColor);

            // The clip rectangle serves as the bubble's bounds; it matches the full client area
            // when Reposition invalidates the whole form.
            int left = e.ClipRectangle.X;
            int top = e.ClipRectangle.Y;
            int right = e.ClipRectangle.X + e.ClipRectangle.Width - 1;
            int bottom = e.ClipRectangle.Y + e.ClipRectangle.Height - 1;

            int mid_left = left;
            int mid_right = right;
            int mid_top;
            int mid_bottom;

            // A 32-pixel band is reserved on the pointer's side, and the rounded body fills the
            // rest.
            if (_pointer_position == PointerPosition.topLeft || _pointer_position == PointerPosition.topRight)
            {
                mid_top = top + 32;
                mid_bottom = bottom;
            }
            else
            {
                mid_top = top;
                mid_bottom = bottom - 32 - 1;
            }

            // Ten points per quarter circle of radius 16, at angles from 0 to 90 degrees in
            // 10-degree steps, traced top-right, top-left, bottom-left, bottom-right: i = 0 gives
            // the right-edge point (mid_right, mid_top + 16), and i = 9 gives the top point
            // (mid_right - 16, mid_top).
            Point[] outline = new Point[40];
            for (int i = 0; i < 10; ++i)
            {
                double alpha = (i * 10) * Math.PI / 180;
                double sinus = Math.Sin(alpha);
                double cosinus = Math.Cos(alpha);

                int ipol_x = (int)Math.Round(cosinus * 16);
                int ipol_y = (int)Math.Round(sinus * 16);

                outline[i] = new Point(mid_right - 16 + ipol_x, mid_top + 16 - ipol_y);
                outline[19 - i] = new Point(mid_left + 16 - ipol_x, mid_top + 16 - ipol_y);
                outline[i + 20] = new Point(mid_left + 16 - ipol_x, mid_bottom - 16 + ipol_y);
                outline[39 - i] = new Point(mid_right - 16 + ipol_x, mid_bottom - 16 + ipol_y);
            }
            e.Graphics.FillPolygon(fill_brush, outline);
            e.Graphics.DrawPolygon(outline_pen, outline);

            outline = new Point[3];
            // The triangle runs from the body edge 32 pixels in, to the form corner that sits on
            // the target, and back to the body side 16 pixels along.
            if (_pointer_position == PointerPosition.topLeft)
            {
                outline[0] = new Point(left + 32, mid_top);
                outline[1] = new Point(left, top);
                outline[2] = new Point(left, mid_top + 16);
            }
            else if (_pointer_position == PointerPosition.topRight)
            {
                outline[0] = new Point(right - 32, mid_top);
                outline[1] = new Point(right, top);
                outline[2] = new Point(right, mid_top + 16);
            }
            else if (_pointer_position == PointerPosition.bottomLeft)
            {
                outline[0] = new Point(left + 32, mid_bottom);
                outline[1] = new Point(left, bottom);
                outline[2] = new Point(left, mid_bottom - 16);
            }
            else if (_pointer_position == PointerPosition.bottomRight)
            {
                outline[0] = new Point(right - 32, mid_bottom);
                outline[1] = new Point(right, bottom);
                outline[2] = new Point(right, mid_bottom - 16);
            }
            e.Graphics.FillPolygon(fill_brush, outline);
            // DrawLines leaves the side along the body unstroked, so the pointer joins the bubble
            // without a dividing line.
            e.Graphics.DrawLines(outline_pen, outline);

            outline_pen.Dispose();
            fill_brush.Dispose();

            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion overrides

        #region designer gen

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PopupBubble
            // 
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopupBubble";
            this.Opacity = 0.77;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.ResumeLayout(false);

        }

        #endregion designer gen
    }
}
