using System;
using System.Drawing;
using System.Windows.Forms;

namespace Modelanalysis.Clusteranalysis.Utils
{
    /// <summary>
    /// Small progress window handed from step to step of a cluster analysis. The work runs on the
    /// UI thread, so every change repaints the window at once.
    /// </summary>
    public class ProgressBar : Form
    {
        private Label labelText;
        private System.Windows.Forms.ProgressBar progressBar;

        public ProgressBar()
        {
            this.labelText = new Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();

            this.labelText.Location = new Point(12, 12);
            this.labelText.Size = new Size(320, 18);
            this.progressBar.Location = new Point(12, 36);
            this.progressBar.Size = new Size(320, 20);
            this.progressBar.Minimum = 0;

            this.ClientSize = new Size(344, 68);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Clusteranalyse";
            this.ResumeLayout(false);
        }

        public void reset()
        {
            this.progressBar.Value = 0;
            // Refresh paints at once. A plain invalidate would wait for the message loop, which
            // the running analysis keeps busy.
            this.Refresh();
        }

        public void setText(string text)
        {
            this.labelText.Text = text;
            this.Refresh();
        }

        public void setMax(int max)
        {
            this.progressBar.Value = 0;
            // A count of zero or less, as for a model without definitions, is raised to 1 so the
            // range stays valid.
            this.progressBar.Maximum = Math.Max(max, 1);
        }

        public void moveStep()
        {
            // WinForms rejects a Value above Maximum, so surplus steps leave the bar full instead
            // of throwing.
            if (this.progressBar.Value < this.progressBar.Maximum)
            {
                this.progressBar.Value++;
            }
            this.Refresh();
        }
    }
}
