using System.Windows.Forms;

namespace LanguageEditor.Templates
{
    partial class ContentAttributeTypes
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxAttributeTypes;
        private ToolStrip toolStripAttributes;
        private ToolStripButton tiNewAT;
        private ToolStripButton tiDeleteAT;
        private ListView listViewATs;
        private ToolStripSeparator tiSeparator1;
        private ToolStripButton tiMoveTop;
        private ToolStripButton tiMoveUp;
        private ToolStripButton tiMoveDown;
        private ToolStripButton tiMoveBottom;
        private ToolStripSeparator tiSeparator2;
        private ToolStripSplitButton tiSort;
        private ToolStripMenuItem tiSortAlphaAsc;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxAttributeTypes = new GroupBox();
            this.listViewATs = new ListView();
            this.toolStripAttributes = new ToolStrip();
            this.tiNewAT = new ToolStripButton();
            this.tiDeleteAT = new ToolStripButton();
            this.tiSeparator1 = new ToolStripSeparator();
            this.tiMoveTop = new ToolStripButton();
            this.tiMoveUp = new ToolStripButton();
            this.tiMoveDown = new ToolStripButton();
            this.tiMoveBottom = new ToolStripButton();
            this.tiSeparator2 = new ToolStripSeparator();
            this.tiSort = new ToolStripSplitButton();
            this.tiSortAlphaAsc = new ToolStripMenuItem();
            this.groupBoxAttributeTypes.SuspendLayout();
            this.toolStripAttributes.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAttributeTypes
            // 
            this.groupBoxAttributeTypes.Controls.Add(this.listViewATs);
            this.groupBoxAttributeTypes.Controls.Add(this.toolStripAttributes);
            this.groupBoxAttributeTypes.Dock = DockStyle.Fill;
            this.groupBoxAttributeTypes.Location = new System.Drawing.Point(0, 0);
            this.groupBoxAttributeTypes.Name = "groupBoxAttributeTypes";
            this.groupBoxAttributeTypes.Size = new System.Drawing.Size(256, 256);
            this.groupBoxAttributeTypes.TabIndex = 0;
            this.groupBoxAttributeTypes.TabStop = false;
            this.groupBoxAttributeTypes.Text = "Attributtypen";
            // 
            // listViewATs
            // 
            this.listViewATs.Dock = DockStyle.Fill;
            this.listViewATs.HideSelection = false;
            this.listViewATs.Location = new System.Drawing.Point(3, 41);
            this.listViewATs.Name = "listViewATs";
            this.listViewATs.Size = new System.Drawing.Size(250, 212);
            this.listViewATs.TabIndex = 1;
            this.listViewATs.UseCompatibleStateImageBehavior = false;
            this.listViewATs.View = View.List;
            // 
            // toolStripAttributes
            // 
            this.toolStripAttributes.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripAttributes.Items.AddRange(new ToolStripItem[] {
            this.tiNewAT,
            this.tiDeleteAT,
            this.tiSeparator1,
            this.tiMoveTop,
            this.tiMoveUp,
            this.tiMoveDown,
            this.tiMoveBottom,
            this.tiSeparator2,
            this.tiSort});
            this.toolStripAttributes.Location = new System.Drawing.Point(3, 16);
            this.toolStripAttributes.Name = "toolStripAttributes";
            this.toolStripAttributes.Size = new System.Drawing.Size(250, 25);
            this.toolStripAttributes.TabIndex = 0;
            this.toolStripAttributes.Text = "toolStripAttributes";
            // 
            // tiNewAT
            // 
            this.tiNewAT.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tiNewAT.Image = global::LanguageEditor.Properties.Resources.attribute_new;
            this.tiNewAT.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiNewAT.Name = "tiNewAT";
            this.tiNewAT.Size = new System.Drawing.Size(23, 22);
            this.tiNewAT.Text = "Neuen Attributtypen anlegen";
            // 
            // tiDeleteAT
            // 
            this.tiDeleteAT.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tiDeleteAT.Image = global::LanguageEditor.Properties.Resources.attribute_delete;
            this.tiDeleteAT.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiDeleteAT.Name = "tiDeleteAT";
            this.tiDeleteAT.Size = new System.Drawing.Size(23, 22);
            this.tiDeleteAT.Text = "Attributtypen löschen";
            // 
            // tiSeparator1
            // 
            this.tiSeparator1.Name = "tiSeparator1";
            this.tiSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tiMoveTop
            // 
            this.tiMoveTop.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tiMoveTop.Image = global::LanguageEditor.Properties.Resources.move_top;
            this.tiMoveTop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiMoveTop.Name = "tiMoveTop";
            this.tiMoveTop.Size = new System.Drawing.Size(23, 22);
            this.tiMoveTop.Text = "Nach oben verschieben";
            // 
            // tiMoveUp
            // 
            this.tiMoveUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tiMoveUp.Image = global::LanguageEditor.Properties.Resources.move_up;
            this.tiMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiMoveUp.Name = "tiMoveUp";
            this.tiMoveUp.Size = new System.Drawing.Size(23, 22);
            this.tiMoveUp.Text = "Aufwärts verschieben";
            // 
            // tiMoveDown
            // 
            this.tiMoveDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tiMoveDown.Image = global::LanguageEditor.Properties.Resources.move_down;
            this.tiMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiMoveDown.Name = "tiMoveDown";
            this.tiMoveDown.Size = new System.Drawing.Size(23, 22);
            this.tiMoveDown.Text = "Abwärts verschieben";
            // 
            // tiMoveBottom
            // 
            this.tiMoveBottom.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tiMoveBottom.Image = global::LanguageEditor.Properties.Resources.move_bottom;
            this.tiMoveBottom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiMoveBottom.Name = "tiMoveBottom";
            this.tiMoveBottom.Size = new System.Drawing.Size(23, 22);
            this.tiMoveBottom.Text = "Nach unten verschieben";
            // 
            // tiSeparator2
            // 
            this.tiSeparator2.Name = "tiSeparator2";
            this.tiSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tiSort
            // 
            this.tiSort.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tiSort.DropDownItems.AddRange(new ToolStripItem[] {
            this.tiSortAlphaAsc});
            this.tiSort.Image = global::LanguageEditor.Properties.Resources.sort_asc;
            this.tiSort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tiSort.Name = "tiSort";
            this.tiSort.Size = new System.Drawing.Size(32, 22);
            this.tiSort.Text = "Sortieren";
            // 
            // tiSortAlphaAsc
            // 
            this.tiSortAlphaAsc.Name = "tiSortAlphaAsc";
            this.tiSortAlphaAsc.Size = new System.Drawing.Size(192, 22);
            this.tiSortAlphaAsc.Text = "&Alphabetisch sortieren";
            // 
            // ContentAttributeTypes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBoxAttributeTypes);
            this.Name = "ContentAttributeTypes";
            this.groupBoxAttributeTypes.ResumeLayout(false);
            this.groupBoxAttributeTypes.PerformLayout();
            this.toolStripAttributes.ResumeLayout(false);
            this.toolStripAttributes.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
