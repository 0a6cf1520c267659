/*
 * Builds a composite editor page from four template content controls placed in nested split
 * containers: on the left, attribute types and groups sit above the assigned ones; on the right,
 * object type definitions sit above contexts. Both right-hand controls receive the same
 * assigned-groups instance, so that one control is shared by three views. InitializeComponent must
 * run before InitContents, because InitContents fills panels of the split containers it creates.
 */
using System.Windows.Forms;

namespace LanguageEditor
{
    internal partial class ContentAttributeTypes : Base.ContentBase
    {
        /// <summary>
        /// Passes a null owner and only builds the split layout; no content controls are added.
        /// </summary>
        private ContentAttributeTypes()
            : base((LanguageEditorForm)null)
        {
            InitializeComponent();
        }

        internal ContentAttributeTypes(LanguageEditorForm owner)
            : base(owner)
        {
            InitializeComponent();

            CaptureDesiredSize();

            InitContents();
        }

        private void InitContents()
        {
            Templates.ContentAttributeTypesAndGroups content_ATs =
                    new Templates.ContentAttributeTypesAndGroups(this);

            Templates.ContentAssignedAttributeTypesAndGroups content_assigned_ATGs =
                    new Templates.ContentAssignedAttributeTypesAndGroups(this);

            // The assigned-groups control created just above is passed in here and again to
            // ContentContexts.
            Templates.ContentObjectTypeDefinitions content_oodfs =
                    new Templates.ContentObjectTypeDefinitions(this, content_assigned_ATGs);

            Templates.ContentContexts content_mt =
                    new Templates.ContentContexts(this, content_assigned_ATGs, null, null);

            this.splitContainerATATGs.Panel1.Controls.Add(content_ATs);
            this.splitContainerATATGs.Panel2.Controls.Add(content_assigned_ATGs);

            this.splitContainerTargets.Panel1.Controls.Add(content_oodfs);
            this.splitContainerTargets.Panel2.Controls.Add(content_mt);

            content_ATs.Dock = DockStyle.Fill;
            content_assigned_ATGs.Dock = DockStyle.Fill;
            content_oodfs.Dock = DockStyle.Fill;
            content_mt.Dock = DockStyle.Fill;

            // Only the two right-hand controls are set to ignore popup bubbles; the left-hand pair
            // keeps its default.
            content_oodfs.IgnorePopupBubbles = true;
            content_mt.IgnorePopupBubbles = true;
        }
    }
}
