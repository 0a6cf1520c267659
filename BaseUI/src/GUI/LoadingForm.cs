/*
 * Fixed, centred dialog without a control box, icon or taskbar entry that shows a single wait hint
 * while something loads.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using BaseGeneric;

namespace BaseUI.GUI
{
    public class LoadingForm : Form
    {
        #region data

        private System.ComponentModel.IContainer components;
        private Label labelHint;
        #endregion data

        #region construction

        public LoadingForm()
        {
            InitializeComponent();
        }

        public LoadingForm(String title)
        {
            InitializeComponent();
            // The caption becomes the base caption followed by a space and the given title,
            // replacing the caption set in InitializeComponent.
            this.Text = "Laden " + title;
        }

        #endregion construction

        #region protected
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion protected

        #region designer gen

        private void InitializeComponent()
        {
            this.labelHint = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelHint
            // 
            this.labelHint.AutoSize = true;
            this.labelHint.Location = new System.Drawing.Point(12, 9);
            this.labelHint.Name = "labelHint";
            this.labelHint.Size = new System.Drawing.Size(228, 13);
            this.labelHint.TabIndex = 0;
            this.labelHint.Text = "Bitte warten Sie während des Ladeprozesses...";
            // 
            // LoadingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 31);
            this.ControlBox = false;
            this.Controls.Add(this.labelHint);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Laden";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion designer gen
    }
}
