/*
 * GroupBox that can paint an optional image in its top-right corner on top of the normal frame.
 * The image is set through the Image property and drawn after the base paint. It sits on a patch
 * filled with the back color, which hides the frame line underneath.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI {
    namespace GUI {
        // ***************************************************************************
        // * NiceGroupBox
        // ***************************************************************************
        public class NiceGroupBox : GroupBox {
            // ***************************************************************************
            // Member variables
            // ***************************************************************************

            private Image _image;


            // ***************************************************************************
            // Construction
            // ***************************************************************************

            // *************************************************
            // * NiceGroupBox
            // *************************************************
            public NiceGroupBox () : base() {
            } // NiceGroupBox


            // ***************************************************************************
            // Properties
            // ***************************************************************************

            // *************************************************
            // * Image
            // *************************************************
            public Image Image {
                get {
                    return _image;
                }

                set {
                    // Setting Image does not invalidate the control, so the new image appears only
                    // at the next repaint.
                    _image = value;
                }
            } // Image


            // ***************************************************************************
            // Protected methods
            // ***************************************************************************

            // *************************************************
            // * OnPaint
            // *************************************************
            protected override void OnPaint (PaintEventArgs e) {
                // Base painting runs first so that the image is drawn over the border and caption.
                base.OnPaint(e);

                if (_image == null) {
                    return;
                }

                // The image is anchored to the right edge at the top. For example, a 16x16 image
                // on a box 200 wide covers x 184 to 199 and y 0 to 15.
                Rectangle rectangle = new Rectangle(this.Width - _image.Width, 0, _image.Width, _image.Height);

                // Filling with BackColor blanks out the frame behind the image, which shows
                // through wherever the image has transparent pixels.
                e.Graphics.FillRectangle(new SolidBrush(BackColor), rectangle);
                // The image keeps its own pixel size and is clipped to the rectangle rather than
                // stretched.
                e.Graphics.DrawImageUnscaledAndClipped(_image, rectangle);
            } // OnPaint
        } // NiceGroupBox
    }
}
