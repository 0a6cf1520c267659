/*
 * Adds nothing to ToolStrip; it only gives toolbars their own type.
 */
using System.Windows.Forms;

namespace BaseUI.Menu
{
    public class Toolbar : System.Windows.Forms.ToolStrip
    {
    }
}
