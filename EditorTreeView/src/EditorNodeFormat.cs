/*
 * Plain holder for a node's foreground colour, background colour and font. The setters store
 * values without checks, and a new instance starts with both colours at Color.Empty and the font
 * null.
 */
namespace EditorTreeView
{
    using System.Drawing;

    public class EditorNodeFormat
    {
        private Color foreColor;
        private Color backColor;
        private Font font;    
    
        public EditorNodeFormat()
        {
        }

        public Color ForeColor
        {
            get
            {
                return this.foreColor;
            }
            set
            {
                this.foreColor = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return this.backColor;
            }
            set
            {
                this.backColor = value;
            }
        }

        public Font Font
        {
            get
            {
                return this.font;
            }
            set
            {
                this.font = value;
            }
        }
    }
}
