/*
 * Panel for modelling progress: a group box fills the control and holds a progress bar plus a
 * status strip of five labels. Each label names one modelling area. The strip lists them in the
 * order 1, 2, 3, 5, 4, so label 5 shows fourth. No wizard state is attached.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Session.PlugIns;
using HLBAssistant.BusinessLogic.StateMachine;

namespace HLBAssistant.GUI.Content
{
	/// <summary>
    /// User control showing the modelling progress.
	/// </summary>
	internal class HlbModellingProgressStatus : PlugInFriendlyUserControl
	{

		#region Member Variables

		private BaseUI.GUI.NiceGroupBox niceGroupBoxModellingProgress;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private ToolStripStatusLabel toolStripStatusLabel2;
		private ToolStripStatusLabel toolStripStatusLabel3;
		private ToolStripStatusLabel toolStripStatusLabel4;
		/// <summary>
		/// Added to the strip before toolStripStatusLabel4, so it shows fourth despite its name.
		/// </summary>
		private ToolStripStatusLabel toolStripStatusLabel5;
		/// <summary>
		/// Step is 20 against the ProgressBar default maximum of 100, so five PerformStep calls
		/// fill the bar, one per status label.
		/// </summary>
		private ProgressBar progressBarModellingSteps;

		#endregion

		#region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Context object for invoking this ContentWindow.</param>
		public HlbModellingProgressStatus(PlugInFriendlyForm parent)
            : base(parent)
		{
			this.InitializeComponent();
		}

        /// <summary> 
        /// Initializes the HLBAssistant Window. This method is called from the constructor.
        /// </summary>
		private void InitializeComponent()
		{
			this.niceGroupBoxModellingProgress = new BaseUI.GUI.NiceGroupBox();
			this.statusStrip1 = new StatusStrip();
			this.toolStripStatusLabel1 = new ToolStripStatusLabel();
			this.toolStripStatusLabel2 = new ToolStripStatusLabel();
			this.toolStripStatusLabel3 = new ToolStripStatusLabel();
			this.toolStripStatusLabel5 = new ToolStripStatusLabel();
			this.toolStripStatusLabel4 = new ToolStripStatusLabel();
			this.progressBarModellingSteps = new ProgressBar();
			this.niceGroupBoxModellingProgress.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// niceGroupBoxModellingProgress
			// 
			this.niceGroupBoxModellingProgress.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.niceGroupBoxModellingProgress.Controls.Add(this.statusStrip1);
			this.niceGroupBoxModellingProgress.Controls.Add(this.progressBarModellingSteps);
			this.niceGroupBoxModellingProgress.Dock = DockStyle.Fill;
			this.niceGroupBoxModellingProgress.Image = null;
			this.niceGroupBoxModellingProgress.Location = new System.Drawing.Point(0, 0);
			this.niceGroupBoxModellingProgress.Name = "niceGroupBoxModellingProgress";
			this.niceGroupBoxModellingProgress.Size = new System.Drawing.Size(800, 80);
			this.niceGroupBoxModellingProgress.TabIndex = 3;
			this.niceGroupBoxModellingProgress.TabStop = false;
			this.niceGroupBoxModellingProgress.Text = "Modellierungsfortschritt";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel5,
            this.toolStripStatusLabel4});
			this.statusStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.statusStrip1.Location = new System.Drawing.Point(3, 55);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(794, 22);
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStripModelling";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(63, 17);
			this.toolStripStatusLabel1.Text = "Ressourcen";
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(68, 17);
			this.toolStripStatusLabel2.Text = "Organisation";
			// 
			// toolStripStatusLabel3
			// 
			this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
			this.toolStripStatusLabel3.Size = new System.Drawing.Size(105, 17);
			this.toolStripStatusLabel3.Text = "Lebenszyklusphasen";
			// 
			// toolStripStatusLabel5
			// 
			this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
			this.toolStripStatusLabel5.Size = new System.Drawing.Size(165, 17);
			this.toolStripStatusLabel5.Text = "Präferenzen und Präferenzwerte";
			// 
			// toolStripStatusLabel4
			// 
			this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
			this.toolStripStatusLabel4.Size = new System.Drawing.Size(196, 17);
			this.toolStripStatusLabel4.Text = "Leistungen und Leistungseigenschaften";
			// 
			// progressBarModellingSteps
			// 
			this.progressBarModellingSteps.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.progressBarModellingSteps.Location = new System.Drawing.Point(133, 19);
			this.progressBarModellingSteps.Name = "progressBarModellingSteps";
			this.progressBarModellingSteps.Size = new System.Drawing.Size(525, 19);
			this.progressBarModellingSteps.Step = 20;
			this.progressBarModellingSteps.TabIndex = 0;
			// 
			// HlbModellingProgressStatus
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.niceGroupBoxModellingProgress);
			this.Name = "HlbModellingProgressStatus";
			this.Size = new System.Drawing.Size(800, 80);
			this.niceGroupBoxModellingProgress.ResumeLayout(false);
			this.niceGroupBoxModellingProgress.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

	}
}
