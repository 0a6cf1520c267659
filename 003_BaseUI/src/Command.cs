using System.Windows.Forms;

namespace BaseUI {
    namespace Menu {
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        public delegate void CommandHandler ();
    }
}
