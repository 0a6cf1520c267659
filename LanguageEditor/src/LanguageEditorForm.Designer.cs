namespace LanguageEditor
{
	partial class LanguageEditorForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControlMain = new System.Windows.Forms.TabControl();
			this.tabPageGeneric = new System.Windows.Forms.TabPage();
			this.tabPageAttributeTypes = new System.Windows.Forms.TabPage();
			this.tabPageDataTypes = new System.Windows.Forms.TabPage();
			this.tabPageEdgeTypes = new System.Windows.Forms.TabPage();
			this.tabPageHierarchies = new System.Windows.Forms.TabPage();
			this.splitContainerMain = new System.Windows.Forms.SplitContainer();
			this.groupBoxProperties = new System.Windows.Forms.GroupBox();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.tabControlMain.SuspendLayout();
			this.splitContainerMain.Panel1.SuspendLayout();
			this.splitContainerMain.Panel2.SuspendLayout();
			this.splitContainerMain.SuspendLayout();
			this.groupBoxProperties.SuspendLayout();
			this.SuspendLayout();
			//
			// tabControlMain
			//
			this.tabControlMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControlMain.Controls.Add(this.tabPageGeneric);
			this.tabControlMain.Controls.Add(this.tabPageAttributeTypes);
			this.tabControlMain.Controls.Add(this.tabPageDataTypes);
			this.tabControlMain.Controls.Add(this.tabPageEdgeTypes);
			this.tabControlMain.Controls.Add(this.tabPageHierarchies);
			this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlMain.Location = new System.Drawing.Point(0, 0);
			this.tabControlMain.Margin = new System.Windows.Forms.Padding(0);
			this.tabControlMain.Multiline = true;
			this.tabControlMain.Name = "tabControlMain";
			this.tabControlMain.Padding = new System.Drawing.Point(0, 0);
			this.tabControlMain.SelectedIndex = 0;
			this.tabControlMain.Size = new System.Drawing.Size(357, 357);
			this.tabControlMain.TabIndex = 0;
			//
			// tabPageGeneric
			//
			this.tabPageGeneric.Location = new System.Drawing.Point(4, 49);
			this.tabPageGeneric.Name = "tabPageGeneric";
			this.tabPageGeneric.Size = new System.Drawing.Size(349, 304);
			this.tabPageGeneric.TabIndex = 0;
			this.tabPageGeneric.Text = "Allgemein";
			this.tabPageGeneric.UseVisualStyleBackColor = true;
			//
			// tabPageAttributeTypes
			//
			this.tabPageAttributeTypes.Location = new System.Drawing.Point(4, 49);
			this.tabPageAttributeTypes.Name = "tabPageAttributeTypes";
			this.tabPageAttributeTypes.Size = new System.Drawing.Size(349, 304);
			this.tabPageAttributeTypes.TabIndex = 1;
			this.tabPageAttributeTypes.Text = "Attributtypen";
			this.tabPageAttributeTypes.UseVisualStyleBackColor = true;
			//
			// tabPageDataTypes
			//
			this.tabPageDataTypes.Location = new System.Drawing.Point(4, 49);
			this.tabPageDataTypes.Name = "tabPageDataTypes";
			this.tabPageDataTypes.Size = new System.Drawing.Size(349, 304);
			this.tabPageDataTypes.TabIndex = 4;
			this.tabPageDataTypes.Text = "Datentypen";
			this.tabPageDataTypes.UseVisualStyleBackColor = true;
			//
			// tabPageEdgeTypes
			//
			this.tabPageEdgeTypes.Location = new System.Drawing.Point(4, 49);
			this.tabPageEdgeTypes.Name = "tabPageEdgeTypes";
			this.tabPageEdgeTypes.Size = new System.Drawing.Size(349, 304);
			this.tabPageEdgeTypes.TabIndex = 3;
			this.tabPageEdgeTypes.Text = "Kantentypen";
			this.tabPageEdgeTypes.UseVisualStyleBackColor = true;
			//
			// tabPageHierarchies
			//
			this.tabPageHierarchies.Location = new System.Drawing.Point(4, 49);
			this.tabPageHierarchies.Name = "tabPageHierarchies";
			this.tabPageHierarchies.Size = new System.Drawing.Size(349, 304);
			this.tabPageHierarchies.TabIndex = 2;
			this.tabPageHierarchies.Text = "Hierarchien";
			this.tabPageHierarchies.UseVisualStyleBackColor = true;
			//
			// splitContainerMain
			//
			this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
			this.splitContainerMain.Name = "splitContainerMain";
			//
			// splitContainerMain.Panel1
			//
			this.splitContainerMain.Panel1.Controls.Add(this.tabControlMain);
			//
			// splitContainerMain.Panel2
			//
			this.splitContainerMain.Panel2.Controls.Add(this.groupBoxProperties);
			this.splitContainerMain.Size = new System.Drawing.Size(504, 357);
			this.splitContainerMain.SplitterDistance = 357;
			this.splitContainerMain.TabIndex = 2;
			//
			// groupBoxProperties
			//
			this.groupBoxProperties.Controls.Add(this.propertyGrid);
			this.groupBoxProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxProperties.Location = new System.Drawing.Point(0, 0);
			this.groupBoxProperties.Name = "groupBoxProperties";
			this.groupBoxProperties.Size = new System.Drawing.Size(143, 357);
			this.groupBoxProperties.TabIndex = 0;
			this.groupBoxProperties.TabStop = false;
			this.groupBoxProperties.Text = "Eigenschaften";
			//
			// propertyGrid
			//
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.Location = new System.Drawing.Point(3, 16);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.Size = new System.Drawing.Size(137, 338);
			this.propertyGrid.TabIndex = 0;
			//
			// LanguageEditorForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(504, 357);
			this.Controls.Add(this.splitContainerMain);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LanguageEditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Spracheditor";
			this.tabControlMain.ResumeLayout(false);
			this.splitContainerMain.Panel1.ResumeLayout(false);
			this.splitContainerMain.Panel2.ResumeLayout(false);
			this.splitContainerMain.ResumeLayout(false);
			this.groupBoxProperties.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TabControl tabControlMain;
		private System.Windows.Forms.TabPage tabPageGeneric;
		private System.Windows.Forms.TabPage tabPageAttributeTypes;
		private System.Windows.Forms.TabPage tabPageHierarchies;
		private System.Windows.Forms.SplitContainer splitContainerMain;
		private System.Windows.Forms.GroupBox groupBoxProperties;
		private System.Windows.Forms.PropertyGrid propertyGrid;
		private System.Windows.Forms.TabPage tabPageEdgeTypes;
		private System.Windows.Forms.TabPage tabPageDataTypes;

	}
}
