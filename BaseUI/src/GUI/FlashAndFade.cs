/*
 * Briefly sets a control's background to a flash color, then fades it back to its original color
 * on a Windows Forms timer, halving the distance on each tick. A static registry keyed by control
 * allows one run per control, and starting a new run stops the old one first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI.GUI
{
    internal class FlashAndFade
    {
        #region static

        /// <summary>
        /// Holds the running instance for each control, which also keeps that instance reachable
        /// until Stop.
        /// </summary>
        private static Dictionary<Control, FlashAndFade> _runs = new Dictionary<Control, FlashAndFade>();

        #endregion static

        #region data

        private Control _control;
        private Color _flash_color;
        private Color _target_color;
        private Timer _timer;

        #endregion data

        #region construction

        internal FlashAndFade(Control control, Color color)
        {
            _control = control;
            _flash_color = color;
            OnConstruct();
        }

        private void OnConstruct()
        {
            lock (_runs)
            {
                FlashAndFade running = null;
                // Stopping the previous run restores its saved color before _target_color is read
                // below, so this run saves the true original rather than a mid-fade shade.
                if (_runs.TryGetValue(_control, out running))
                    running.Stop();
                _runs.Add(_control, this);
            }

            _target_color = _control.BackColor;
            _control.BackColor = _flash_color;

            _timer = new Timer();
            // About 24 ticks per second.
            _timer.Interval = 42;
            _timer.Tick += new EventHandler(OnTick);
            _timer.Start();
        }

        #endregion construction

        #region events

        private void OnTick(object sender, EventArgs e)
        {
            int tolerance = 10;
            int flash_weight = 2;
            int target_weight = 2;

            // Equal weights make each tick the midpoint between the current flash color and the
            // target: red going from 255 toward 0 gives 127, 63, 31, 15 and then 7, which is
            // within the tolerance of 10, so Stop runs.
            int red = (flash_weight * _flash_color.R + target_weight * _target_color.R) / (flash_weight + target_weight);
            int green = (flash_weight * _flash_color.G + target_weight * _target_color.G) / (flash_weight + target_weight);
            int blue = (flash_weight * _flash_color.B + target_weight * _target_color.B) / (flash_weight + target_weight);

            if (Math.Abs(red - _target_color.R) > tolerance || Math.Abs(green - _target_color.G) > tolerance || Math.Abs(blue - _target_color.B) > tolerance)
            {
                _flash_color = Color.FromArgb(red, green, blue);
                _control.BackColor = _flash_color;
                return;
            }

            Stop();
        }

        #endregion events

        #region internal

        internal void Stop()
        {
            _timer.Stop();
            _timer.Dispose();
            // Writes the exact saved color, since the fade stops within the tolerance rather than
            // at the target.
            _control.BackColor = _target_color;

            lock (_runs)
            {
                _runs.Remove(_control);
            }
        }

        #endregion internal
    }
}
