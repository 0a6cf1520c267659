/*
 * Contract for settings panels: initialize and refresh the UI, react to edits, apply changes, and
 * handle the Apply, OK and Cancel buttons, with each apply or click call returning a bool.
 */
namespace BaseUI {
    namespace GUI {
        // ***************************************************************************
        // * ISettingsControl
        // ***************************************************************************
        public interface ISettingsControl
        {
            void InitUI ();
            void UpdateUI ();
            void OnChange ();

            bool ApplyChanges ();
            
            bool ClickApplyButton ();
            bool ClickOkButton ();
            bool ClickCancelButton ();
        }
    }
}
