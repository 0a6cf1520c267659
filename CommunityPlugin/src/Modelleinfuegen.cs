/*
 * Inserts a model from the modelling tool into a community database as a new discussion thread, or
 * adds a further question to an existing thread. In insert mode the user picks a language context
 * and ticks top-level object occurrences; save_model copies the context's types and rules and then
 * each ticked occurrence tree into the modell, typ, regel and element tables. typ_hinzu and
 * regel_hinzu keep two in-memory tables mapping language IDs to the new database IDs, so each type
 * and rule row is written once and reused by later lookups. The start button then writes the
 * thread, question and post rows in that order, linking each by the ID returned from the previous
 * insert. In question mode only the question and post rows are written, against the model already
 * linked to the given thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Collections;

using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;

namespace CommunityPlugin
{
    /// <summary>
    /// Dialog with two modes chosen by its constructor: the IModel constructor leaves
    /// einfuege_modus at 0 and inserts a whole model, and the thread-ID constructor sets it to 1
    /// and only adds a question.
    /// </summary>
    public class Modelleinfuegen : Form
    {
        /// <summary>
        /// Designer container that owns the tooltip component and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox headgroupBox;
        private System.Windows.Forms.TextBox ueberschrifttextBox;
        private System.Windows.Forms.GroupBox languagegroupBox;
        private System.Windows.Forms.RadioButton freiesModellradioButton;
        private System.Windows.Forms.RadioButton SprachmodellradioButton;
        private System.Windows.Forms.GroupBox ModellauswahlgroupBox;
        private System.Windows.Forms.ComboBox contextcomboBox;
        private System.Windows.Forms.Button startbutton;
        private System.Windows.Forms.Button backbutton;
        private System.Windows.Forms.GroupBox beschreibunggroupBox;
        private System.Windows.Forms.RichTextBox erlaeuterungrichTextBox;
        private System.Windows.Forms.GroupBox commgroupBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox fragetextBox;
        private System.Windows.Forms.Button comm_change_button;
        private System.Windows.Forms.Label communitylabel;
        private System.Windows.Forms.CheckedListBox firstnodecheckedListBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox inforichTextBox;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.GroupBox spracheditgroupBox;
        private System.Windows.Forms.RadioButton spracheditNeinradioButton;
        private System.Windows.Forms.RadioButton spracheditJaradioButton;

        /// <summary>
        /// 0 (the default) means a new discussion with a saved model, and 1 means a question added
        /// to the thread in uebergebene_threadID; checke_vollstaendigkeit and startbutton_Click
        /// both branch on it.
        /// </summary>
        int einfuege_modus;
        /// <summary>
        /// Thread that receives the new question in mode 1; in mode 0 it keeps its default of 0 and
        /// is replaced by the ID of the new thread row.
        /// </summary>
        int uebergebene_threadID;
        /// <summary>
        /// Model and language are set only by the IModel constructor, so in mode 1 they stay null
        /// and no code path that reads them runs.
        /// </summary>
        IModel _model;
        ILanguage _language;
        /// <summary>
        /// Error flag that the save helpers set instead of throwing; startbutton_Click resets it
        /// before a save and aborts after save_model if it is set.
        /// </summary>
        bool fehler;

        /// <summary>
        /// Releases the designer components when disposing, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout; it wires the context combo, start, cancel and community-change
        /// handlers and the Load handler, and preselects the language-bound editor and the "Ja"
        /// option for language editing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Modelleinfuegen));
            this.headgroupBox = new System.Windows.Forms.GroupBox();
            this.ueberschrifttextBox = new System.Windows.Forms.TextBox();
            this.languagegroupBox = new System.Windows.Forms.GroupBox();
            this.freiesModellradioButton = new System.Windows.Forms.RadioButton();
            this.SprachmodellradioButton = new System.Windows.Forms.RadioButton();
            this.ModellauswahlgroupBox = new System.Windows.Forms.GroupBox();
            this.inforichTextBox = new System.Windows.Forms.RichTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.firstnodecheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.contextcomboBox = new System.Windows.Forms.ComboBox();
            this.startbutton = new System.Windows.Forms.Button();
            this.backbutton = new System.Windows.Forms.Button();
            this.beschreibunggroupBox = new System.Windows.Forms.GroupBox();
            this.erlaeuterungrichTextBox = new System.Windows.Forms.RichTextBox();
            this.commgroupBox = new System.Windows.Forms.GroupBox();
            this.comm_change_button = new System.Windows.Forms.Button();
            this.communitylabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.fragetextBox = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.spracheditgroupBox = new System.Windows.Forms.GroupBox();
            this.spracheditNeinradioButton = new System.Windows.Forms.RadioButton();
            this.spracheditJaradioButton = new System.Windows.Forms.RadioButton();
            this.headgroupBox.SuspendLayout();
            this.languagegroupBox.SuspendLayout();
            this.ModellauswahlgroupBox.SuspendLayout();
            this.beschreibunggroupBox.SuspendLayout();
            this.commgroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.spracheditgroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // headgroupBox
            // 
            this.headgroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.headgroupBox.Controls.Add(this.ueberschrifttextBox);
            this.headgroupBox.Location = new System.Drawing.Point(13, 13);
            this.headgroupBox.Name = "headgroupBox";
            this.headgroupBox.Size = new System.Drawing.Size(642, 49);
            this.headgroupBox.TabIndex = 0;
            this.headgroupBox.TabStop = false;
            this.headgroupBox.Text = "Überschrift (Teilmodellbeschreibung)";
            // 
            // ueberschrifttextBox
            // 
            this.ueberschrifttextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ueberschrifttextBox.Location = new System.Drawing.Point(7, 20);
            this.ueberschrifttextBox.Name = "ueberschrifttextBox";
            this.ueberschrifttextBox.Size = new System.Drawing.Size(629, 20);
            this.ueberschrifttextBox.TabIndex = 0;
            // 
            // languagegroupBox
            // 
            this.languagegroupBox.Controls.Add(this.freiesModellradioButton);
            this.languagegroupBox.Controls.Add(this.SprachmodellradioButton);
            this.languagegroupBox.Location = new System.Drawing.Point(13, 69);
            this.languagegroupBox.Name = "languagegroupBox";
            this.languagegroupBox.Size = new System.Drawing.Size(327, 47);
            this.languagegroupBox.TabIndex = 1;
            this.languagegroupBox.TabStop = false;
            this.languagegroupBox.Text = "Sprachauswahl";
            // 
            // freiesModellradioButton
            // 
            this.freiesModellradioButton.AutoSize = true;
            this.freiesModellradioButton.Location = new System.Drawing.Point(183, 19);
            this.freiesModellradioButton.Name = "freiesModellradioButton";
            this.freiesModellradioButton.Size = new System.Drawing.Size(78, 17);
            this.freiesModellradioButton.TabIndex = 2;
            this.freiesModellradioButton.Text = "freier Editor";
            this.freiesModellradioButton.UseVisualStyleBackColor = true;
            // 
            // SprachmodellradioButton
            // 
            this.SprachmodellradioButton.AutoSize = true;
            this.SprachmodellradioButton.Checked = true;
            this.SprachmodellradioButton.Location = new System.Drawing.Point(7, 20);
            this.SprachmodellradioButton.Name = "SprachmodellradioButton";
            this.SprachmodellradioButton.Size = new System.Drawing.Size(170, 17);
            this.SprachmodellradioButton.TabIndex = 1;
            this.SprachmodellradioButton.TabStop = true;
            this.SprachmodellradioButton.Text = "an Sprache gebundener Editor";
            this.SprachmodellradioButton.UseVisualStyleBackColor = true;
            // 
            // ModellauswahlgroupBox
            // 
            this.ModellauswahlgroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ModellauswahlgroupBox.Controls.Add(this.inforichTextBox);
            this.ModellauswahlgroupBox.Controls.Add(this.label2);
            this.ModellauswahlgroupBox.Controls.Add(this.label1);
            this.ModellauswahlgroupBox.Controls.Add(this.firstnodecheckedListBox);
            this.ModellauswahlgroupBox.Controls.Add(this.contextcomboBox);
            this.ModellauswahlgroupBox.Location = new System.Drawing.Point(13, 123);
            this.ModellauswahlgroupBox.Name = "ModellauswahlgroupBox";
            this.ModellauswahlgroupBox.Size = new System.Drawing.Size(641, 230);
            this.ModellauswahlgroupBox.TabIndex = 2;
            this.ModellauswahlgroupBox.TabStop = false;
            this.ModellauswahlgroupBox.Text = "Teilmodell auswählen";
            // 
            // inforichTextBox
            // 
            this.inforichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.inforichTextBox.BackColor = System.Drawing.SystemColors.Info;
            this.inforichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.inforichTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.inforichTextBox.Location = new System.Drawing.Point(401, 19);
            this.inforichTextBox.MinimumSize = new System.Drawing.Size(234, 198);
            this.inforichTextBox.Name = "inforichTextBox";
            this.inforichTextBox.Size = new System.Drawing.Size(234, 198);
            this.inforichTextBox.TabIndex = 6;
            this.inforichTextBox.TabStop = false;
            this.inforichTextBox.Text = global::CommunityPlugin.Properties.Resources.String;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Auswahl begrenzen:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Kontext:";
            // 
            // firstnodecheckedListBox
            // 
            this.firstnodecheckedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.firstnodecheckedListBox.CheckOnClick = true;
            this.firstnodecheckedListBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.firstnodecheckedListBox.FormattingEnabled = true;
            this.firstnodecheckedListBox.Location = new System.Drawing.Point(7, 63);
            this.firstnodecheckedListBox.MultiColumn = true;
            this.firstnodecheckedListBox.Name = "firstnodecheckedListBox";
            this.firstnodecheckedListBox.Size = new System.Drawing.Size(382, 154);
            this.firstnodecheckedListBox.TabIndex = 4;
            // 
            // contextcomboBox
            // 
            this.contextcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.contextcomboBox.FormattingEnabled = true;
            this.contextcomboBox.Location = new System.Drawing.Point(58, 21);
            this.contextcomboBox.Name = "contextcomboBox";
            this.contextcomboBox.Size = new System.Drawing.Size(200, 21);
            this.contextcomboBox.TabIndex = 3;
            this.contextcomboBox.SelectedIndexChanged += new System.EventHandler(this.contextcomboBox_SelectedIndexChanged);
            // 
            // startbutton
            // 
            this.startbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.startbutton.Location = new System.Drawing.Point(414, 562);
            this.startbutton.Name = "startbutton";
            this.startbutton.Size = new System.Drawing.Size(113, 23);
            this.startbutton.TabIndex = 6;
            this.startbutton.Text = "Modell einstellen";
            this.startbutton.UseVisualStyleBackColor = true;
            this.startbutton.Click += new System.EventHandler(this.startbutton_Click);
            // 
            // backbutton
            // 
            this.backbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.backbutton.Location = new System.Drawing.Point(533, 562);
            this.backbutton.Name = "backbutton";
            this.backbutton.Size = new System.Drawing.Size(121, 23);
            this.backbutton.TabIndex = 7;
            this.backbutton.Text = "Abbrechen";
            this.backbutton.UseVisualStyleBackColor = true;
            this.backbutton.Click += new System.EventHandler(this.backbutton_Click);
            // 
            // beschreibunggroupBox
            // 
            this.beschreibunggroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.beschreibunggroupBox.Controls.Add(this.erlaeuterungrichTextBox);
            this.beschreibunggroupBox.Location = new System.Drawing.Point(13, 413);
            this.beschreibunggroupBox.Name = "beschreibunggroupBox";
            this.beschreibunggroupBox.Size = new System.Drawing.Size(641, 124);
            this.beschreibunggroupBox.TabIndex = 4;
            this.beschreibunggroupBox.TabStop = false;
            this.beschreibunggroupBox.Text = "Erläuterungstext";
            // 
            // erlaeuterungrichTextBox
            // 
            this.erlaeuterungrichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.erlaeuterungrichTextBox.Location = new System.Drawing.Point(7, 20);
            this.erlaeuterungrichTextBox.Name = "erlaeuterungrichTextBox";
            this.erlaeuterungrichTextBox.Size = new System.Drawing.Size(628, 98);
            this.erlaeuterungrichTextBox.TabIndex = 0;
            this.erlaeuterungrichTextBox.Text = global::CommunityPlugin.Properties.Resources.String;
            // 
            // commgroupBox
            // 
            this.commgroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.commgroupBox.Controls.Add(this.comm_change_button);
            this.commgroupBox.Controls.Add(this.communitylabel);
            this.commgroupBox.Location = new System.Drawing.Point(13, 543);
            this.commgroupBox.Name = "commgroupBox";
            this.commgroupBox.Size = new System.Drawing.Size(395, 42);
            this.commgroupBox.TabIndex = 100;
            this.commgroupBox.TabStop = false;
            this.commgroupBox.Text = "Community";
            this.toolTip.SetToolTip(this.commgroupBox, "In diese Community wird das Modell eingefügt.");
            // 
            // comm_change_button
            // 
            this.comm_change_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comm_change_button.Location = new System.Drawing.Point(314, 13);
            this.comm_change_button.Name = "comm_change_button";
            this.comm_change_button.Size = new System.Drawing.Size(75, 23);
            this.comm_change_button.TabIndex = 1;
            this.comm_change_button.TabStop = false;
            this.comm_change_button.Text = "Wechseln";
            this.comm_change_button.UseVisualStyleBackColor = true;
            this.comm_change_button.Click += new System.EventHandler(this.comm_change_button_Click);
            // 
            // communitylabel
            // 
            this.communitylabel.AutoSize = true;
            this.communitylabel.Location = new System.Drawing.Point(7, 19);
            this.communitylabel.Name = "communitylabel";
            this.communitylabel.Size = new System.Drawing.Size(58, 13);
            this.communitylabel.TabIndex = 0;
            this.communitylabel.Text = "Community";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.fragetextBox);
            this.groupBox1.Location = new System.Drawing.Point(13, 359);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(641, 48);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Frage (Es können später weitere Fragen angelegt werden)";
            // 
            // fragetextBox
            // 
            this.fragetextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fragetextBox.Location = new System.Drawing.Point(7, 20);
            this.fragetextBox.Name = "fragetextBox";
            this.fragetextBox.Size = new System.Drawing.Size(628, 20);
            this.fragetextBox.TabIndex = 5;
            // 
            // spracheditgroupBox
            // 
            this.spracheditgroupBox.Controls.Add(this.spracheditNeinradioButton);
            this.spracheditgroupBox.Controls.Add(this.spracheditJaradioButton);
            this.spracheditgroupBox.Location = new System.Drawing.Point(346, 69);
            this.spracheditgroupBox.Name = "spracheditgroupBox";
            this.spracheditgroupBox.Size = new System.Drawing.Size(308, 48);
            this.spracheditgroupBox.TabIndex = 112;
            this.spracheditgroupBox.TabStop = false;
            this.spracheditgroupBox.Text = "Dürfen die Nutzer die Sprache erweitern?";
            // 
            // spracheditNeinradioButton
            // 
            this.spracheditNeinradioButton.AutoSize = true;
            this.spracheditNeinradioButton.Location = new System.Drawing.Point(49, 19);
            this.spracheditNeinradioButton.Name = "spracheditNeinradioButton";
            this.spracheditNeinradioButton.Size = new System.Drawing.Size(47, 17);
            this.spracheditNeinradioButton.TabIndex = 1;
            this.spracheditNeinradioButton.Text = "Nein";
            this.spracheditNeinradioButton.UseVisualStyleBackColor = true;
            // 
            // spracheditJaradioButton
            // 
            this.spracheditJaradioButton.AutoSize = true;
            this.spracheditJaradioButton.Checked = true;
            this.spracheditJaradioButton.Location = new System.Drawing.Point(7, 19);
            this.spracheditJaradioButton.Name = "spracheditJaradioButton";
            this.spracheditJaradioButton.Size = new System.Drawing.Size(36, 17);
            this.spracheditJaradioButton.TabIndex = 0;
            this.spracheditJaradioButton.TabStop = true;
            this.spracheditJaradioButton.Text = "Ja";
            this.spracheditJaradioButton.UseVisualStyleBackColor = true;
            // 
            // Modelleinfuegen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(667, 597);
            this.Controls.Add(this.spracheditgroupBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.commgroupBox);
            this.Controls.Add(this.beschreibunggroupBox);
            this.Controls.Add(this.backbutton);
            this.Controls.Add(this.startbutton);
            this.Controls.Add(this.ModellauswahlgroupBox);
            this.Controls.Add(this.languagegroupBox);
            this.Controls.Add(this.headgroupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(675, 624);
            this.Name = "Modelleinfuegen";
            this.Text = "Modell einfügen";
            this.Load += new System.EventHandler(this.Modelleinfuegen_Load);
            this.headgroupBox.ResumeLayout(false);
            this.headgroupBox.PerformLayout();
            this.languagegroupBox.ResumeLayout(false);
            this.languagegroupBox.PerformLayout();
            this.ModellauswahlgroupBox.ResumeLayout(false);
            this.ModellauswahlgroupBox.PerformLayout();
            this.beschreibunggroupBox.ResumeLayout(false);
            this.commgroupBox.ResumeLayout(false);
            this.commgroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.spracheditgroupBox.ResumeLayout(false);
            this.spracheditgroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Helper whose addslashes escapes every free-text value before it is concatenated into an
        /// SQL literal.
        /// </summary>
        Functions functions = new Functions();

        /// <summary>
        /// Object-definition IDs of the ticked top-level occurrences, deduplicated, written to the
        /// teilmodellids table after the model is saved.
        /// </summary>
        List<int> teilmodellids = new List<int>();

        /// <summary>
        /// Cache of saved types with columns db_typ_id, typ_id and typ_name; save_model(),
        /// typ_hinzu, regel_hinzu and the recursive save_model look up database type IDs here by
        /// language ID and then by name.
        /// </summary>
        DataTable typdaten = new DataTable();
        /// <summary>
        /// Cache of saved rules, one row per language rule and edge type (kanten_id 0 for the
        /// edge-less variant), mapping them to regel table IDs together with the database parent
        /// and child type IDs.
        /// </summary>
        DataTable regeldaten = new DataTable();

        /// <summary>
        /// Shared global data that supplies the current community name, user and ODBC connection
        /// string.
        /// </summary>
        GlobalData globale_daten = GlobalData.Instance();

        bool _sprache_editierbar = true;


        /// <summary>
        /// Prepares insert mode: fills the context list from the model's language, and object
        /// occurrences are only listed once a context is picked.
        /// </summary>
        public Modelleinfuegen(IModel model)
        {

            _model = model;
            _language = _model.Language;

            // Anzuzeigende Formularelemente werden oben initialisiert
            InitializeComponent();

            // Community laden
            communitylabel.Text = globale_daten.get_Community();

            // Die zur Sprache gehörenden Kontexte werden ausgelesen
            foreach (IContext context_ in _language.Contexts)
                contextcomboBox.Items.Add(context_);

            // den Ausgabetext ins Info-Feld eintragen
            inforichTextBox.Text = "HINWEIS\n\nWählen Sie zuerst einen Kontext aus.\nAus diesem Kontext werden nun alle Elemente der ersten Ebene angeziegt\nJedes ausgewählte Element wird mit seinen Kindern als Teilmodell zur Verfügung gestellt.\n\nBitte beachten Sie, das je nach Art der Anbindung an die Community es bei sehr großen Modellen zu langen Ladezeiten, sowohl beim Einfügen, als auch innerhalb der Community kommen kann.";
        }


        /// <summary>
        /// Prepares question mode for an existing thread: controls that define the model are
        /// disabled, and the heading and editor choice are shown read-only from the thread row.
        /// </summary>
        public Modelleinfuegen(int threadID)
        {

            // Anzuzeigende Formularelemente werden oben initialisiert
            InitializeComponent();

            einfuege_modus = 1;
            uebergebene_threadID = threadID;

            startbutton.Text = "Frage hinzufügen";
            backbutton.Text = "Abbrechen";
            this.Text = "Frage hinzufügen";

            // The community box is hidden because the question goes into the thread's existing
            // community.
            commgroupBox.Visible = false;
            ueberschrifttextBox.Enabled = false;
            freiesModellradioButton.Enabled = false;
            SprachmodellradioButton.Enabled = false;
            ModellauswahlgroupBox.Enabled = false;

            lade_threadDaten(threadID);

        }

        /// <summary>
        /// Reads the thread's headline and editor and mirrors the editor choice in the radio
        /// buttons; it assumes the query returns at least one row.
        /// </summary>
        private void lade_threadDaten(int threadID)
        {
            DBfunctions database = new DBfunctions();
            database.DBconnect();
            DataTable threaddaten = database.DBlesen("SELECT headline, editor FROM thread WHERE ID='" + threadID + "'");
            ueberschrifttextBox.Text = Convert.ToString(threaddaten.Rows[0]["headline"]);
            // The stored value "sprache" selects the language-bound editor, and any other value
            // selects the free editor.
            if (Convert.ToString(threaddaten.Rows[0]["editor"]) == "sprache")
            {
                SprachmodellradioButton.Checked = true;
                freiesModellradioButton.Checked = false;
            }
            else
            {
                SprachmodellradioButton.Checked = false;
                freiesModellradioButton.Checked = true;
            }
            database.DBclose();
        }


        /// <summary>
        /// Returns the literal string "true" when the input is complete, otherwise the first
        /// message to show. Checks run in order heading, question, then (only in mode 0) at least
        /// one ticked occurrence.
        /// </summary>
        private string checke_vollstaendigkeit()
        {
            string rueckgabewert;

            if (ueberschrifttextBox.Text == "") rueckgabewert = "Bitte geben Sie eine Überschrift ein.";
            else if (fragetextBox.Text == "") rueckgabewert = "Bitte geben Sie eine Frage ein.";
            else if (einfuege_modus == 0 && firstnodecheckedListBox.CheckedItems.Count < 1) rueckgabewert = "Bitte Teilmodell auswählen.";
            else rueckgabewert = "true";

            return rueckgabewert;
        }

        /// <summary>
        /// Writes a new model and returns its database ID. Order matters: all child types of the
        /// selected context are saved first, then all rules, so that rule and element rows can
        /// resolve their type IDs from the caches before each ticked occurrence tree is saved
        /// recursively.
        /// </summary>
        private int save_model()
        {
            // Rows and columns are cleared before the columns are added again, since adding a
            // column name that already exists to a DataTable throws; this lets the method run
            // again after a failed attempt.
            typdaten.Clear();
            regeldaten.Clear();

            typdaten.Columns.Clear();
            regeldaten.Columns.Clear();

            DBfunctions database = new DBfunctions();
            database.DBconnect();

            // A failed insert only sets fehler so the caller can report it after the whole save
            // has run.
            if (!database.DBschreiben("INSERT INTO modell (name) VALUES ('Startmodell')")) fehler = true;

            // LAST_INSERT_ID is taken on the same connection as the insert, which is how the new
            // modell row's ID is obtained.
            DataTable modell = database.DBlesen("SELECT LAST_INSERT_ID()");

            Int32 modellID = 0;
            try
            {
                modellID = Convert.ToInt32(modell.Rows[0][0]);
            }
            catch
            {
                fehler = true;
            }

            typdaten.Columns.Add("db_typ_id", typeof(Int32));
            typdaten.Columns.Add("typ_id", typeof(Int32));
            typdaten.Columns.Add("typ_name", typeof(string));

            regeldaten.Columns.Add("db_regel_id", typeof(Int32));
            regeldaten.Columns.Add("regel_id", typeof(Int32));
            regeldaten.Columns.Add("kanten_id", typeof(Int32));
            regeldaten.Columns.Add("parent_id", typeof(Int32));
            regeldaten.Columns.Add("child_id", typeof(Int32));

            // First pass registers every child type of the context's rules, so regel_hinzu in the
            // second pass finds most parent and child types already cached.
            foreach (IContextRule regel in ((IContext)contextcomboBox.SelectedItem).ContextRules)
            {
                if (regel.ChildObjectTypeDefinition != null) typ_hinzu(regel.ChildObjectTypeDefinition, database, modellID);
            }
            foreach (IContextRule regel in ((IContext)contextcomboBox.SelectedItem).ContextRules)
            {
                regel_hinzu(regel, database, modellID);
            }

            CheckedListBox.CheckedItemCollection clbcic = firstnodecheckedListBox.CheckedItems;
            // Enumerator over the context's occurrences, used to turn each ticked display string
            // back into its occurrence object.
            IEnumerator<IObjectOccurrence> oo_liste = _model.GetContextualObjectOccurrences((IContext)contextcomboBox.SelectedItem).GetEnumerator();

            for (int i = 0; i < clbcic.Count;i++)
            {
                // The enumerator is rewound and advanced until an occurrence's string form equals
                // the ticked entry, so where two occurrences render the same text the first match
                // is saved.
                oo_liste.Reset();
                while(Convert.ToString(oo_liste.Current) != Convert.ToString(clbcic[i].ToString()))
                {
                    oo_liste.MoveNext();
                }
                // Ticked roots are saved with parent ID 0 and their checked-list index as rank, so
                // the first ticked root gets rank 0.
                save_model(oo_liste.Current, 0, modellID, database, i);
                Int32 teilmodell_ID = ((IInducible)oo_liste.Current.ObjectDefinition).ID;
                if (!teilmodellids.Contains(teilmodell_ID)) teilmodellids.Add(teilmodell_ID);
            }

            return modellID;
       }

        /// <summary>
        /// Saves one occurrence as an element row under vaterID and then recurses into its
        /// children, each child getting the new element ID as parent and ranks numbered from 1 in
        /// iteration order.
        /// </summary>
        private void save_model(IObjectOccurrence oo, int vaterID, int modellID, DBfunctions database, int rang)
        {
            int typID = 0;
            try
            {
                // The type ID is resolved in three steps, each catching the exception of an empty
                // Select: by language type ID, then by escaped type name, then by registering the
                // type via typ_hinzu and looking it up by ID again.
                typID = (int)typdaten.Select("typ_id='" + ((IInducible)oo.ObjectDefinition.ObjectTypeDefinition).ID + "'")[0]["db_typ_id"];
            }
            catch
            {
                try
                {
                    typID = (int)typdaten.Select("typ_name='" + filterwert(oo.ObjectDefinition.ObjectTypeDefinition.Name) + "'")[0]["db_typ_id"];

                }
                catch
                {
                    typ_hinzu(oo.ObjectDefinition.ObjectTypeDefinition, database, modellID);
                    try
                    {
                        typID = (int)typdaten.Select("typ_id='" + ((IInducible)oo.ObjectDefinition.ObjectTypeDefinition).ID + "'")[0]["db_typ_id"];
                    }
                    catch
                    {
                        typID = 123456789;
                        MessageBox.Show("Achtung!\n\nSchwerer Fehler.\nMöglicherweise ist das eingefügte Modell nicht darstellbar.", "Unbekannter Fehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }

            int edgeID = 0;

            // Among the occurrence's edges, the last one whose edge type is assigned to the
            // occurrence decides edgeID; with no such edge it stays 0 and the edge-less rule row
            // is matched.
            foreach (IEdge edge in oo.Edges)
            {
                if (oo.EdgeTypeAssigned(edge.EdgeType))
                {
                    edgeID = ((IInducible)edge.EdgeType).ID;
                }
            }

            Int32 regelID = 0;
            try
            {
                // The rule row must match both the language rule and the edge type; if none is
                // cached, the rule is registered and the first cached row for that rule is taken
                // regardless of edge type.
                regelID = (int)regeldaten.Select("regel_id='" + ((IInducible)oo.ContextRule).ID + "' AND kanten_id='" + edgeID + "'")[0]["db_regel_id"];
            }
            catch
            {
                regel_hinzu(oo.ContextRule, database, modellID);
                try
                {
                    regelID = (int)regeldaten.Select("regel_id='" + ((IInducible)oo.ContextRule).ID + "'")[0]["db_regel_id"];
                }
                catch
                {
                    regelID = 123456789;
                    MessageBox.Show("Achtung!\n\nSchwerer Fehler.\nMöglicherweise ist das eingefügte Modell nicht darstellbar.", "Unbekannter Fehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            // The element's name is the occurrence's string form, the same text shown in the
            // checked list.
            if (!database.DBschreiben("INSERT INTO element (name, ueberelement, typID, modellID, regelID, rang) VALUES ('" + functions.addslashes(oo.ToString()) + "','" + vaterID + "','" + typID + "','" + modellID + "','" + regelID + "','" + rang + "')")) fehler = true;

            // The new element's ID is read right away because its children need it as their parent
            // ID.
            DataTable nummer = database.DBlesen("SELECT LAST_INSERT_ID()");

            Int32 elementID = 0;
            try
            {
                elementID = Convert.ToInt32(nummer.Rows[0][0]);
            }
            catch
            {
                fehler = true;
            }

            int i = 1;
            foreach (IObjectOccurrence child in oo.ChildOccurrences)
            {
                save_model(child, elementID, modellID, database, i);
                i++;
            }
        }

        /// <summary>
        /// Doubles single quotes so a name can sit inside a quoted literal of a DataTable.Select
        /// filter expression; null stays null.
        /// </summary>
        private static string filterwert(string wert)
        {
            return wert == null ? null : wert.Replace("'", "''");
        }

        /// <summary>
        /// Registers a type once: if neither its language ID nor its name is cached, it inserts a
        /// typ row for the model and caches the new database ID. A type whose name is already
        /// cached is not inserted, so differently identified types with equal names share one row.
        /// </summary>
        private void typ_hinzu(IObjectTypeDefinition typ, DBfunctions database, int modellID)
        {
            if (typdaten.Select("typ_id='" + ((IInducible)typ).ID + "'").Length < 1)
            {
                if (typdaten.Select("typ_name='" + filterwert(((IObjectTypeDefinition)typ).Name) + "'").Length < 1)
                {
                    try
                    {
                        // Types with an image are inserted on a separate ODBC connection with a
                        // parameterised command, so the binary image is bound as an Image
                        // parameter rather than written into the SQL text.
                        if (typ.Image != null)
                        {
                            using (OdbcConnection connection = new OdbcConnection())
                            {
                                connection.ConnectionString = globale_daten.GetConnectionString();

                                connection.Open();

                                OdbcTransaction transaction = connection.BeginTransaction();

                                OdbcCommand selectCommand = new OdbcCommand("insert into typ \n" +
                                "(name, modellID, bild) \n" +
                                "VALUES(?, ?, ?)", connection, transaction);

                                selectCommand.Parameters.AddWithValue("name", ((INameable)typ).Name);
                                selectCommand.Parameters.AddWithValue("modellID", modellID);

                                OdbcParameter oparam = new OdbcParameter();
                                oparam.OdbcType = OdbcType.Image;
                                oparam.Value = typ.Image;
                                selectCommand.Parameters.Add(oparam);

                                selectCommand.ExecuteNonQuery();
                                transaction.Commit();
                                connection.Close();
                            }
                        }
                        else
                        {
                            // Types without an image are written through the shared connection
                            // with a NULL image.
                            database.DBschreiben("INSERT INTO typ (name, modellID, bild) VALUES ('" + functions.addslashes(((IObjectTypeDefinition)typ).Name) + "','" + modellID + "',NULL)");
                        }
                    }
                    catch
                    {
                        fehler = true;
                    }

                    // The highest typ ID is read instead of LAST_INSERT_ID because the insert may
                    // have run on a separate connection, and LAST_INSERT_ID only reports inserts
                    // made on its own connection.
                    DataTable neuertyp = database.DBlesen("SELECT ID FROM typ ORDER BY ID DESC LIMIT 1");

                    Int32 dbtypID = 0;
                    try
                    {
                        dbtypID = Convert.ToInt32(neuertyp.Rows[0][0]);
                    }
                    catch
                    {
                        fehler = true;
                    }

                    // The cache row is added even when the insert or the ID read failed, in which
                    // case db_typ_id is 0 and fehler has been set.
                    DataRow newtyp = typdaten.NewRow();
                    newtyp["db_typ_id"] = dbtypID;
                    newtyp["typ_id"] = ((IInducible)typ).ID;
                    newtyp["typ_name"] = ((IObjectTypeDefinition)typ).Name.ToString();
                    typdaten.Rows.Add(newtyp);
                }
            }
        }

        /// <summary>
        /// Registers a language rule once, only if it has a child type. One regel row is written
        /// for the edge-less case and one per edge type, each with the database parent and child
        /// type IDs; rows already written for the same parent, child and edge combination by
        /// another rule are reused.
        /// </summary>
        private void regel_hinzu(IContextRule regel, DBfunctions database, int modellID)
        {
            if (regeldaten.Select("regel_id='" + ((IInducible)regel).ID + "'").Length < 1)
            {
                // A rule without a child type is skipped, so no regel row and no cache row exist
                // for it.
                if (regel.ChildObjectTypeDefinition != null)
                {
                    int parentID = 0;
                    // A rule without a parent type keeps parentID 0, which is the parent used for
                    // top-level elements.
                    if (regel.ParentObjectTypeDefinition != null)
                    {
                        try
                        {
                            parentID = (int)typdaten.Select("typ_ID='" + ((IInducible)regel.ParentObjectTypeDefinition).ID + "'")[0]["db_typ_id"];
                        }
                        catch
                        {
                            try
                            {
                                parentID = (int)typdaten.Select("typ_name='" + filterwert(((IObjectTypeDefinition)regel.ParentObjectTypeDefinition).Name) + "'")[0]["db_typ_id"];
                            }
                            catch
                            {
                                typ_hinzu(regel.ParentObjectTypeDefinition, database, modellID);
                                parentID = (int)typdaten.Select("typ_ID='" + ((IInducible)regel.ParentObjectTypeDefinition).ID + "'")[0]["db_typ_id"];
                            }
                        }
                    }

                    int childID = 0;
                    try
                    {
                        childID = (int)typdaten.Select("typ_ID='" + ((IInducible)regel.ChildObjectTypeDefinition).ID + "'")[0]["db_typ_id"];
                    }
                    catch
                    {
                        try
                        {
                            childID = (int)typdaten.Select("typ_name='" + filterwert(((IObjectTypeDefinition)regel.ChildObjectTypeDefinition).Name) + "'")[0]["db_typ_id"];
                        }
                        catch
                        {
                            typ_hinzu(regel.ChildObjectTypeDefinition, database, modellID);
                            childID = (int)typdaten.Select("typ_ID='" + ((IInducible)regel.ChildObjectTypeDefinition).ID + "'")[0]["db_typ_id"];
                        }
                    }

                    // Looks for an edge-less row with the same database parent and child from an
                    // earlier rule; if found, its regel ID is reused instead of inserting a
                    // duplicate.
                    DataRow[] kantenlos = regeldaten.Select("parent_id='" + parentID + "' AND child_id=" + childID + " AND kanten_id='0'");
                    if (kantenlos.Length == 0)
                    {
                        // The edge-less variant is stored with the name 'keine Kante' and no edge
                        // image.
                        if (!database.DBschreiben("INSERT INTO regel (parentID, childID, name, kantenbild) VALUES ('" + parentID + "','" + childID + "','keine Kante',NULL)")) fehler = true;

                        DataTable neueregelID = database.DBlesen("SELECT LAST_INSERT_ID()");


                        Int32 dbregelID = 0;
                        try
                        {
                            dbregelID = Convert.ToInt32(neueregelID.Rows[0][0]);
                        }
                        catch
                        {
                            fehler = true;
                        }

                        DataRow newregel = regeldaten.NewRow();
                        newregel["db_regel_id"] = dbregelID;
                        newregel["regel_id"] = ((IInducible)regel).ID;
                        newregel["kanten_id"] = 0;
                        newregel["parent_id"] = parentID;
                        newregel["child_id"] = childID;
                        regeldaten.Rows.Add(newregel);
                    }
                    else
                    {
                        // The rule is still cached under its own language ID, pointing at the
                        // shared database row, so later lookups by regel_id succeed.
                        DataRow newregel = regeldaten.NewRow();
                        newregel["db_regel_id"] = (int)kantenlos[0]["db_regel_id"];
                        newregel["regel_id"] = ((IInducible)regel).ID;
                        newregel["kanten_id"] = 0;
                        newregel["parent_id"] = parentID;
                        newregel["child_id"] = childID;
                        regeldaten.Rows.Add(newregel);
                    }

                    // Each edge type of the rule gets its own row keyed by parent, child and edge
                    // ID, so one language rule maps to one plus the number of its edge types cache
                    // rows.
                    foreach (IEdgeType kante in regel.EdgeTypes)
                    {
                        // Edge rows are written on a separate parameterised connection so the edge
                        // image can be bound; a null edge name is stored as an empty string.
                        DataRow[] kantenfrei = regeldaten.Select("parent_id='" + parentID + "' AND child_id=" + childID + " AND kanten_id='" + ((IInducible)kante).ID + "'");
                        if (kantenfrei.Length == 0)
                        {
                            try
                            {
                                using (OdbcConnection connection = new OdbcConnection())
                                {
                                    connection.ConnectionString = globale_daten.GetConnectionString();

                                    connection.Open();

                                    OdbcTransaction transaction = connection.BeginTransaction();

                                    OdbcCommand selectCommand = new OdbcCommand("INSERT INTO regel \n" +
                                    "(parentID, childID, name, kantenbild) \n" +
                                    "VALUES(?, ?, ?, ?)", connection, transaction);

                                    selectCommand.Parameters.AddWithValue("parentID", parentID);
                                    selectCommand.Parameters.AddWithValue("childID", childID);
                                    selectCommand.Parameters.AddWithValue("name", kante.Name ?? "");

                                    OdbcParameter oparam = new OdbcParameter();
                                    oparam.OdbcType = OdbcType.Image;
                                    oparam.Value = kante.Image;
                                    selectCommand.Parameters.Add(oparam);

                                    selectCommand.ExecuteNonQuery();
                                    transaction.Commit();
                                    connection.Close();
                                }
                            }
                            catch
                            {
                                fehler = true;
                            }
                           

                            // As in typ_hinzu, the highest regel ID is read because this insert
                            // ran on its own connection.
                            DataTable neueregelID = database.DBlesen("SELECT ID FROM regel ORDER BY ID DESC LIMIT 1");

                            Int32 dbregelID = 0;
                            try
                            {
                                dbregelID = Convert.ToInt32(neueregelID.Rows[0][0]);
                            }
                            catch
                            {
                                fehler = true;
                            }

                            DataRow newregel = regeldaten.NewRow();
                            newregel["db_regel_id"] = dbregelID;
                            newregel["regel_id"] = ((IInducible)regel).ID;
                            newregel["kanten_id"] = ((IInducible)kante).ID;
                            newregel["parent_id"] = parentID;
                            newregel["child_id"] = childID;
                            regeldaten.Rows.Add(newregel);
                        }
                        else
                        {
                            DataRow newregel = regeldaten.NewRow();
                            newregel["db_regel_id"] = (int)kantenfrei[0]["db_regel_id"];
                            newregel["regel_id"] = ((IInducible)regel).ID;
                            newregel["kanten_id"] = ((IInducible)kante).ID;
                            newregel["parent_id"] = parentID;
                            newregel["child_id"] = childID;
                            regeldaten.Rows.Add(newregel);
                        }

                    }
                }
            }
        }



        /// <summary>
        /// Saves on the start button: after the completeness check, mode 0 saves the model, its
        /// sub-model IDs and a new thread, mode 1 looks up the thread's model, and both then add
        /// the question and a post linking it to the thread. Each failing step shows an error,
        /// restores the cursor and returns, leaving rows written earlier in place.
        /// </summary>
        private void startbutton_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            fehler = false;

            // Compares against the literal "true" returned by checke_vollstaendigkeit; any other
            // string is the message shown in the else branch.
            if (checke_vollstaendigkeit() == "true")
            {
                DBfunctions database = new DBfunctions();
                database.DBconnect();

                int threadID = uebergebene_threadID;
                Int32 modellID = 0;

                if (einfuege_modus == 0)
                {
                    modellID = save_model();

                    // fehler collects every failure inside save_model, so one message covers type,
                    // rule and element errors.
                    if (fehler)
                    {
                        MessageBox.Show("Es ist ein Fehler beim Speichern des Modells aufgetreten.\nBitte versuchen Sie es erneut.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }

                    foreach (int teilmodellid in teilmodellids)
                    {
                        if (!database.DBschreiben("INSERT INTO teilmodellids (teilmodellid, modellID) VALUES ('" + teilmodellid + "','" + modellID + "')"))
                        {
                            MessageBox.Show("Es ist ein Fehler beim Speichern des Modells aufgetreten.\nBitte versuchen Sie es erneut.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.Cursor = Cursors.Default;
                            return;
                        }
                    }

                    // The editor is stored as "sprache" for the language-bound editor and "frei"
                    // otherwise, the values lade_threadDaten reads back.
                    string sprachedit = "frei";
                    if (SprachmodellradioButton.Checked == true) sprachedit = "sprache";

                    string edit_erlaubt = "true";
                    if (spracheditNeinradioButton.Checked == true) edit_erlaubt = "false";

                    // The headline gets the context appended, so heading "Prozess" with context
                    // "Ablauf" is stored as "Prozess (Kontext: Ablauf)".
                    if (!database.DBschreiben("INSERT INTO thread (moderator, headline, modell, editor, sprachedit) VALUES ('" + functions.addslashes(Convert.ToString(globale_daten.get_User())) + "', '" + functions.addslashes(ueberschrifttextBox.Text) + " (Kontext: " + functions.addslashes(contextcomboBox.SelectedItem.ToString()) + ")', '" + functions.addslashes(_model.Name) + "', '" + sprachedit + "', '" + edit_erlaubt + "')"))
                    {
                        // If the insert with the sprachedit column fails, the same thread row is
                        // tried once more without that column before giving up.
                        if (!database.DBschreiben("INSERT INTO thread (moderator, headline, modell, editor) VALUES ('" + functions.addslashes(Convert.ToString(globale_daten.get_User())) + "', '" + functions.addslashes(ueberschrifttextBox.Text) + " (Kontext: " + functions.addslashes(contextcomboBox.SelectedItem.ToString()) + ")', '" + functions.addslashes(_model.Name) + "', '" + sprachedit + "')"))
                        {
                            MessageBox.Show("Es ist ein Fehler beim Speichern des Modells aufgetreten.\nBitte versuchen Sie es erneut.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.Cursor = Cursors.Default;
                            return;
                        }
                    }

                    // The new thread's ID replaces the initial value of 0 and is used for the post
                    // row below.
                    DataTable lastthreadID = database.DBlesen("SELECT LAST_INSERT_ID()");
                    try
                    {
                        threadID = Convert.ToInt32(lastthreadID.Rows[0][0]);
                    }
                    catch
                    {
                        MessageBox.Show("Es ist ein Fehler beim Speichern des Modells aufgetreten.\nBitte versuchen Sie es erneut.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                else
                {
                    // In mode 1 the model is found through the thread's existing question post:
                    // beitrag.verweisID points at the frage row holding the modellID.
                    modellID = Convert.ToInt32(database.DBlesen("SELECT frage.modellID FROM frage, beitrag WHERE beitrag.threadID='" + threadID + "' AND beitrag.typ='frage' AND beitrag.verweisID=frage.ID").Rows[0][0]);
                }

                // The question row carries the explanation text and the model ID, which lets mode
                // 1 find the model again later.
                if (!database.DBschreiben("INSERT INTO frage (text, erlaeuterung, modellID) VALUES ('" + functions.addslashes(fragetextBox.Text) + "', '" + functions.addslashes(erlaeuterungrichTextBox.Text) + "', '" + modellID + "')"))
                {
                    MessageBox.Show("Es ist ein Fehler beim Speichern des Modells aufgetreten.\nBitte versuchen Sie es erneut.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Cursor = Cursors.Default;
                    return;
                }

                // The question's ID is read so the post row can point at it through verweisID.
                DataTable lastfrage = database.DBlesen("SELECT LAST_INSERT_ID()");

                Int32 fragenID = 0;
                try
                {
                    fragenID = Convert.ToInt32(lastfrage.Rows[0][0]);
                }
                catch
                {
                    fehler = true;
                }

                // Timestamp built from the current local time as year-month-day
                // hour:minute:second, with single-digit parts written without a leading zero.
                string aktuelleszeit = DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second;
                // Post of type 'frage' linking author, thread and question; this link is what the
                // mode 1 lookup follows.
                if (!database.DBschreiben("INSERT INTO beitrag (beitragID, autor, threadID, typ, verweisID, datumzeit) VALUES ('0', '" + functions.addslashes(Convert.ToString(globale_daten.get_User())) + "', '" + threadID + "', 'frage', '" + fragenID + "', '" + aktuelleszeit + "')"))
                {
                    MessageBox.Show("Es ist ein Fehler beim Speichern des Modells aufgetreten.\nBitte versuchen Sie es erneut.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Cursor = Cursors.Default;
                    return;
                }

                database.DBclose();

                // The form closes before the confirmation message, whose text depends on the mode.
                Close();

                if (einfuege_modus == 0) MessageBox.Show("Die Diskussion ist nun in der Community verfügbar.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else MessageBox.Show("Die neue Frage ist nun in der Community verfügbar.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Runs the check a second time to get the message for the first missing input.
                MessageBox.Show(checke_vollstaendigkeit(), "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Closes the dialog without writing anything.
        /// </summary>
        private void backbutton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the database server settings modally and then shows the community that the global
        /// data holds afterwards.
        /// </summary>
        private void comm_change_button_Click(object sender, EventArgs e)
        {
            Fenster.DB_Server einstellungen = new Fenster.DB_Server();
            einstellungen.ShowDialog();
            communitylabel.Text = globale_daten.get_Community();
        }

        /// <summary>
        /// Refills the checked list with the string form of each occurrence in the chosen context,
        /// dropping earlier ticks; save_model later maps these strings back to occurrences.
        /// </summary>
        private void contextcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            firstnodecheckedListBox.Items.Clear();
            foreach (IObjectOccurrence oo in _model.GetContextualObjectOccurrences((IContext)contextcomboBox.SelectedItem))
                firstnodecheckedListBox.Items.Add( oo.ToString());

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Tests the database connection when the form loads; on failure it resets the shared
        /// global data and closes the form, so no save can start without a connection.
        /// </summary>
        private void Modelleinfuegen_Load(object sender, EventArgs e)
        {
            DBfunctions database = new DBfunctions();

            if (!database.teste_verbindung())
            {
                GlobalData globale_daten = GlobalData.Instance();
                globale_daten.destroy();
                Close();
            }
        }
    }
}
