/*
 * Lets a user compose a poll of one or more questions, each with at least two answers and its own
 * vote rules, and then writes the poll to the database as posts in a thread. Questions collect in
 * sammel_array, one string row per question, while FragenlistBox shows each row's question text at
 * the same index; every add, move or delete changes both together. FragehinzuButton_Click packs
 * the answer-group controls through checke_antwort and erzeuge_Sammelarray. The up, down and
 * delete buttons reorder or drop rows. startbutton_Click walks sammel_array to issue the inserts,
 * reading each new key with LAST_INSERT_ID before the next insert.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace CommunityPlugin.Fenster
{
    public class Abstimmungstart : Form
    {
        private System.ComponentModel.IContainer components;
        private ListBox AntwortlistBox;
        private TextBox antworttextBox;
        private TextBox FragetextBox;
        private Label label1;
        private Button startbutton;
        private Button AntworthinzuButton;
        private GroupBox fragengroupBox;
        private Button FragehinzuButton;
        private GroupBox antwortgroupBox;
        private SplitContainer HauptsplitContainer;
        private GroupBox fragenpoolgroupBox;
        private Button fragehochbutton;
        private ListBox FragenlistBox;
        private Button frageloeschenbutton;
        private Button fragerunterbutton;
        private Label label3;
        private RadioButton qualmehrheitradioButton;
        private RadioButton relmehrheitradioButton;
        private RadioButton absmehrheitradioButton;
        private Label label2;
        private NumericUpDown stimmengesamtnumericUpDown;
        private Label label4;
        private Label label6;
        private DateTimePicker datePicker;
        private NumericUpDown stimmepronumericUpDown;
        private Label label5;
        private Button loescheantwortkategorieButton;
        private NumericUpDown qualmehrheitnumericUpDown;
        private Label label7;
        private NumericUpDown stimmeminnumericUpDown;
        private DateTimePicker TimePicker;
        

        //Array: Alle Kategorien, bei denen die Bewertungen abgegeben werden sollen
        // 1. Index: Kategorien
        // 2. Index: Kategoriebezeichung   
        private string[][] sammel_array;
        /// <summary>
        /// Thread ID passed to the constructor; every beitrag row written by startbutton_Click
        /// carries it as threadID.
        /// </summary>
        private int aktueller_thread;
        /// <summary>
        /// Post ID passed to the constructor; it becomes the beitragID of the single poll-wide
        /// beitrag row, whose own new ID is then copied into each question's beitrag row.
        /// </summary>
        private int aktueller_beitrag;

        #region Rest
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose (disposing true), while
            // the base call always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out all controls, wires every button's Click handler, and hooks
        /// ValueChanged of the total-votes box, which keeps the per-answer and minimum boxes
        /// bounded by it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Abstimmungstart));
            this.AntwortlistBox = new System.Windows.Forms.ListBox();
            this.antworttextBox = new System.Windows.Forms.TextBox();
            this.FragetextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.startbutton = new System.Windows.Forms.Button();
            this.AntworthinzuButton = new System.Windows.Forms.Button();
            this.fragengroupBox = new System.Windows.Forms.GroupBox();
            this.FragehinzuButton = new System.Windows.Forms.Button();
            this.antwortgroupBox = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.stimmeminnumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.qualmehrheitnumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.loescheantwortkategorieButton = new System.Windows.Forms.Button();
            this.stimmepronumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.stimmengesamtnumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.qualmehrheitradioButton = new System.Windows.Forms.RadioButton();
            this.relmehrheitradioButton = new System.Windows.Forms.RadioButton();
            this.absmehrheitradioButton = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.datePicker = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.HauptsplitContainer = new System.Windows.Forms.SplitContainer();
            this.fragenpoolgroupBox = new System.Windows.Forms.GroupBox();
            this.frageloeschenbutton = new System.Windows.Forms.Button();
            this.FragenlistBox = new System.Windows.Forms.ListBox();
            this.fragehochbutton = new System.Windows.Forms.Button();
            this.fragerunterbutton = new System.Windows.Forms.Button();
            this.TimePicker = new System.Windows.Forms.DateTimePicker();
            this.fragengroupBox.SuspendLayout();
            this.antwortgroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stimmeminnumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qualmehrheitnumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stimmepronumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stimmengesamtnumericUpDown)).BeginInit();
            this.HauptsplitContainer.Panel1.SuspendLayout();
            this.HauptsplitContainer.Panel2.SuspendLayout();
            this.HauptsplitContainer.SuspendLayout();
            this.fragenpoolgroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // AntwortlistBox
            // 
            this.AntwortlistBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.AntwortlistBox.FormattingEnabled = true;
            this.AntwortlistBox.Location = new System.Drawing.Point(6, 45);
            this.AntwortlistBox.Name = "AntwortlistBox";
            this.AntwortlistBox.Size = new System.Drawing.Size(440, 277);
            this.AntwortlistBox.TabIndex = 18;
            // 
            // antworttextBox
            // 
            this.antworttextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.antworttextBox.Location = new System.Drawing.Point(6, 19);
            this.antworttextBox.Name = "antworttextBox";
            this.antworttextBox.Size = new System.Drawing.Size(391, 20);
            this.antworttextBox.TabIndex = 17;
            this.antworttextBox.Tag = "";
            // 
            // FragetextBox
            // 
            this.FragetextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.FragetextBox.Location = new System.Drawing.Point(49, 21);
            this.FragetextBox.Name = "FragetextBox";
            this.FragetextBox.Size = new System.Drawing.Size(385, 20);
            this.FragetextBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Frage:";
            // 
            // startbutton
            // 
            this.startbutton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.startbutton.AutoSize = true;
            this.startbutton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.startbutton.Location = new System.Drawing.Point(101, 446);
            this.startbutton.Name = "startbutton";
            this.startbutton.Size = new System.Drawing.Size(109, 23);
            this.startbutton.TabIndex = 1;
            this.startbutton.Text = "Abstimmung starten";
            this.startbutton.UseVisualStyleBackColor = true;
            this.startbutton.Click += new System.EventHandler(this.startbutton_Click);
            // 
            // AntworthinzuButton
            // 
            this.AntworthinzuButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AntworthinzuButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AntworthinzuButton.Image = global::CommunityPlugin.Properties.Resources.move_down;
            this.AntworthinzuButton.Location = new System.Drawing.Point(402, 19);
            this.AntworthinzuButton.Margin = new System.Windows.Forms.Padding(2);
            this.AntworthinzuButton.Name = "AntworthinzuButton";
            this.AntworthinzuButton.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.AntworthinzuButton.Size = new System.Drawing.Size(20, 20);
            this.AntworthinzuButton.TabIndex = 23;
            this.AntworthinzuButton.UseVisualStyleBackColor = true;
            this.AntworthinzuButton.Click += new System.EventHandler(this.AntworthinzuButton_Click);
            // 
            // fragengroupBox
            // 
            this.fragengroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fragengroupBox.Controls.Add(this.FragehinzuButton);
            this.fragengroupBox.Controls.Add(this.antwortgroupBox);
            this.fragengroupBox.Controls.Add(this.FragetextBox);
            this.fragengroupBox.Controls.Add(this.label1);
            this.fragengroupBox.Location = new System.Drawing.Point(13, 13);
            this.fragengroupBox.Name = "fragengroupBox";
            this.fragengroupBox.Size = new System.Drawing.Size(466, 454);
            this.fragengroupBox.TabIndex = 1;
            this.fragengroupBox.TabStop = false;
            this.fragengroupBox.Text = "Neue Frage anlegen";
            // 
            // FragehinzuButton
            // 
            this.FragehinzuButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FragehinzuButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.FragehinzuButton.Image = global::CommunityPlugin.Properties.Resources.move_right;
            this.FragehinzuButton.Location = new System.Drawing.Point(439, 21);
            this.FragehinzuButton.Margin = new System.Windows.Forms.Padding(2);
            this.FragehinzuButton.Name = "FragehinzuButton";
            this.FragehinzuButton.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.FragehinzuButton.Size = new System.Drawing.Size(20, 20);
            this.FragehinzuButton.TabIndex = 23;
            this.FragehinzuButton.UseVisualStyleBackColor = true;
            this.FragehinzuButton.Click += new System.EventHandler(this.FragehinzuButton_Click);
            // 
            // antwortgroupBox
            // 
            this.antwortgroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.antwortgroupBox.Controls.Add(this.label7);
            this.antwortgroupBox.Controls.Add(this.stimmeminnumericUpDown);
            this.antwortgroupBox.Controls.Add(this.qualmehrheitnumericUpDown);
            this.antwortgroupBox.Controls.Add(this.loescheantwortkategorieButton);
            this.antwortgroupBox.Controls.Add(this.stimmepronumericUpDown);
            this.antwortgroupBox.Controls.Add(this.label5);
            this.antwortgroupBox.Controls.Add(this.stimmengesamtnumericUpDown);
            this.antwortgroupBox.Controls.Add(this.label4);
            this.antwortgroupBox.Controls.Add(this.label3);
            this.antwortgroupBox.Controls.Add(this.qualmehrheitradioButton);
            this.antwortgroupBox.Controls.Add(this.relmehrheitradioButton);
            this.antwortgroupBox.Controls.Add(this.absmehrheitradioButton);
            this.antwortgroupBox.Controls.Add(this.label2);
            this.antwortgroupBox.Controls.Add(this.AntworthinzuButton);
            this.antwortgroupBox.Controls.Add(this.AntwortlistBox);
            this.antwortgroupBox.Controls.Add(this.antworttextBox);
            this.antwortgroupBox.Location = new System.Drawing.Point(9, 48);
            this.antwortgroupBox.Name = "antwortgroupBox";
            this.antwortgroupBox.Size = new System.Drawing.Size(451, 397);
            this.antwortgroupBox.TabIndex = 2;
            this.antwortgroupBox.TabStop = false;
            this.antwortgroupBox.Text = "Antwort spezifizieren";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(144, 334);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 13);
            this.label7.TabIndex = 45;
            this.label7.Text = "Mindestabgabe:";
            // 
            // stimmeminnumericUpDown
            // 
            this.stimmeminnumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.stimmeminnumericUpDown.Location = new System.Drawing.Point(233, 332);
            this.stimmeminnumericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.stimmeminnumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.stimmeminnumericUpDown.Name = "stimmeminnumericUpDown";
            this.stimmeminnumericUpDown.Size = new System.Drawing.Size(46, 20);
            this.stimmeminnumericUpDown.TabIndex = 44;
            this.stimmeminnumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // qualmehrheitnumericUpDown
            // 
            this.qualmehrheitnumericUpDown.Location = new System.Drawing.Point(385, 371);
            this.qualmehrheitnumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.qualmehrheitnumericUpDown.Name = "qualmehrheitnumericUpDown";
            this.qualmehrheitnumericUpDown.Size = new System.Drawing.Size(43, 20);
            this.qualmehrheitnumericUpDown.TabIndex = 43;
            this.qualmehrheitnumericUpDown.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            // 
            // loescheantwortkategorieButton
            // 
            this.loescheantwortkategorieButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.loescheantwortkategorieButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.loescheantwortkategorieButton.Image = global::CommunityPlugin.Properties.Resources.delete;
            this.loescheantwortkategorieButton.Location = new System.Drawing.Point(426, 19);
            this.loescheantwortkategorieButton.Margin = new System.Windows.Forms.Padding(2);
            this.loescheantwortkategorieButton.Name = "loescheantwortkategorieButton";
            this.loescheantwortkategorieButton.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.loescheantwortkategorieButton.Size = new System.Drawing.Size(20, 20);
            this.loescheantwortkategorieButton.TabIndex = 42;
            this.loescheantwortkategorieButton.UseVisualStyleBackColor = true;
            this.loescheantwortkategorieButton.Click += new System.EventHandler(this.loescheantwortkategorieButton_Click);
            // 
            // stimmepronumericUpDown
            // 
            this.stimmepronumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.stimmepronumericUpDown.Location = new System.Drawing.Point(398, 332);
            this.stimmepronumericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.stimmepronumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.stimmepronumericUpDown.Name = "stimmepronumericUpDown";
            this.stimmepronumericUpDown.Size = new System.Drawing.Size(47, 20);
            this.stimmepronumericUpDown.TabIndex = 41;
            this.stimmepronumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(285, 334);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 13);
            this.label5.TabIndex = 40;
            this.label5.Text = "Stimmen pro Antwort:";
            // 
            // stimmengesamtnumericUpDown
            // 
            this.stimmengesamtnumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.stimmengesamtnumericUpDown.Location = new System.Drawing.Point(92, 332);
            this.stimmengesamtnumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.stimmengesamtnumericUpDown.Name = "stimmengesamtnumericUpDown";
            this.stimmengesamtnumericUpDown.Size = new System.Drawing.Size(46, 20);
            this.stimmengesamtnumericUpDown.TabIndex = 31;
            this.stimmengesamtnumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.stimmengesamtnumericUpDown.ValueChanged += new System.EventHandler(this.stimmengesamtnumericUpDown_ValueChanged);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 334);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 13);
            this.label4.TabIndex = 30;
            this.label4.Text = "Anzahl Stimmen:";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(432, 375);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 13);
            this.label3.TabIndex = 29;
            this.label3.Text = "%";
            // 
            // qualmehrheitradioButton
            // 
            this.qualmehrheitradioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.qualmehrheitradioButton.AutoSize = true;
            this.qualmehrheitradioButton.Location = new System.Drawing.Point(242, 373);
            this.qualmehrheitradioButton.Name = "qualmehrheitradioButton";
            this.qualmehrheitradioButton.Size = new System.Drawing.Size(144, 17);
            this.qualmehrheitradioButton.TabIndex = 27;
            this.qualmehrheitradioButton.Text = "qualifizierten Mehrheit bei";
            this.qualmehrheitradioButton.UseVisualStyleBackColor = true;
            // 
            // relmehrheitradioButton
            // 
            this.relmehrheitradioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.relmehrheitradioButton.AutoSize = true;
            this.relmehrheitradioButton.Location = new System.Drawing.Point(127, 373);
            this.relmehrheitradioButton.Name = "relmehrheitradioButton";
            this.relmehrheitradioButton.Size = new System.Drawing.Size(109, 17);
            this.relmehrheitradioButton.TabIndex = 26;
            this.relmehrheitradioButton.Text = "relativen Mehrheit";
            this.relmehrheitradioButton.UseVisualStyleBackColor = true;
            // 
            // absmehrheitradioButton
            // 
            this.absmehrheitradioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.absmehrheitradioButton.AutoSize = true;
            this.absmehrheitradioButton.Checked = true;
            this.absmehrheitradioButton.Location = new System.Drawing.Point(6, 373);
            this.absmehrheitradioButton.Name = "absmehrheitradioButton";
            this.absmehrheitradioButton.Size = new System.Drawing.Size(115, 17);
            this.absmehrheitradioButton.TabIndex = 25;
            this.absmehrheitradioButton.TabStop = true;
            this.absmehrheitradioButton.Text = "absoluten Mehrheit";
            this.absmehrheitradioButton.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 357);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(147, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "Entscheidung aufgrund der ...";
            // 
            // datePicker
            // 
            this.datePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.datePicker.Location = new System.Drawing.Point(10, 423);
            this.datePicker.MaxDate = new System.DateTime(2050, 12, 31, 0, 0, 0, 0);
            this.datePicker.MinDate = new System.DateTime(2008, 1, 1, 0, 0, 0, 0);
            this.datePicker.Name = "datePicker";
            this.datePicker.Size = new System.Drawing.Size(200, 20);
            this.datePicker.TabIndex = 38;
            this.datePicker.Value = new System.DateTime(2008, 3, 10, 0, 0, 0, 0);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 407);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 13);
            this.label6.TabIndex = 33;
            this.label6.Text = "Enddatum:";
            // 
            // HauptsplitContainer
            // 
            this.HauptsplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HauptsplitContainer.IsSplitterFixed = true;
            this.HauptsplitContainer.Location = new System.Drawing.Point(0, 0);
            this.HauptsplitContainer.Name = "HauptsplitContainer";
            // 
            // HauptsplitContainer.Panel1
            // 
            this.HauptsplitContainer.Panel1.Controls.Add(this.fragengroupBox);
            // 
            // HauptsplitContainer.Panel2
            // 
            this.HauptsplitContainer.Panel2.Controls.Add(this.startbutton);
            this.HauptsplitContainer.Panel2.Controls.Add(this.fragenpoolgroupBox);
            this.HauptsplitContainer.Panel2.Controls.Add(this.label6);
            this.HauptsplitContainer.Panel2.Controls.Add(this.datePicker);
            this.HauptsplitContainer.Panel2.Controls.Add(this.TimePicker);
            this.HauptsplitContainer.Size = new System.Drawing.Size(706, 477);
            this.HauptsplitContainer.SplitterDistance = 482;
            this.HauptsplitContainer.TabIndex = 2;
            // 
            // fragenpoolgroupBox
            // 
            this.fragenpoolgroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fragenpoolgroupBox.Controls.Add(this.frageloeschenbutton);
            this.fragenpoolgroupBox.Controls.Add(this.FragenlistBox);
            this.fragenpoolgroupBox.Controls.Add(this.fragehochbutton);
            this.fragenpoolgroupBox.Controls.Add(this.fragerunterbutton);
            this.fragenpoolgroupBox.Location = new System.Drawing.Point(3, 12);
            this.fragenpoolgroupBox.Name = "fragenpoolgroupBox";
            this.fragenpoolgroupBox.Size = new System.Drawing.Size(205, 392);
            this.fragenpoolgroupBox.TabIndex = 0;
            this.fragenpoolgroupBox.TabStop = false;
            this.fragenpoolgroupBox.Text = "Bisher angelegte Fragen";
            // 
            // frageloeschenbutton
            // 
            this.frageloeschenbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.frageloeschenbutton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.frageloeschenbutton.Image = global::CommunityPlugin.Properties.Resources.delete;
            this.frageloeschenbutton.Location = new System.Drawing.Point(55, 365);
            this.frageloeschenbutton.Margin = new System.Windows.Forms.Padding(2);
            this.frageloeschenbutton.Name = "frageloeschenbutton";
            this.frageloeschenbutton.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.frageloeschenbutton.Size = new System.Drawing.Size(20, 20);
            this.frageloeschenbutton.TabIndex = 25;
            this.frageloeschenbutton.UseVisualStyleBackColor = true;
            this.frageloeschenbutton.Click += new System.EventHandler(this.frageloeschenbutton_Click);
            // 
            // FragenlistBox
            // 
            this.FragenlistBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.FragenlistBox.FormattingEnabled = true;
            this.FragenlistBox.Location = new System.Drawing.Point(6, 19);
            this.FragenlistBox.Name = "FragenlistBox";
            this.FragenlistBox.Size = new System.Drawing.Size(192, 342);
            this.FragenlistBox.TabIndex = 0;
            // 
            // fragehochbutton
            // 
            this.fragehochbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.fragehochbutton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.fragehochbutton.Image = global::CommunityPlugin.Properties.Resources.move_up;
            this.fragehochbutton.Location = new System.Drawing.Point(7, 365);
            this.fragehochbutton.Margin = new System.Windows.Forms.Padding(2);
            this.fragehochbutton.Name = "fragehochbutton";
            this.fragehochbutton.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.fragehochbutton.Size = new System.Drawing.Size(20, 20);
            this.fragehochbutton.TabIndex = 23;
            this.fragehochbutton.UseVisualStyleBackColor = true;
            this.fragehochbutton.Click += new System.EventHandler(this.fragehochbutton_Click);
            // 
            // fragerunterbutton
            // 
            this.fragerunterbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.fragerunterbutton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.fragerunterbutton.Image = global::CommunityPlugin.Properties.Resources.move_down;
            this.fragerunterbutton.Location = new System.Drawing.Point(31, 365);
            this.fragerunterbutton.Margin = new System.Windows.Forms.Padding(2);
            this.fragerunterbutton.Name = "fragerunterbutton";
            this.fragerunterbutton.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.fragerunterbutton.Size = new System.Drawing.Size(20, 20);
            this.fragerunterbutton.TabIndex = 24;
            this.fragerunterbutton.UseVisualStyleBackColor = true;
            this.fragerunterbutton.Click += new System.EventHandler(this.fragerunterbutton_Click);
            // 
            // TimePicker
            // 
            this.TimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.TimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.TimePicker.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.TimePicker.Location = new System.Drawing.Point(10, 449);
            this.TimePicker.Name = "TimePicker";
            this.TimePicker.ShowUpDown = true;
            this.TimePicker.Size = new System.Drawing.Size(72, 20);
            this.TimePicker.TabIndex = 39;
            // 
            // Abstimmungstart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(706, 477);
            this.Controls.Add(this.HauptsplitContainer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(714, 502);
            this.Name = "Abstimmungstart";
            this.Text = "Abstimmung starten";
            this.fragengroupBox.ResumeLayout(false);
            this.fragengroupBox.PerformLayout();
            this.antwortgroupBox.ResumeLayout(false);
            this.antwortgroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stimmeminnumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qualmehrheitnumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stimmepronumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stimmengesamtnumericUpDown)).EndInit();
            this.HauptsplitContainer.Panel1.ResumeLayout(false);
            this.HauptsplitContainer.Panel2.ResumeLayout(false);
            this.HauptsplitContainer.Panel2.PerformLayout();
            this.HauptsplitContainer.ResumeLayout(false);
            this.fragenpoolgroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion




        /// <summary>
        /// Supplies addslashes, applied to the user name and to question and answer texts before
        /// they are placed inside quoted SQL literals in startbutton_Click.
        /// </summary>
        private Functions functions = new Functions();

        /// <summary>
        /// sammel_array starts as an empty jagged array, so erzeuge_Sammelarray can copy
        /// temp.Length rows even for the first question. The end date defaults to one week from
        /// now, MinDate blocks earlier days, and TimePicker starts at the current time of day.
        /// </summary>
        public Abstimmungstart(int threadID, int ueberbeitragID)
        {
            InitializeComponent();
            FragetextBox.Focus();
            this.aktueller_beitrag = ueberbeitragID;
            this.aktueller_thread = threadID;
            this.sammel_array = new string[0][];
            datePicker.Value = DateTime.Now.AddDays(7);
            datePicker.MinDate = DateTime.Now;
            TimePicker.Value = DateTime.Now;
        }

        /// <summary>
        /// Packs the answer settings into a flat array, or shows an error box and returns an empty
        /// array when fewer than two answers are listed; callers treat length 0 as rejection.
        /// Layout: [0] majority threshold, [1] total votes, [2] votes per answer, [3] minimum
        /// votes, [4..] answer texts. Example: answers A, B, C with absolute majority and totals
        /// 2/1/2 give {"50","2","1","2","A","B","C"}, length 4 + 3 = 7.
        /// </summary>
        private string[] checke_antwort()
        {
            string[] antwort_array = new string[0];

            //Nur wenn mind. 2 Antwortmöglichkeiten angegeben wurden, wird die Antwort-Kategorie angelegt
            if (AntwortlistBox.Items.Count > 1)
            {
                antwort_array = new string[4 + AntwortlistBox.Items.Count];

                // The three radio buttons share one container, so only one is checked at a time
                // and slot 0 gets 50 for absolute majority, 0 for relative majority, or the
                // qualified percentage.
                if (absmehrheitradioButton.Checked == true)
                {
                    antwort_array[0] = ("50");
                }
                if (relmehrheitradioButton.Checked == true)
                {
                    antwort_array[0] = ("0");
                }
                if (qualmehrheitradioButton.Checked == true)
                {
                    antwort_array[0] = (qualmehrheitnumericUpDown.Value.ToString());
                }

                antwort_array[1] = (stimmengesamtnumericUpDown.Value.ToString());
                antwort_array[2] = (stimmepronumericUpDown.Value.ToString());
                antwort_array[3] = (stimmeminnumericUpDown.Value.ToString());

                for (int i = 0; i < AntwortlistBox.Items.Count; i++)
                {
                    antwort_array[4 + i] = (AntwortlistBox.Items[i].ToString());
                }
            }
            else
            {
                MessageBox.Show("Es werden mindestens 2 Antwortmöglichkeiten benötigt.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return antwort_array;
        }

        /// <summary>
        /// Appends one question row by allocating an outer array one longer and copying the
        /// existing row references into it. The new row puts the question text at [0] and shifts
        /// antwort_array up by one: [1] majority, [2] total, [3] per answer, [4] minimum, [5..]
        /// answers. The 7-entry example from checke_antwort becomes an 8-entry row.
        /// </summary>
        private void erzeuge_Sammelarray(string[] antwort_array, string frage)
        {
            string[][] temp = this.sammel_array;

            this.sammel_array = new string[temp.Length + 1][];

            Array.Copy(temp, this.sammel_array, temp.Length);

            this.sammel_array[temp.Length] = new string[antwort_array.Length + 1];
            this.sammel_array[this.sammel_array.Length - 1][0] = frage;

            for (int i = 1; i <= antwort_array.Length; i++)
            {
                this.sammel_array[this.sammel_array.Length - 1][i] = antwort_array[i - 1];
            }
        }

        /// <summary>
        /// Swaps two question rows by reference; the caller must refresh FragenlistBox afterwards
        /// so list indexes still match sammel_array.
        /// </summary>
        private void tausche_sammelarray_eintraege(int i1, int i2)
        {
            string[] temp1 = this.sammel_array[i1];
            string[] temp2 = this.sammel_array[i2];

            this.sammel_array[i1] = temp2;
            this.sammel_array[i2] = temp1;
        }

        /// <summary>
        /// Rebuilds the list from each row's [0] entry, so list index i always refers to
        /// sammel_array[i]. Clearing the items also drops the selection, so callers reselect
        /// afterwards.
        /// </summary>
        private void refresh_FragenlistBox()
        {
            this.FragenlistBox.Items.Clear();

            for (int i = 0; i < this.sammel_array.Length; i++)
            {
                this.FragenlistBox.Items.Add(this.sammel_array[i][0]);
            }
        }


        #region Fensterevents


        /// <summary>
        /// Saves the poll in a fixed order. It writes one abstimmung row, then for each question an
        /// abstimmungfrage row, a beitrag row with beitragID 0 and its answers. Then come one
        /// poll-wide beitrag row and an UPDATE that points the question beitrag rows at that row.
        /// The form closes only when every step has run.
        /// </summary>
        private void startbutton_Click(object sender, EventArgs e)
        {

            DBfunctions dbf = new DBfunctions();
            dbf.DBconnect();

            // The end moment combines the calendar day of datePicker with the time of day of
            // TimePicker; its distance from the current UTC time decides whether the end still
            // lies ahead.
            TimeSpan t = new DateTime(datePicker.Value.Year, datePicker.Value.Month, datePicker.Value.Day, TimePicker.Value.Hour, TimePicker.Value.Minute, TimePicker.Value.Second) - DateTime.UtcNow;

            int seconds = (int)t.TotalSeconds;

            // Only a positive count of whole seconds counts as a future end; otherwise a warning
            // appears and nothing is written.
            if (seconds > 0)
            {
                if (FragenlistBox.Items.Count > 0)
                {
                    GlobalData gD = GlobalData.Instance();

                    //Abstimmung wird gespeichert
                    string abstimmungsendzeit = datePicker.Value.Year + "-" + datePicker.Value.Month + "-" + datePicker.Value.Day + " " + TimePicker.Value.Hour + ":" + TimePicker.Value.Minute + ":" + TimePicker.Value.Second;

                    // The end-time string has no zero padding, so single-digit parts appear as one
                    // digit. It is stored as endzeit here and reused as datumzeit for every
                    // question beitrag.
                    dbf.DBschreiben("INSERT INTO abstimmung (endzeit, ersteller) VALUES ('" + abstimmungsendzeit + "', '" + functions.addslashes(Convert.ToString(gD.get_User())) + "')");

                    // LAST_INSERT_ID has to be read before any further insert on this connection,
                    // because each insert replaces it.
                    DataTable abstimmungs_letzte_id = dbf.DBlesen("SELECT LAST_INSERT_ID()");
                    int abstimmungs_id = Convert.ToInt32(abstimmungs_letzte_id.Rows[0][0]);

                    /* Für jede Frage muss nun eine eigene Abstimmungsfrage und entsprechende Antwortmöglichkeiten
                     * in der Datenbank gespeichert und ein Beitrag angelegt werden
                     */
                    for (int i = 0; i < sammel_array.Length; i++)
                    {
                        //$sammel_array[0] ist die Frage, [1] bis [4] sind die Schwellenwerte
                        dbf.DBschreiben("INSERT INTO abstimmungfrage (abstimmungID, anzahlstimmen, mindeststimmen, stimmenpro, mehrheit, text) VALUES ('" + abstimmungs_id + "', '" + sammel_array[i][2] + "', '" + sammel_array[i][4] + "', '" + sammel_array[i][3] + "', '" + sammel_array[i][1] + "', '" + functions.addslashes(sammel_array[i][0]) + "')");

                        //abgelegte Abstimmungsfrage lesen
                        DataTable abstimmungsfrage_letzte_id = dbf.DBlesen("SELECT LAST_INSERT_ID()");
                        // This question ID links the question's beitrag row through verweisID and
                        // each of its answers through frageID.
                        int abstimmungsfrage_id = Convert.ToInt32(abstimmungsfrage_letzte_id.Rows[0][0]);

                        // beitragID is written as 0 for now; the UPDATE after the loop replaces it
                        // once the poll-wide beitrag row exists.
                        dbf.DBschreiben("INSERT INTO beitrag (beitragID, autor, threadID, typ, verweisID, datumzeit) VALUES ('0', '" + functions.addslashes(Convert.ToString(gD.get_User())) + "', '" + this.aktueller_thread + "', 'abstimmungfrage', '" + abstimmungsfrage_id + "', '" + abstimmungsendzeit + "')");

                        /* Für jede Antwortmöglichkeit wird eine neue Instanz in der Datenbank angelegt.
                         * Die ersten Einträge bleiben dabei unberücksichtigt, da diese 
                         * die Frage und die Schwellenwerte repräsentieren.
                         */
                        for (int i2 = 5; i2 < sammel_array[i].Length; i2++)
                        {
                            // The loop starts at index 5 because a question row holds the text and
                            // four settings before its answers; a row built from three answers
                            // writes three rows here.
                            dbf.DBschreiben("INSERT INTO abstimmungantwort (frageID, text) VALUES ('" + abstimmungsfrage_id + "', '" + functions.addslashes(sammel_array[i][i2]) + "')");
                        }
                    }
                    /* Anlegen des Beitrags für die gesamte Abstimmung:
                     * Verweis zeigt auf die Abstimmung */
                    dbf.DBschreiben("INSERT INTO beitrag (beitragID, autor, threadID, typ, verweisID, datumzeit) VALUES ('" + this.aktueller_beitrag + "', '" + functions.addslashes(Convert.ToString(gD.get_User())) + "', '" + this.aktueller_thread + "', 'abstimmung', '" + abstimmungs_id + "', '" + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "')");

                    // This is the ID of the poll-wide beitrag row just inserted. The multi-table
                    // UPDATE matches every beitrag of type abstimmungfrage whose verweisID is a
                    // question of this abstimmung and sets its beitragID to that ID.
                    DataTable beitrag_id = dbf.DBlesen("SELECT LAST_INSERT_ID()");
                    dbf.DBschreiben("UPDATE beitrag, abstimmungfrage SET beitrag.beitragID='" + beitrag_id.Rows[0][0] + "' WHERE abstimmungfrage.abstimmungID='" + abstimmungs_id + "' AND beitrag.verweisID=abstimmungfrage.ID AND beitrag.typ='abstimmungfrage'");

                    dbf.DBclose();

                    // The form closes after all rows are written; the DBclose below also runs on
                    // the warning and error paths.
                    this.Close();
                }
                else
                {
                    MessageBox.Show("Bitte legen Sie mindestens 1 Frage an.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("Die gewählte Endzeit ist bereits vergangen. Bitte wählen Sie einen anderen Termin.", "Achtung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            dbf.DBclose();
        }


        /// <summary>
        /// A question is added only if its text is non-empty, checke_antwort accepts the answers,
        /// and the answers can reach the minimum, meaning answer count times votes per answer must
        /// be at least the minimum. Example: 2 answers at 1 vote each allow at most 2 votes, so a
        /// minimum of 3 is refused and the message shows 2.
        /// </summary>
        private void FragehinzuButton_Click(object sender, EventArgs e)
        {
            if (this.FragetextBox.Text != "")
            {
                string[] antwort_array = checke_antwort();

                if (antwort_array.Length > 0)
                {
                    if ( (Convert.ToInt32(this.AntwortlistBox.Items.Count) * Convert.ToInt32(this.stimmepronumericUpDown.Value)) >= Convert.ToInt32(this.stimmeminnumericUpDown.Value)) {

                        this.erzeuge_Sammelarray(antwort_array, this.FragetextBox.Text);
                        this.FragenlistBox.Items.Add(this.sammel_array[this.sammel_array.Length - 1][0]);
                        this.FragenlistBox.SelectedIndex = this.FragenlistBox.Items.Count - 1;
                        this.FragetextBox.Text = "";
                        // The only ListBox in the answer group is AntwortlistBox, so this empties
                        // the answers; the lines after it restore the vote defaults for the next
                        // question.
                        foreach (Control ctrl in this.antwortgroupBox.Controls)
                        {
                            if (ctrl.GetType() == typeof(ListBox))
                            {
                                ((ListBox)ctrl).Items.Clear();
                            }
                        }

                        this.absmehrheitradioButton.Checked=true;
                        // Setting the total back to 1 fires
                        // stimmengesamtnumericUpDown_ValueChanged whenever the value actually
                        // changes, which lowers the per-answer and minimum limits to match.
                        this.stimmengesamtnumericUpDown.Value=1;
                        this.qualmehrheitnumericUpDown.Value=40;
                        this.FragetextBox.Focus();
                    }else{
                        MessageBox.Show("Die Mindestanzahl an Stimmen ist zu hoch, da nur maximal " + ( Convert.ToInt32(this.AntwortlistBox.Items.Count) * Convert.ToInt32(this.stimmepronumericUpDown.Value))  + " Stimmen abgegeben werden können.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                MessageBox.Show("Bitte geben Sie eine Frage ein.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.FragetextBox.Focus();
            }
        }

        /// <summary>
        /// Empty text is ignored. Otherwise the answer is appended and selected, and the textbox is
        /// cleared for the next entry; duplicate texts are kept as separate answers.
        /// </summary>
        private void AntworthinzuButton_Click(object sender, EventArgs e)
        {
            if (this.antworttextBox.Text != "")
            {
                this.AntwortlistBox.Items.Add(this.antworttextBox.Text);
                this.antworttextBox.Text = "";
                this.antworttextBox.Focus();
                this.AntwortlistBox.SelectedIndex = this.AntwortlistBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// Ties the other two boxes to the total: neither votes per answer nor the minimum may
        /// exceed it, and the minimum is reset to the total itself. For example, raising the total
        /// to 3 sets the minimum to 3.
        /// </summary>
        private void stimmengesamtnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            this.stimmepronumericUpDown.Maximum = this.stimmengesamtnumericUpDown.Value;
            this.stimmeminnumericUpDown.Maximum = this.stimmengesamtnumericUpDown.Value;
            this.stimmeminnumericUpDown.Value = this.stimmengesamtnumericUpDown.Value;
        }

        /// <summary>
        /// Removes the selected answer and then selects the last remaining one. With no selection,
        /// RemoveAt(-1) throws and the empty catch leaves the list as it was.
        /// </summary>
        private void loescheantwortkategorieButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.AntwortlistBox.Items.RemoveAt(this.AntwortlistBox.SelectedIndex);
                this.AntwortlistBox.SelectedIndex = this.AntwortlistBox.Items.Count - 1;
            }
            catch { }
        }

        /// <summary>
        /// Moves the selected question up one place in both sammel_array and the list; with the
        /// first row or no row selected, the &gt; 0 check fails and nothing moves.
        /// </summary>
        private void fragehochbutton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.FragenlistBox.SelectedIndex > 0)
                {
                    int new_index = this.FragenlistBox.SelectedIndex - 1;

                    this.tausche_sammelarray_eintraege(this.FragenlistBox.SelectedIndex, new_index);
                    this.refresh_FragenlistBox();

                    this.FragenlistBox.SelectedIndex = new_index;
                }
            }
            catch { }
        }

        /// <summary>
        /// Moves the selected question down one place; with the last row selected, the bound check
        /// fails. Example: with 3 questions and row 1 selected, rows 1 and 2 swap and row 2 ends up
        /// selected.
        /// </summary>
        private void fragerunterbutton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.FragenlistBox.SelectedIndex < this.sammel_array.Length - 1)
                {
                    int new_index = this.FragenlistBox.SelectedIndex + 1;

                    this.tausche_sammelarray_eintraege(this.FragenlistBox.SelectedIndex, new_index);
                    this.refresh_FragenlistBox();

                    this.FragenlistBox.SelectedIndex = new_index;
                }
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds sammel_array one row shorter, copying every row except the selected one in
        /// order, then refreshes the list and selects its last entry. Example: with questions 0, 1,
        /// 2 and row 1 selected, old rows 0 and 2 become new rows 0 and 1.
        /// </summary>
        private void frageloeschenbutton_Click(object sender, EventArgs e)
        {
            try
            {
                string[][] temp = this.sammel_array;
                this.sammel_array = new string[temp.Length - 1][];

                int zaehler = 0;
                for (int i = 0; i < temp.Length; i++)
                {
                    if (i != this.FragenlistBox.SelectedIndex)
                    {
                        this.sammel_array[zaehler] = temp[i];
                        zaehler++;
                    }
                }
                this.refresh_FragenlistBox();
                this.FragenlistBox.SelectedIndex = this.FragenlistBox.Items.Count - 1;
            }
            catch { }
        }
        #endregion
    }
}
