/*
 * Describes a popup bubble returned by IExtendedControl.AddPopupBubble, giving its properties,
 * associated object and message, and whether it has been eliminated.
 */
namespace BaseUI {
    namespace GUI {
        public interface IPopupBubble
        {
            PopupBubbleProperties Properties { get; }
            object Object { get; }

            string Message { get; }

            bool Eliminated { get; }
            void Close ();
        }


        internal interface IPropertyWrapper
        {
            void Clear ();
        }
    }
}
