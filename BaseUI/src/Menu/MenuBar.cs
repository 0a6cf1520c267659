/*
 * Adds nothing to MenuStrip; it only gives menu bars their own type.
 */
using System.Windows.Forms;

namespace BaseUI.Menu
{
    public class MenuBar : System.Windows.Forms.MenuStrip
    {
    }
}
