namespace CommunityPlugin.Fenster
{
    partial class Delphizwischenrunde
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Delphizwischenrunde));
            this.fragengroupBox = new System.Windows.Forms.GroupBox();
            this.FragenlistView = new System.Windows.Forms.ListView();
            this.FragenimageList = new System.Windows.Forms.ImageList(this.components);
            this.antwortgroupBox = new System.Windows.Forms.GroupBox();
            this.ergebnisrichTextBox = new System.Windows.Forms.RichTextBox();
            this.argumente_button = new System.Windows.Forms.Button();
            this.Fragenlabel = new System.Windows.Forms.Label();
            this.neuefragegroupBox = new System.Windows.Forms.GroupBox();
            this.typgroupBox = new System.Windows.Forms.GroupBox();
            this.loescheAntwortkategorieButton = new System.Windows.Forms.Button();
            this.Antworthinzubutton = new System.Windows.Forms.Button();
            this.skalaendenumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.skalastartnumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.AntwortlistBox = new System.Windows.Forms.ListBox();
            this.antworttextBox = new System.Windows.Forms.TextBox();
            this.kategorieradioButton = new System.Windows.Forms.RadioButton();
            this.skalaendeverbaltextBox = new System.Windows.Forms.TextBox();
            this.skalastartverbaltextBox = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.skalaradioButton = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.numintbistextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numintvontextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numerischradioButton = new System.Windows.Forms.RadioButton();
            this.verbalradioButton = new System.Windows.Forms.RadioButton();
            this.FragetextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.fragespeichernbutton = new System.Windows.Forms.Button();
            this.weitergroupBox = new System.Windows.Forms.GroupBox();
            this.neuerTypradioButton = new System.Windows.Forms.RadioButton();
            this.FragebeendetradioButton = new System.Windows.Forms.RadioButton();
            this.gleicheFrageradioButton = new System.Windows.Forms.RadioButton();
            this.radioToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.abbrechenbutton = new System.Windows.Forms.Button();
            this.fertigbutton = new System.Windows.Forms.Button();
            this.infogroupBox = new System.Windows.Forms.GroupBox();
            this.teilnehmerlabel = new System.Windows.Forms.Label();
            this.rundenlabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.fragengroupBox.SuspendLayout();
            this.antwortgroupBox.SuspendLayout();
            this.neuefragegroupBox.SuspendLayout();
            this.typgroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skalaendenumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skalastartnumericUpDown)).BeginInit();
            this.weitergroupBox.SuspendLayout();
            this.infogroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // fragengroupBox
            // 
            this.fragengroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.fragengroupBox.Controls.Add(this.FragenlistView);
            this.fragengroupBox.Location = new System.Drawing.Point(13, 85);
            this.fragengroupBox.Name = "fragengroupBox";
            this.fragengroupBox.Size = new System.Drawing.Size(253, 612);
            this.fragengroupBox.TabIndex = 0;
            this.fragengroupBox.TabStop = false;
            this.fragengroupBox.Text = "zu bearbeitende Fragen";
            // 
            // FragenlistView
            // 
            this.FragenlistView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.FragenlistView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FragenlistView.Location = new System.Drawing.Point(6, 22);
            this.FragenlistView.MultiSelect = false;
            this.FragenlistView.Name = "FragenlistView";
            this.FragenlistView.Size = new System.Drawing.Size(241, 584);
            this.FragenlistView.SmallImageList = this.FragenimageList;
            this.FragenlistView.TabIndex = 1;
            this.FragenlistView.UseCompatibleStateImageBehavior = false;
            this.FragenlistView.View = System.Windows.Forms.View.List;
            this.FragenlistView.ItemActivate += new System.EventHandler(this.FragenlistView_ItemActivate);
            // 
            // FragenimageList
            // 
            this.FragenimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("FragenimageList.ImageStream")));
            this.FragenimageList.TransparentColor = System.Drawing.Color.Transparent;
            this.FragenimageList.Images.SetKeyName(0, "smiley_frage.png");
            this.FragenimageList.Images.SetKeyName(1, "frage_fertig.png");
            // 
            // antwortgroupBox
            // 
            this.antwortgroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.antwortgroupBox.Controls.Add(this.ergebnisrichTextBox);
            this.antwortgroupBox.Controls.Add(this.argumente_button);
            this.antwortgroupBox.Controls.Add(this.Fragenlabel);
            this.antwortgroupBox.Location = new System.Drawing.Point(273, 13);
            this.antwortgroupBox.Name = "antwortgroupBox";
            this.antwortgroupBox.Size = new System.Drawing.Size(480, 156);
            this.antwortgroupBox.TabIndex = 1;
            this.antwortgroupBox.TabStop = false;
            this.antwortgroupBox.Text = "Bisheriges Ergebnis";
            // 
            // ergebnisrichTextBox
            // 
            this.ergebnisrichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ergebnisrichTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.ergebnisrichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ergebnisrichTextBox.Location = new System.Drawing.Point(10, 40);
            this.ergebnisrichTextBox.Name = "ergebnisrichTextBox";
            this.ergebnisrichTextBox.ReadOnly = true;
            this.ergebnisrichTextBox.Size = new System.Drawing.Size(461, 110);
            this.ergebnisrichTextBox.TabIndex = 3;
            this.ergebnisrichTextBox.Text = "";
            // 
            // argumente_button
            // 
            this.argumente_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.argumente_button.AutoSize = true;
            this.argumente_button.Location = new System.Drawing.Point(360, 11);
            this.argumente_button.Name = "argumente_button";
            this.argumente_button.Size = new System.Drawing.Size(114, 23);
            this.argumente_button.TabIndex = 2;
            this.argumente_button.Text = "Argumente anzeigen";
            this.argumente_button.UseVisualStyleBackColor = true;
            this.argumente_button.Click += new System.EventHandler(this.argumente_button_Click);
            // 
            // Fragenlabel
            // 
            this.Fragenlabel.AutoSize = true;
            this.Fragenlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Fragenlabel.Location = new System.Drawing.Point(7, 20);
            this.Fragenlabel.Name = "Fragenlabel";
            this.Fragenlabel.Size = new System.Drawing.Size(198, 16);
            this.Fragenlabel.TabIndex = 0;
            this.Fragenlabel.Text = "Bitte wählen Sie eine Frage aus.";
            // 
            // neuefragegroupBox
            // 
            this.neuefragegroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neuefragegroupBox.Controls.Add(this.typgroupBox);
            this.neuefragegroupBox.Controls.Add(this.FragetextBox);
            this.neuefragegroupBox.Controls.Add(this.label4);
            this.neuefragegroupBox.Enabled = false;
            this.neuefragegroupBox.Location = new System.Drawing.Point(273, 246);
            this.neuefragegroupBox.Name = "neuefragegroupBox";
            this.neuefragegroupBox.Size = new System.Drawing.Size(480, 421);
            this.neuefragegroupBox.TabIndex = 2;
            this.neuefragegroupBox.TabStop = false;
            this.neuefragegroupBox.Text = "Neue Frage";
            // 
            // typgroupBox
            // 
            this.typgroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.typgroupBox.Controls.Add(this.loescheAntwortkategorieButton);
            this.typgroupBox.Controls.Add(this.Antworthinzubutton);
            this.typgroupBox.Controls.Add(this.skalaendenumericUpDown);
            this.typgroupBox.Controls.Add(this.skalastartnumericUpDown);
            this.typgroupBox.Controls.Add(this.AntwortlistBox);
            this.typgroupBox.Controls.Add(this.antworttextBox);
            this.typgroupBox.Controls.Add(this.kategorieradioButton);
            this.typgroupBox.Controls.Add(this.skalaendeverbaltextBox);
            this.typgroupBox.Controls.Add(this.skalastartverbaltextBox);
            this.typgroupBox.Controls.Add(this.label15);
            this.typgroupBox.Controls.Add(this.label14);
            this.typgroupBox.Controls.Add(this.label13);
            this.typgroupBox.Controls.Add(this.label12);
            this.typgroupBox.Controls.Add(this.skalaradioButton);
            this.typgroupBox.Controls.Add(this.label11);
            this.typgroupBox.Controls.Add(this.numintbistextBox);
            this.typgroupBox.Controls.Add(this.label3);
            this.typgroupBox.Controls.Add(this.numintvontextBox);
            this.typgroupBox.Controls.Add(this.label2);
            this.typgroupBox.Controls.Add(this.numerischradioButton);
            this.typgroupBox.Controls.Add(this.verbalradioButton);
            this.typgroupBox.Location = new System.Drawing.Point(10, 45);
            this.typgroupBox.Name = "typgroupBox";
            this.typgroupBox.Size = new System.Drawing.Size(464, 370);
            this.typgroupBox.TabIndex = 5;
            this.typgroupBox.TabStop = false;
            this.typgroupBox.Text = "Antwort spezifizieren";
            // 
            // loescheAntwortkategorieButton
            // 
            this.loescheAntwortkategorieButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.loescheAntwortkategorieButton.Image = global::CommunityPlugin.Properties.Resources.delete;
            this.loescheAntwortkategorieButton.Location = new System.Drawing.Point(438, 205);
            this.loescheAntwortkategorieButton.Margin = new System.Windows.Forms.Padding(2);
            this.loescheAntwortkategorieButton.Name = "loescheAntwortkategorieButton";
            this.loescheAntwortkategorieButton.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.loescheAntwortkategorieButton.Size = new System.Drawing.Size(20, 20);
            this.loescheAntwortkategorieButton.TabIndex = 0;
            this.loescheAntwortkategorieButton.TabStop = false;
            this.loescheAntwortkategorieButton.UseVisualStyleBackColor = true;
            this.loescheAntwortkategorieButton.Click += new System.EventHandler(this.loescheAntwortkategorieButton_Click);
            // 
            // Antworthinzubutton
            // 
            this.Antworthinzubutton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Antworthinzubutton.Image = global::CommunityPlugin.Properties.Resources.move_down;
            this.Antworthinzubutton.Location = new System.Drawing.Point(416, 205);
            this.Antworthinzubutton.Margin = new System.Windows.Forms.Padding(2);
            this.Antworthinzubutton.Name = "Antworthinzubutton";
            this.Antworthinzubutton.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.Antworthinzubutton.Size = new System.Drawing.Size(20, 20);
            this.Antworthinzubutton.TabIndex = 0;
            this.Antworthinzubutton.TabStop = false;
            this.Antworthinzubutton.UseVisualStyleBackColor = true;
            this.Antworthinzubutton.Click += new System.EventHandler(this.Antworthinzubutton_Click);
            // 
            // skalaendenumericUpDown
            // 
            this.skalaendenumericUpDown.Location = new System.Drawing.Point(97, 145);
            this.skalaendenumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.skalaendenumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.skalaendenumericUpDown.Name = "skalaendenumericUpDown";
            this.skalaendenumericUpDown.Size = new System.Drawing.Size(49, 20);
            this.skalaendenumericUpDown.TabIndex = 9;
            this.skalaendenumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // skalastartnumericUpDown
            // 
            this.skalastartnumericUpDown.Location = new System.Drawing.Point(97, 119);
            this.skalastartnumericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.skalastartnumericUpDown.Name = "skalastartnumericUpDown";
            this.skalastartnumericUpDown.Size = new System.Drawing.Size(49, 20);
            this.skalastartnumericUpDown.TabIndex = 7;
            // 
            // AntwortlistBox
            // 
            this.AntwortlistBox.FormattingEnabled = true;
            this.AntwortlistBox.Location = new System.Drawing.Point(27, 232);
            this.AntwortlistBox.Name = "AntwortlistBox";
            this.AntwortlistBox.Size = new System.Drawing.Size(431, 134);
            this.AntwortlistBox.TabIndex = 0;
            this.AntwortlistBox.TabStop = false;
            // 
            // antworttextBox
            // 
            this.antworttextBox.Location = new System.Drawing.Point(27, 205);
            this.antworttextBox.Name = "antworttextBox";
            this.antworttextBox.Size = new System.Drawing.Size(384, 20);
            this.antworttextBox.TabIndex = 12;
            // 
            // kategorieradioButton
            // 
            this.kategorieradioButton.AutoSize = true;
            this.kategorieradioButton.Location = new System.Drawing.Point(7, 181);
            this.kategorieradioButton.Name = "kategorieradioButton";
            this.kategorieradioButton.Size = new System.Drawing.Size(111, 17);
            this.kategorieradioButton.TabIndex = 11;
            this.kategorieradioButton.TabStop = true;
            this.kategorieradioButton.Text = "Antwortkategorien";
            this.kategorieradioButton.UseVisualStyleBackColor = true;
            // 
            // skalaendeverbaltextBox
            // 
            this.skalaendeverbaltextBox.Location = new System.Drawing.Point(274, 145);
            this.skalaendeverbaltextBox.Name = "skalaendeverbaltextBox";
            this.skalaendeverbaltextBox.Size = new System.Drawing.Size(171, 20);
            this.skalaendeverbaltextBox.TabIndex = 10;
            // 
            // skalastartverbaltextBox
            // 
            this.skalastartverbaltextBox.Location = new System.Drawing.Point(274, 119);
            this.skalastartverbaltextBox.Name = "skalastartverbaltextBox";
            this.skalastartverbaltextBox.Size = new System.Drawing.Size(171, 20);
            this.skalastartverbaltextBox.TabIndex = 8;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(152, 148);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(116, 13);
            this.label15.TabIndex = 13;
            this.label15.Text = "verbale Umschreibung:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(152, 121);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(116, 13);
            this.label14.TabIndex = 12;
            this.label14.Text = "verbale Umschreibung:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(24, 148);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(71, 13);
            this.label13.TabIndex = 10;
            this.label13.Text = "Intervallende:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(24, 122);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(67, 13);
            this.label12.TabIndex = 8;
            this.label12.Text = "Intervallstart:";
            // 
            // skalaradioButton
            // 
            this.skalaradioButton.AutoSize = true;
            this.skalaradioButton.Location = new System.Drawing.Point(7, 94);
            this.skalaradioButton.Name = "skalaradioButton";
            this.skalaradioButton.Size = new System.Drawing.Size(87, 17);
            this.skalaradioButton.TabIndex = 6;
            this.skalaradioButton.TabStop = true;
            this.skalaradioButton.Text = "Intervallskala";
            this.skalaradioButton.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label11.Location = new System.Drawing.Point(227, 71);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(51, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "*optional]";
            // 
            // numintbistextBox
            // 
            this.numintbistextBox.Location = new System.Drawing.Point(177, 68);
            this.numintbistextBox.Name = "numintbistextBox";
            this.numintbistextBox.Size = new System.Drawing.Size(44, 20);
            this.numintbistextBox.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label3.Location = new System.Drawing.Point(151, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "bis";
            // 
            // numintvontextBox
            // 
            this.numintvontextBox.Location = new System.Drawing.Point(101, 68);
            this.numintvontextBox.Name = "numintvontextBox";
            this.numintvontextBox.Size = new System.Drawing.Size(44, 20);
            this.numintvontextBox.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Location = new System.Drawing.Point(24, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "[Intervall: von";
            // 
            // numerischradioButton
            // 
            this.numerischradioButton.AutoSize = true;
            this.numerischradioButton.Location = new System.Drawing.Point(7, 44);
            this.numerischradioButton.Name = "numerischradioButton";
            this.numerischradioButton.Size = new System.Drawing.Size(133, 17);
            this.numerischradioButton.TabIndex = 3;
            this.numerischradioButton.TabStop = true;
            this.numerischradioButton.Text = "numerische Schätzung";
            this.numerischradioButton.UseVisualStyleBackColor = true;
            // 
            // verbalradioButton
            // 
            this.verbalradioButton.AutoSize = true;
            this.verbalradioButton.Location = new System.Drawing.Point(7, 20);
            this.verbalradioButton.Name = "verbalradioButton";
            this.verbalradioButton.Size = new System.Drawing.Size(54, 17);
            this.verbalradioButton.TabIndex = 2;
            this.verbalradioButton.TabStop = true;
            this.verbalradioButton.Text = "verbal";
            this.verbalradioButton.UseVisualStyleBackColor = true;
            // 
            // FragetextBox
            // 
            this.FragetextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FragetextBox.Location = new System.Drawing.Point(83, 19);
            this.FragetextBox.Name = "FragetextBox";
            this.FragetextBox.Size = new System.Drawing.Size(391, 20);
            this.FragetextBox.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Delphi-Frage:";
            // 
            // fragespeichernbutton
            // 
            this.fragespeichernbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.fragespeichernbutton.AutoSize = true;
            this.fragespeichernbutton.Enabled = false;
            this.fragespeichernbutton.Location = new System.Drawing.Point(273, 673);
            this.fragespeichernbutton.Name = "fragespeichernbutton";
            this.fragespeichernbutton.Size = new System.Drawing.Size(93, 23);
            this.fragespeichernbutton.TabIndex = 3;
            this.fragespeichernbutton.Text = "Frage speichern";
            this.fragespeichernbutton.UseVisualStyleBackColor = true;
            this.fragespeichernbutton.Click += new System.EventHandler(this.fragespeichernbutton_Click);
            // 
            // weitergroupBox
            // 
            this.weitergroupBox.Controls.Add(this.neuerTypradioButton);
            this.weitergroupBox.Controls.Add(this.FragebeendetradioButton);
            this.weitergroupBox.Controls.Add(this.gleicheFrageradioButton);
            this.weitergroupBox.Enabled = false;
            this.weitergroupBox.Location = new System.Drawing.Point(273, 175);
            this.weitergroupBox.Name = "weitergroupBox";
            this.weitergroupBox.Size = new System.Drawing.Size(480, 66);
            this.weitergroupBox.TabIndex = 4;
            this.weitergroupBox.TabStop = false;
            this.weitergroupBox.Text = "Was soll in der nächsten Runde geschehen";
            // 
            // neuerTypradioButton
            // 
            this.neuerTypradioButton.AutoSize = true;
            this.neuerTypradioButton.Location = new System.Drawing.Point(6, 43);
            this.neuerTypradioButton.Name = "neuerTypradioButton";
            this.neuerTypradioButton.Size = new System.Drawing.Size(129, 17);
            this.neuerTypradioButton.TabIndex = 2;
            this.neuerTypradioButton.TabStop = true;
            this.neuerTypradioButton.Text = "neuen Typ generieren";
            this.neuerTypradioButton.UseVisualStyleBackColor = true;
            this.neuerTypradioButton.CheckedChanged += new System.EventHandler(this.neuerTypradioButton_CheckedChanged);
            // 
            // FragebeendetradioButton
            // 
            this.FragebeendetradioButton.AutoSize = true;
            this.FragebeendetradioButton.Location = new System.Drawing.Point(102, 19);
            this.FragebeendetradioButton.Name = "FragebeendetradioButton";
            this.FragebeendetradioButton.Size = new System.Drawing.Size(275, 17);
            this.FragebeendetradioButton.TabIndex = 1;
            this.FragebeendetradioButton.TabStop = true;
            this.FragebeendetradioButton.Text = "Frage beendet (nicht in nächste Runde übernehmen)";
            this.FragebeendetradioButton.UseVisualStyleBackColor = true;
            this.FragebeendetradioButton.CheckedChanged += new System.EventHandler(this.FragebeendetradioButton_CheckedChanged);
            // 
            // gleicheFrageradioButton
            // 
            this.gleicheFrageradioButton.AutoSize = true;
            this.gleicheFrageradioButton.Location = new System.Drawing.Point(7, 20);
            this.gleicheFrageradioButton.Name = "gleicheFrageradioButton";
            this.gleicheFrageradioButton.Size = new System.Drawing.Size(89, 17);
            this.gleicheFrageradioButton.TabIndex = 0;
            this.gleicheFrageradioButton.TabStop = true;
            this.gleicheFrageradioButton.Text = "gleiche Frage";
            this.gleicheFrageradioButton.UseVisualStyleBackColor = true;
            this.gleicheFrageradioButton.CheckedChanged += new System.EventHandler(this.gleicheFrageradioButton_CheckedChanged);
            // 
            // radioToolTip
            // 
            this.radioToolTip.UseAnimation = false;
            this.radioToolTip.UseFading = false;
            // 
            // abbrechenbutton
            // 
            this.abbrechenbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.abbrechenbutton.Location = new System.Drawing.Point(677, 673);
            this.abbrechenbutton.Name = "abbrechenbutton";
            this.abbrechenbutton.Size = new System.Drawing.Size(75, 23);
            this.abbrechenbutton.TabIndex = 5;
            this.abbrechenbutton.Text = "Abbrechen";
            this.abbrechenbutton.UseVisualStyleBackColor = true;
            this.abbrechenbutton.Click += new System.EventHandler(this.abbrechenbutton_Click);
            // 
            // fertigbutton
            // 
            this.fertigbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.fertigbutton.Enabled = false;
            this.fertigbutton.Location = new System.Drawing.Point(596, 673);
            this.fertigbutton.Name = "fertigbutton";
            this.fertigbutton.Size = new System.Drawing.Size(75, 23);
            this.fertigbutton.TabIndex = 6;
            this.fertigbutton.Text = "Speichern";
            this.fertigbutton.UseVisualStyleBackColor = true;
            this.fertigbutton.Click += new System.EventHandler(this.fertigbutton_Click);
            // 
            // infogroupBox
            // 
            this.infogroupBox.Controls.Add(this.teilnehmerlabel);
            this.infogroupBox.Controls.Add(this.rundenlabel);
            this.infogroupBox.Controls.Add(this.label5);
            this.infogroupBox.Controls.Add(this.label1);
            this.infogroupBox.Location = new System.Drawing.Point(13, 13);
            this.infogroupBox.Name = "infogroupBox";
            this.infogroupBox.Size = new System.Drawing.Size(253, 66);
            this.infogroupBox.TabIndex = 7;
            this.infogroupBox.TabStop = false;
            this.infogroupBox.Text = "Informationen";
            // 
            // teilnehmerlabel
            // 
            this.teilnehmerlabel.AutoSize = true;
            this.teilnehmerlabel.Location = new System.Drawing.Point(120, 40);
            this.teilnehmerlabel.Name = "teilnehmerlabel";
            this.teilnehmerlabel.Size = new System.Drawing.Size(13, 13);
            this.teilnehmerlabel.TabIndex = 3;
            this.teilnehmerlabel.Text = "0";
            // 
            // rundenlabel
            // 
            this.rundenlabel.AutoSize = true;
            this.rundenlabel.Location = new System.Drawing.Point(120, 23);
            this.rundenlabel.Name = "rundenlabel";
            this.rundenlabel.Size = new System.Drawing.Size(13, 13);
            this.rundenlabel.TabIndex = 2;
            this.rundenlabel.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(108, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Bisherige Teilnehmer:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(31, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Aktuelle Runde:";
            // 
            // Delphizwischenrunde
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(765, 709);
            this.Controls.Add(this.infogroupBox);
            this.Controls.Add(this.fertigbutton);
            this.Controls.Add(this.abbrechenbutton);
            this.Controls.Add(this.weitergroupBox);
            this.Controls.Add(this.fragespeichernbutton);
            this.Controls.Add(this.neuefragegroupBox);
            this.Controls.Add(this.antwortgroupBox);
            this.Controls.Add(this.fragengroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Delphizwischenrunde";
            this.Text = "Delphi - Ergebnisse bearbeiten";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Delphizwischenrunde_FormClosing);
            this.fragengroupBox.ResumeLayout(false);
            this.antwortgroupBox.ResumeLayout(false);
            this.antwortgroupBox.PerformLayout();
            this.neuefragegroupBox.ResumeLayout(false);
            this.neuefragegroupBox.PerformLayout();
            this.typgroupBox.ResumeLayout(false);
            this.typgroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skalaendenumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skalastartnumericUpDown)).EndInit();
            this.weitergroupBox.ResumeLayout(false);
            this.weitergroupBox.PerformLayout();
            this.infogroupBox.ResumeLayout(false);
            this.infogroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox fragengroupBox;
        private System.Windows.Forms.GroupBox antwortgroupBox;
        private System.Windows.Forms.Label Fragenlabel;
        private System.Windows.Forms.GroupBox neuefragegroupBox;
        private System.Windows.Forms.Button fragespeichernbutton;
        private System.Windows.Forms.TextBox FragetextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox weitergroupBox;
        private System.Windows.Forms.RadioButton neuerTypradioButton;
        private System.Windows.Forms.RadioButton FragebeendetradioButton;
        private System.Windows.Forms.RadioButton gleicheFrageradioButton;
        private System.Windows.Forms.Button argumente_button;
        private System.Windows.Forms.ListView FragenlistView;
        private System.Windows.Forms.GroupBox typgroupBox;
        private System.Windows.Forms.Button loescheAntwortkategorieButton;
        private System.Windows.Forms.Button Antworthinzubutton;
        private System.Windows.Forms.NumericUpDown skalaendenumericUpDown;
        private System.Windows.Forms.NumericUpDown skalastartnumericUpDown;
        private System.Windows.Forms.ListBox AntwortlistBox;
        private System.Windows.Forms.TextBox antworttextBox;
        private System.Windows.Forms.RadioButton kategorieradioButton;
        private System.Windows.Forms.TextBox skalaendeverbaltextBox;
        private System.Windows.Forms.TextBox skalastartverbaltextBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.RadioButton skalaradioButton;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox numintbistextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox numintvontextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton numerischradioButton;
        private System.Windows.Forms.RadioButton verbalradioButton;
        private System.Windows.Forms.ImageList FragenimageList;
        private System.Windows.Forms.ToolTip radioToolTip;
        private System.Windows.Forms.RichTextBox ergebnisrichTextBox;
        private System.Windows.Forms.Button abbrechenbutton;
        private System.Windows.Forms.Button fertigbutton;
        private System.Windows.Forms.GroupBox infogroupBox;
        private System.Windows.Forms.Label teilnehmerlabel;
        private System.Windows.Forms.Label rundenlabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;

    }
}
