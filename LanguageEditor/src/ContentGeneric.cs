/*
 * Places two content panes side by side in a split container: the left holds the object type
 * definitions content and the right the contexts content. Both panes are created with this control
 * as their owner. The designer layout comes first, then CaptureDesiredSize, then the panes are
 * added.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;

using BaseUI.GUI;
using BaseUI.Menu;

using Session;

namespace LanguageEditor {
    internal class ContentGeneric : LanguageEditor.Base.ContentBase {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.SplitContainer splitContainerMain;

        /// <summary>
        /// Passes a null owner and builds only the designer layout, so a control made this way has
        /// empty split panes.
        /// </summary>
        private ContentGeneric() : base((LanguageEditorForm)null) {
            InitializeComponent();
        }

        internal ContentGeneric(LanguageEditorForm owner) : base(owner) {
            InitializeComponent();

            base.CaptureDesiredSize();
            InitContents();
        }

        /// <summary>
        /// Each pane gets Dock set to Fill, so it takes up its whole half of the splitter, which
        /// starts at a distance of 192 out of 512.
        /// </summary>
        private void InitContents() {
            LanguageEditor.Templates.ContentObjectTypeDefinitions od = new LanguageEditor.Templates.ContentObjectTypeDefinitions(this);
            LanguageEditor.Templates.ContentContexts co = new LanguageEditor.Templates.ContentContexts(this);
            splitContainerMain.Panel1.Controls.Add(od);
            splitContainerMain.Panel2.Controls.Add(co);
            od.Dock = DockStyle.Fill;
            co.Dock = DockStyle.Fill;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.splitContainerMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Size = new System.Drawing.Size(512, 384);
            this.splitContainerMain.SplitterDistance = 192;
            this.splitContainerMain.TabIndex = 0;
            // 
            // ContentGeneric
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.splitContainerMain);
            this.Name = "ContentGeneric";
            this.Size = new System.Drawing.Size(512, 384);
            this.splitContainerMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
