using System.Windows.Forms;
using System.Drawing;

namespace ModelEditor.AttributeControls {
  /// <summary>
  /// Contract shared by editor input controls so many can be laid out and read uniformly.
  /// </summary>
  internal interface IAttributeControl {
    /// <summary>
    /// The control's value, in a string format.
    /// </summary>
    string Value {
      get;
    }

    /// <summary>
    /// The control's preferred size.
    /// </summary>
    Size PreferredSize {
      get;
    }

    /// <summary>
    /// The control.
    /// </summary>
    Control RawControl {
      get;
    }
  }
}
