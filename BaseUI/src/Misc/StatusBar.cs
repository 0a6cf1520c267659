/*
 * Status strip that adds itself to the given form's controls when constructed.
 */
using System.Windows.Forms;
using System.Security.Policy;
using BaseUI.GUI;
using BaseGeneric;

namespace BaseUI.Misc
{
    public class StatusBar : StatusStrip
    {
        public StatusBar(Form window)
            : base()
        {
            window.Controls.Add(this);
        }
    }
}
