/*
 * Shows a model's structure as a tree, expanded fully after Modellbaum fills it for the given id.
 * Double-clicking the tree prints it as a single page: the tree view is rendered into a bitmap,
 * and the bitmap is drawn onto the page.
 */
using System;
using System.Windows.Forms;

namespace CommunityPlugin.Fenster
{
    public class Modellview : Form
    {
        private TreeView modelltreeView;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Modellview));
            this.modelltreeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // modelltreeView
            // 
            this.modelltreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.modelltreeView.Location = new System.Drawing.Point(13, 13);
            this.modelltreeView.Name = "modelltreeView";
            this.modelltreeView.Size = new System.Drawing.Size(302, 555);
            this.modelltreeView.TabIndex = 0;
            this.modelltreeView.TabStop = false;
            this.modelltreeView.DoubleClick += new System.EventHandler(this.modelltreeView_DoubleClick);
            // 
            // Modellview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(327, 580);
            this.Controls.Add(this.modelltreeView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Modellview";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Modell";
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public Modellview(int modellID)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because that is where modelltreeView is created.
            Modellbaum modell = new Modellbaum(modelltreeView);
            modell.lade_modell(modellID);
            modelltreeView.ExpandAll();
        }

        private void modelltreeView_DoubleClick(object sender, EventArgs e)
        {
            System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
            pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pd_PrintPage);
            pd.Print();
        }

        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            System.Drawing.Bitmap bmp = null;
            // The bitmap takes the tree view's current size, so only the visible part of the tree
            // is captured and scrolled-out nodes are not printed.
            bmp = new System.Drawing.Bitmap(modelltreeView.Width, modelltreeView.Height);
            modelltreeView.DrawToBitmap(bmp, modelltreeView.ClientRectangle);
            // The image is stretched into this form's client rectangle, 327 by 580 at start, in
            // page coordinates, not into the tree's own bounds.
            e.Graphics.DrawImage(bmp, this.ClientRectangle);
            // Only one page is ever printed.
            e.HasMorePages = false;
        }
    }
}
