using System;
using System.Drawing;
using System.Windows.Forms;
namespace CommunityPlugin.Fenster
{
    partial class NeuerElementtyp
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.elementnametextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.iconbutton = new System.Windows.Forms.Button();
            this.hinzubutton = new System.Windows.Forms.Button();
            this.sprachetreeView = new System.Windows.Forms.TreeView();
            this.neuesElementopenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.roothinzubutton = new System.Windows.Forms.Button();
            this.iconpictureBox = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.iconpictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // elementnametextBox
            // 
            this.elementnametextBox.Location = new System.Drawing.Point(84, 23);
            this.elementnametextBox.MaxLength = 0;
            this.elementnametextBox.Name = "elementnametextBox";
            this.elementnametextBox.Size = new System.Drawing.Size(212, 20);
            this.elementnametextBox.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Bezeichnung:";
            // 
            // iconbutton
            // 
            this.iconbutton.Location = new System.Drawing.Point(189, 49);
            this.iconbutton.Name = "iconbutton";
            this.iconbutton.Size = new System.Drawing.Size(107, 23);
            this.iconbutton.TabIndex = 2;
            this.iconbutton.Text = "Icon ändern";
            this.iconbutton.UseVisualStyleBackColor = true;
            this.iconbutton.Click += new System.EventHandler(this.iconbutton_Click);
            // 
            // hinzubutton
            // 
            this.hinzubutton.Image = global::CommunityPlugin.Properties.Resources.move_right; 
            this.hinzubutton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.hinzubutton.Location = new System.Drawing.Point(98, 117);
            this.hinzubutton.Name = "hinzubutton";
            this.hinzubutton.Size = new System.Drawing.Size(198, 23);
            this.hinzubutton.TabIndex = 3;
            this.hinzubutton.Text = "Unter markierten Knoten hinzufügen";
            this.hinzubutton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.hinzubutton.UseVisualStyleBackColor = true;
            this.hinzubutton.Click += new System.EventHandler(this.hinzubutton_Click);
            // 
            // sprachetreeView
            // 
            this.sprachetreeView.HideSelection = false;
            this.sprachetreeView.Location = new System.Drawing.Point(312, 39);
            this.sprachetreeView.Name = "sprachetreeView";
            this.sprachetreeView.Size = new System.Drawing.Size(286, 400);
            this.sprachetreeView.TabIndex = 4;
            // 
            // neuesElementopenFileDialog
            // 
            this.neuesElementopenFileDialog.FileName = "openFileDialog1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(309, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Sprache:";
            // 
            // roothinzubutton
            // 
            this.roothinzubutton.Image = global::CommunityPlugin.Properties.Resources.move_right; 
            this.roothinzubutton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.roothinzubutton.Location = new System.Drawing.Point(98, 146);
            this.roothinzubutton.Name = "roothinzubutton";
            this.roothinzubutton.Size = new System.Drawing.Size(198, 23);
            this.roothinzubutton.TabIndex = 6;
            this.roothinzubutton.Text = "Als Root-Knoten hinzufügen";
            this.roothinzubutton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.roothinzubutton.UseVisualStyleBackColor = true;
            this.roothinzubutton.Click += new System.EventHandler(this.roothinzubutton_Click);
            // 
            // iconpictureBox
            // 
            this.iconpictureBox.Image = global::CommunityPlugin.Properties.Resources.leer; 
            this.iconpictureBox.Location = new System.Drawing.Point(167, 52);
            this.iconpictureBox.Name = "iconpictureBox";
            this.iconpictureBox.Size = new System.Drawing.Size(16, 16);
            this.iconpictureBox.TabIndex = 7;
            this.iconpictureBox.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(131, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Icon:";
            // 
            // NeuerElementtyp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 451);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.iconpictureBox);
            this.Controls.Add(this.roothinzubutton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.sprachetreeView);
            this.Controls.Add(this.hinzubutton);
            this.Controls.Add(this.iconbutton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.elementnametextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "NeuerElementtyp";
            this.Text = "Neuen Elementtyp einfügen";
            ((System.ComponentModel.ISupportInitialize)(this.iconpictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GlobalData globale_daten = GlobalData.Instance();

        private Modellbaum _beitragbaum;
        private int _modellID;
        private bool _startmodell;

        private TextBox elementnametextBox;
        private Label label1;
        private Button iconbutton;
        private Button hinzubutton;
        private TreeView sprachetreeView;
        private OpenFileDialog neuesElementopenFileDialog;
        private Label label2;
        private Button roothinzubutton;
        private PictureBox iconpictureBox;
        private Label label3;
    }
}
