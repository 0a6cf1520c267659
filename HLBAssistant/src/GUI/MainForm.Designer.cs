using System;
using Session.PlugIns;
using System.Windows.Forms;
using HLBAssistant.GUI.Content.States;
using HLBAssistant.BusinessLogic.StateMachine.States;

namespace HLBAssistant.GUI
{
    partial class MainForm
    {



        #region Designer Code
        private void InitializeComponent()
        {
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonOkCancel = new System.Windows.Forms.Button();
            this.panel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // buttonSettings
            // 
            this.buttonSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSettings.Location = new System.Drawing.Point(12, 608);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(89, 23);
            this.buttonSettings.TabIndex = 0;
            this.buttonSettings.Text = "Einstellungen";
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNext.Location = new System.Drawing.Point(556, 608);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(109, 23);
            this.buttonNext.TabIndex = 4;
            this.buttonNext.Text = "Nächster Schritt";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonOkCancel
            // 
            this.buttonOkCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOkCancel.Location = new System.Drawing.Point(671, 608);
            this.buttonOkCancel.Name = "buttonOkCancel";
            this.buttonOkCancel.Size = new System.Drawing.Size(109, 23);
            this.buttonOkCancel.TabIndex = 6;
            this.buttonOkCancel.Text = "Abbrechen";
            this.buttonOkCancel.UseVisualStyleBackColor = true;
            this.buttonOkCancel.Click += new System.EventHandler(this.buttonOkCancel_Click);
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel.Location = new System.Drawing.Point(12, 12);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(768, 590);
            this.panel.TabIndex = 7;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(792, 643);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.buttonOkCancel);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonSettings);
            this.Name = "MainForm";
            this.ShowInTaskbar = false;
            this.Text = "HLB Assistant";
            this.ResumeLayout(false);

        }

        #endregion


    }
}
