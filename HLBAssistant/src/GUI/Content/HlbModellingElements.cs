/*
 * Panel with a "Modellierungselemente" group box that fills the control and holds a split
 * container filling the box. Both panes start empty and no wizard state is attached.
 */
using System.Drawing;
using System.Windows.Forms;
using Session.PlugIns;
using HLBAssistant.BusinessLogic.StateMachine;

namespace HLBAssistant.GUI.Content
{
	/// <summary>
    /// User control showing the modelling elements.
	/// </summary>
	internal class HlbModellingElements : PlugInFriendlyUserControl
	{
		#region Member Variables

		private BaseUI.GUI.NiceGroupBox niceGroupBoxModellingElements;
		/// <summary>
		/// A splitter distance of 399 on a width of 794 leaves the two panes almost equal in width.
		/// </summary>
		private SplitContainer splitContainerElements;

		#endregion

		#region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Context object for invoking this ContentWindow.</param>
		public HlbModellingElements(PlugInFriendlyForm parent)
            : base(parent)
		{
			this.InitializeComponent();
		}

        /// <summary> 
        /// Initializes the HLBAssistant Window. This method is called from the constructor.
        /// </summary>
		private void InitializeComponent()
		{
			this.niceGroupBoxModellingElements = new BaseUI.GUI.NiceGroupBox();
			this.splitContainerElements = new SplitContainer();
			this.niceGroupBoxModellingElements.SuspendLayout();
			this.splitContainerElements.SuspendLayout();
			this.SuspendLayout();
			// 
			// niceGroupBoxModellingElements
			// 
			this.niceGroupBoxModellingElements.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.niceGroupBoxModellingElements.Controls.Add(this.splitContainerElements);
			this.niceGroupBoxModellingElements.Dock = DockStyle.Fill;
			this.niceGroupBoxModellingElements.Image = null;
			this.niceGroupBoxModellingElements.Location = new System.Drawing.Point(0, 0);
			this.niceGroupBoxModellingElements.Name = "niceGroupBoxModellingElements";
			this.niceGroupBoxModellingElements.Size = new System.Drawing.Size(800, 450);
			this.niceGroupBoxModellingElements.TabIndex = 4;
			this.niceGroupBoxModellingElements.TabStop = false;
			this.niceGroupBoxModellingElements.Text = "Modellierungselemente";
			// 
			// splitContainerElements
			// 
			this.splitContainerElements.Dock = DockStyle.Fill;
			this.splitContainerElements.Location = new System.Drawing.Point(3, 16);
			this.splitContainerElements.Name = "splitContainerElements";
			this.splitContainerElements.Size = new System.Drawing.Size(794, 431);
			this.splitContainerElements.SplitterDistance = 399;
			this.splitContainerElements.TabIndex = 1;
			// 
			// HlbModellingElements
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.niceGroupBoxModellingElements);
			this.Name = "HlbModellingElements";
			this.Size = new System.Drawing.Size(800, 450);
			this.niceGroupBoxModellingElements.ResumeLayout(false);
			this.splitContainerElements.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

	}
}
