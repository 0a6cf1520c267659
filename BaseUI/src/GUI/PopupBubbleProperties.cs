/*
 * Describes one bubble: a target that must be a Control or ToolStripItem, the message, a screen
 * offset and colors. Colors not passed take the PopupBubble defaults current at construction, so
 * later changes to those defaults leave existing objects alone. Static members hold global
 * switches read by BaseForm and PopupBubble. Instances act as dictionary keys by reference, since
 * Equals is not overridden.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BaseUI.GUI
{    
    public class PopupBubbleProperties
    {
        #region umbrella static

        /// <summary>
        /// Read by BaseForm.ShowPopupBubbles; false leaves queued bubbles unshown on every
        /// BaseForm.
        /// </summary>
        private static bool _show_popup_bubbles = true;
        /// <summary>
        /// Multiplies the message-length lifetime of bubbles created without an explicit lifetime.
        /// </summary>
        private static float _default_time_factor = 1f;

        #endregion umbrella static

        #region data

        private Object _gui_obj;
        private String _message;
        /// <summary>
        /// Added to the target's screen centre when a bubble is placed.
        /// </summary>
        private Point _shift;
        private Color _bg_color;
        private Color _fg_color;

        #endregion data

        #region construction

        public PopupBubbleProperties(Object gui_obj, String message)
        {
            CheckObjectType(gui_obj);
            _gui_obj = gui_obj;
            _message = message;
            _shift = new Point(0, 0);
            _bg_color = PopupBubble.DefaultBackColor;
            _fg_color = PopupBubble.DefaultForeColor;
        }

        public PopupBubbleProperties(Object gui_obj, String message, Point shift)
        {
            CheckObjectType(gui_obj);
            _gui_obj = gui_obj;
            _message = message;
            _shift = shift;
            _bg_color = PopupBubble.DefaultBackColor;
            _fg_color = PopupBubble.DefaultForeColor;
        }

        public PopupBubbleProperties(Object gui_obj, String message, Color bg_color, Color fg_color)
        {
            CheckObjectType(gui_obj);
            _gui_obj = gui_obj;
            _message = message;
            _shift = new Point(0, 0);
            _bg_color = bg_color;
            _fg_color = fg_color;
        }

        public PopupBubbleProperties(Object gui_obj, String message, Point shift, Color bg_color, Color fg_color)
        {
            CheckObjectType(gui_obj);
            _gui_obj = gui_obj;
            _message = message;
            _shift = shift;
            _bg_color = bg_color;
            _fg_color = fg_color;
        }

        private void CheckObjectType(Object gui_obj)
        {
            // A null object fails both type tests, so it also throws.
            if (!(gui_obj is Control) && !(gui_obj is ToolStripItem))
                throw new Exception("gui_obj has to be of type Control or ToolStripItem");
        }

        #endregion construction

        #region properties

        public Object Object
        {
            get { return _gui_obj; }
        }

        public String Message
        {
            get { return _message; }
        }

        public Point Shift
        {
            get { return _shift; }
        }

        /// <summary>
        /// Settable, unlike most members, because PopupBubble's color overrides write through to
        /// it.
        /// </summary>
        public Color BackColor
        {
            get { return _bg_color; }
            set { _bg_color = value; }
        }

        public Color ForeColor
        {
            get { return _fg_color; }
            set { _fg_color = value; }
        }

        public static bool ShowPopupBubbles
        {
            get { return _show_popup_bubbles; }
            set { _show_popup_bubbles = value; }
        }

        public static float DefaultTimeFactor
        {
            get { return _default_time_factor; }
            set { _default_time_factor = value; }
        }

        #endregion properties
    }
}
