/*
 * Welcome page of the wizard with two radio buttons, one to import new elements and one to import
 * a whole HLB project, each with an icon and an explanation label. The constructor copies the
 * choice stored in WelcomeState into the buttons. The CheckedChanged handler of the new-project
 * button writes both buttons' states back, so a page built again from the same state shows the
 * same choice. The load-project button starts disabled.
 */
using System;
using System.Windows.Forms;
using BaseUI.GUI;
using HLBAssistant.BusinessLogic.StateMachine.States;
using HLBAssistant.BusinessLogic.StateMachine;
using Session.PlugIns;
using System.Drawing;
using System.ComponentModel;

namespace HLBAssistant.GUI.Content
{
    class ContentMainWelcome : ContentMainBase
    {
        #region Fields

        private Label label2;
        private Label label3;
        private RadioButton radioButtonNewProject;
        private RadioButton radioButtonLoadProject;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private Label label4;
        private IContainer components;

        #endregion

        #region Constructor
        internal ContentMainWelcome(PlugInFriendlyForm parent, WelcomeState state)
            : base(parent, state)
        {
            InitializeComponent();
            radioButtonNewProject.Checked = state.RadioButtonNewProjekt;
            radioButtonLoadProject.Checked = state.RadioButtonLoadProjekt;
        }
        #endregion

        #region Properties

        internal WelcomeState WizardState
        {
            get
            {
                return base.WizardState as WelcomeState;
            }
        }

        #endregion

        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButtonNewProject = new System.Windows.Forms.RadioButton();
            this.radioButtonLoadProject = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(217, 271);
            this.label2.MaximumSize = new System.Drawing.Size(412, 26);
            this.label2.MinimumSize = new System.Drawing.Size(412, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(412, 26);
            this.label2.TabIndex = 3;
            this.label2.Text = "Wenn diese Option gewählt wird, wird ein Dialog gestartet der Schritt für Schritt die Möglichkeit bietet, HLB-Elemente zu importieren.";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(234, 355);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "label3";
            // 
            // radioButtonNewProject
            // 
            this.radioButtonNewProject.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonNewProject.AutoSize = true;
            this.radioButtonNewProject.Checked = true;
            this.radioButtonNewProject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonNewProject.Location = new System.Drawing.Point(143, 251);
            this.radioButtonNewProject.MaximumSize = new System.Drawing.Size(185, 17);
            this.radioButtonNewProject.MinimumSize = new System.Drawing.Size(185, 17);
            this.radioButtonNewProject.Name = "radioButtonNewProject";
            this.radioButtonNewProject.Size = new System.Drawing.Size(185, 17);
            this.radioButtonNewProject.TabIndex = 5;
            this.radioButtonNewProject.TabStop = true;
            this.radioButtonNewProject.Text = "Neue Elemente importieren";
            this.radioButtonNewProject.UseVisualStyleBackColor = true;
            this.radioButtonNewProject.CheckedChanged += new System.EventHandler(this.radioButtonNewProject_CheckedChanged);
            // 
            // radioButtonLoadProject
            // 
            this.radioButtonLoadProject.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonLoadProject.AutoSize = true;
            this.radioButtonLoadProject.Enabled = false;
            this.radioButtonLoadProject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonLoadProject.Location = new System.Drawing.Point(143, 351);
            this.radioButtonLoadProject.MaximumSize = new System.Drawing.Size(206, 17);
            this.radioButtonLoadProject.MinimumSize = new System.Drawing.Size(206, 17);
            this.radioButtonLoadProject.Name = "radioButtonLoadProject";
            this.radioButtonLoadProject.Size = new System.Drawing.Size(206, 17);
            this.radioButtonLoadProject.TabIndex = 6;
            this.radioButtonLoadProject.Text = "Komplettes HLB-Projekt importieren";
            this.radioButtonLoadProject.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(217, 374);
            this.label4.MaximumSize = new System.Drawing.Size(400, 26);
            this.label4.MinimumSize = new System.Drawing.Size(400, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(400, 26);
            this.label4.TabIndex = 9;
            this.label4.Text = "Wenn diese Option gewählt wird, wird ein komplettes Modell über Webservices geladen.";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox2.Image = global::HLBAssistant.Properties.Resources.ImageContentMainWelcome2;
            this.pictureBox2.InitialImage = null;
            this.pictureBox2.Location = new System.Drawing.Point(163, 374);
            this.pictureBox2.MaximumSize = new System.Drawing.Size(48, 48);
            this.pictureBox2.MinimumSize = new System.Drawing.Size(48, 48);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(48, 48);
            this.pictureBox2.TabIndex = 8;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.WaitOnLoad = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox1.Image = global::HLBAssistant.Properties.Resources.ImageContentMainWelcome1;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(163, 271);
            this.pictureBox1.MaximumSize = new System.Drawing.Size(48, 48);
            this.pictureBox1.MinimumSize = new System.Drawing.Size(48, 48);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.WaitOnLoad = true;
            // 
            // ContentMainWelcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.radioButtonLoadProject);
            this.Controls.Add(this.radioButtonNewProject);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Name = "ContentMainWelcome";
            this.Size = new System.Drawing.Size(768, 590);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Both flags are copied because the two buttons share one parent and so uncheck each
        /// other.
        /// </summary>
        private void radioButtonNewProject_CheckedChanged(object sender, EventArgs e)
        {
            WizardState.RadioButtonLoadProjekt = radioButtonLoadProject.Checked;
            WizardState.RadioButtonNewProjekt = radioButtonNewProject.Checked;
        }
    }
}
