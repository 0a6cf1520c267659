namespace Modelanalysis.Reportdesigner
{
    partial class Standardberichte
    {
        #region Windows-Code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox comboBoxReports;
        private System.Windows.Forms.Button buttonBearbeiten;
        private System.Windows.Forms.Button buttonNeu;
        private System.Windows.Forms.Button buttonSchließen;
        private System.Windows.Forms.Button ÖffnenButton;
        private System.Windows.Forms.Button buttonLöschen;

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht
        /// werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Standardberichte));
            this.comboBoxReports = new System.Windows.Forms.ComboBox();
            this.buttonBearbeiten = new System.Windows.Forms.Button();
            this.buttonNeu = new System.Windows.Forms.Button();
            this.buttonSchließen = new System.Windows.Forms.Button();
            this.ÖffnenButton = new System.Windows.Forms.Button();
            this.buttonLöschen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBoxReports
            // 
            this.comboBoxReports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReports.FormattingEnabled = true;
            this.comboBoxReports.Location = new System.Drawing.Point(13, 13);
            this.comboBoxReports.Name = "comboBoxReports";
            this.comboBoxReports.Size = new System.Drawing.Size(234, 21);
            this.comboBoxReports.TabIndex = 0;
            // 
            // buttonBearbeiten
            // 
            this.buttonBearbeiten.Location = new System.Drawing.Point(92, 57);
            this.buttonBearbeiten.Name = "buttonBearbeiten";
            this.buttonBearbeiten.Size = new System.Drawing.Size(75, 23);
            this.buttonBearbeiten.TabIndex = 1;
            this.buttonBearbeiten.Text = "&Bearbeiten";
            this.buttonBearbeiten.UseVisualStyleBackColor = true;
            this.buttonBearbeiten.Click += new System.EventHandler(this.buttonBearbeiten_Click);
            // 
            // buttonNeu
            // 
            this.buttonNeu.Location = new System.Drawing.Point(273, 11);
            this.buttonNeu.Name = "buttonNeu";
            this.buttonNeu.Size = new System.Drawing.Size(75, 23);
            this.buttonNeu.TabIndex = 2;
            this.buttonNeu.Text = "&Neu";
            this.buttonNeu.UseVisualStyleBackColor = true;
            this.buttonNeu.Click += new System.EventHandler(this.buttonNeu_Click);
            // 
            // buttonSchließen
            // 
            this.buttonSchließen.Location = new System.Drawing.Point(273, 57);
            this.buttonSchließen.Name = "buttonSchließen";
            this.buttonSchließen.Size = new System.Drawing.Size(75, 23);
            this.buttonSchließen.TabIndex = 4;
            this.buttonSchließen.Text = "&Schließen";
            this.buttonSchließen.UseVisualStyleBackColor = true;
            this.buttonSchließen.Click += new System.EventHandler(this.buttonSchließen_Click);
            // 
            // ÖffnenButton
            // 
            this.ÖffnenButton.Location = new System.Drawing.Point(13, 57);
            this.ÖffnenButton.Name = "ÖffnenButton";
            this.ÖffnenButton.Size = new System.Drawing.Size(73, 23);
            this.ÖffnenButton.TabIndex = 6;
            this.ÖffnenButton.Text = "&Öffnen";
            this.ÖffnenButton.UseVisualStyleBackColor = true;
            this.ÖffnenButton.Click += new System.EventHandler(this.ÖffnenButton_Click);
            // 
            // buttonLöschen
            // 
            this.buttonLöschen.Location = new System.Drawing.Point(183, 57);
            this.buttonLöschen.Name = "buttonLöschen";
            this.buttonLöschen.Size = new System.Drawing.Size(75, 23);
            this.buttonLöschen.TabIndex = 7;
            this.buttonLöschen.Text = "&Löschen";
            this.buttonLöschen.UseVisualStyleBackColor = true;
            this.buttonLöschen.Click += new System.EventHandler(this.buttonLöschen_Click);
            // 
            // Standardberichte
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 95);
            this.Controls.Add(this.buttonLöschen);
            this.Controls.Add(this.ÖffnenButton);
            this.Controls.Add(this.buttonSchließen);
            this.Controls.Add(this.buttonNeu);
            this.Controls.Add(this.buttonBearbeiten);
            this.Controls.Add(this.comboBoxReports);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Standardberichte";
            this.ShowInTaskbar = false;
            this.Text = "Standardberichte";
            this.ResumeLayout(false);

        }

        #endregion

    }
}
