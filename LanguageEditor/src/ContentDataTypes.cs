/*
 * Builds a composite view of three child controls laid out in nested split containers. The data
 * type list and the assigned data types go in the upper and lower halves of the left pane, and the
 * contexts control fills the right pane. The contexts control receives the assigned data types
 * control when it is created.
 */
using System.Windows.Forms;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;

using LanguageEditor.PropertyWrappers;
using LanguageEditor.Templates;
using LanguageEditor.Base;

namespace LanguageEditor
{
  partial class ContentDataTypes : ContentBase
  {
    /// <summary>
    /// Passes a null owner and only builds the designer layout, without adding the child controls.
    /// </summary>
    private ContentDataTypes() : base((LanguageEditorForm)null) { InitializeComponent(); }

    internal ContentDataTypes(LanguageEditorForm owner) : base(owner)
    {
      InitializeComponent();
      CaptureDesiredSize();
      // The child controls are added after the designer layout exists, because they go into its
      // split panels.
      InitContents();
    }

    void InitContents()
    {      
      Templates.ContentDataTypes ctdts = new Templates.ContentDataTypes(this);
      ContentAssignedDataTypes cadts = new ContentAssignedDataTypes(this);
      // The assigned data types control is passed as the third argument, and the other two
      // arguments are null.
      ContentContexts cc = new Templates.ContentContexts(this, null, cadts, null);
      
      splitContainerDTs.Panel1.Controls.Add(ctdts);
      splitContainerDTs.Panel2.Controls.Add(cadts);
      splitContainerMain.Panel2.Controls.Add(cc);

      // Each child fills its panel, so it resizes with its splitter.
      ctdts.Dock = DockStyle.Fill;
      cadts.Dock = DockStyle.Fill;
      cc.Dock = DockStyle.Fill;      
    }
  }
}
