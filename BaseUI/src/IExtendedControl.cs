/*
 * Declares the extra services that BaseUI controls expose. A control can find its top-level
 * BaseForm, size itself to its children, and manage popup bubbles that are added with a maximum
 * lifetime and can then be shown, adjusted, hidden, eliminated or closed. It can also flash a
 * given child control with a color. ContextMenu keeps one of these controls as its Owner.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI {
    namespace GUI {
        // ****************************************************************************
        // * IExtendedControl
        // ****************************************************************************
        public interface IExtendedControl
        {
            BaseForm GetTopLevelForm ();

            Size AdjustSizeToFitChilds ();
            Size GetDesiredSizeAdjustment ();

            IPopupBubble AddPopupBubble (PopupBubbleProperties popup_bubble_properties, int max_lifetime);
            void ShowPopupBubbles ();
            void AdjustPopupBubbles ();
            void ClosePopupBubbles ();
            void EliminatePopupBubble (IPopupBubble popup_bubble);
            void SetPopupBubblesVisibility (bool visible);
            
            void FlashAndFade (Control control, Color color);
        }

        /// <summary>
        /// Marks the nestable content controls (BaseUserControl).
        /// </summary>
        public interface IExtendedUserControl : IExtendedControl
        {
        }
    }
}
