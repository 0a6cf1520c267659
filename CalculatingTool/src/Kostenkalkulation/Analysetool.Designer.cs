namespace CalculatingTool.Kostenkalkulation {
	partial class Analysetool {
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ansichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lebenszyklusAnzeigenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBoxModul = new System.Windows.Forms.ComboBox();
			this.labelLeistung = new System.Windows.Forms.Label();
			this.comboBoxLeistung = new System.Windows.Forms.ComboBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
			this.TextBoxGesamtkosten = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.TextBoxLebenszyklusdauer = new System.Windows.Forms.TextBox();
			this.groupBox22 = new System.Windows.Forms.GroupBox();
			this.comboBox_Waehrung = new System.Windows.Forms.ComboBox();
			this.textBox_Waehrung = new System.Windows.Forms.TextBox();
			this.button_Waehrung = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.Allgemein = new System.Windows.Forms.TabPage();
			this.Lebenszyklusphasen = new System.Windows.Forms.TabPage();
			this.Aktivitaeten = new System.Windows.Forms.TabPage();
			this.Organisationseinheiten = new System.Windows.Forms.TabPage();
			this.Ressource = new System.Windows.Forms.TabPage();
			this.Rollen = new System.Windows.Forms.TabPage();
			this.Kostenstellen = new System.Windows.Forms.TabPage();
			this.bt_Stufe = new System.Windows.Forms.Button();
			this.btOk = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.dtp_Anfangszeitpunkt = new System.Windows.Forms.DateTimePicker();
			this.label7 = new System.Windows.Forms.Label();
			this.dtp_Endzeitpunkt = new System.Windows.Forms.DateTimePicker();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.dataGridView_enthLeistung = new System.Windows.Forms.DataGridView();
			this.leistung = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.gesamtkosten = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.dataGridView_altLeistungen = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.differenz = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox13 = new System.Windows.Forms.GroupBox();
			this.cb_Entwurf = new System.Windows.Forms.CheckBox();
			this.tb_Entwurf = new System.Windows.Forms.TextBox();
			this.cb_Fertigung = new System.Windows.Forms.CheckBox();
			this.tb_Fertigung = new System.Windows.Forms.TextBox();
			this.cb_Kauf = new System.Windows.Forms.CheckBox();
			this.tb_Kauf = new System.Windows.Forms.TextBox();
			this.cb_Nutzung = new System.Windows.Forms.CheckBox();
			this.tb_Nutzung = new System.Windows.Forms.TextBox();
			this.cb_Nachnutzung = new System.Windows.Forms.CheckBox();
			this.tb_Nachnutzung = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tb_Gesamtkosten = new System.Windows.Forms.TextBox();
			this.label_Einheit = new System.Windows.Forms.Label();
			this.groupBox14 = new System.Windows.Forms.GroupBox();
			this.bt_Kosten = new System.Windows.Forms.Button();
			this.bt_Dauer = new System.Windows.Forms.Button();
			this.tabControl_Lebenszyklusphasen = new System.Windows.Forms.TabControl();
			this.tabPage_Lebenszyklusphase_Intervall = new System.Windows.Forms.TabPage();
			this.Intervalle = new System.Windows.Forms.GroupBox();
			this.dataGridView_Lebenszyklus_Intervalle = new System.Windows.Forms.DataGridView();
			this.Intervall = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Lzp_Intervall_Einzelkosten = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Lzp_Intervalle_Waehrung = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Lzp_Intervalle_Anzahl = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Gesamtkosten_Aktivitaet = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColW7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPage_Lebenszyklusphase_Aktivitaet = new System.Windows.Forms.TabPage();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.dataGridView_Lebenszyklus_Aktivitäten = new System.Windows.Forms.DataGridView();
			this.Aktivität = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Lzp_Aktivitaet_Einzelkosten = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Lzp_Aktivitaeten_Anzahl = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Gesamtkosten_Aktivität = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPage_Lebenszyklusphase_OrgaEinheit = new System.Windows.Forms.TabPage();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.dataGridView_Lebenszyklus_Organisationseinheiten = new System.Windows.Forms.DataGridView();
			this.Organisationeinheit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Lzp_OrgaEinheiten_Einzelkosten = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Lzp_OrgaEinheiten_Anzahl = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Gesamtkosten_Organisationeinheit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPage_Lebenszyklusphase_Ressource = new System.Windows.Forms.TabPage();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.dataGridView_Lebenszyklus_Ressourcen = new System.Windows.Forms.DataGridView();
			this.Ressourcen = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Lzp_Ressource_Einzelkosten = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Lzp_Ressourcen_Anzahl = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Gesamtkosten_Ressourcen = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPage_Lebenszyklusphase_Rolle = new System.Windows.Forms.TabPage();
			this.groupBox19 = new System.Windows.Forms.GroupBox();
			this.dataGridView_Lebenszyklus_Rollen = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Lzp_Stellen_Einzelkosten = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Lzp_Stellen_Anzahl = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.comboBoxAktivitaeten = new System.Windows.Forms.ComboBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.textBoxAktivitaten = new System.Windows.Forms.TextBox();
			this.groupBoxAktivitaten = new System.Windows.Forms.GroupBox();
			this.groupBoxAktivitaten_Res = new System.Windows.Forms.GroupBox();
			this.dataGridViewAktivitaet_Res = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnEinzelkosten = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnMenge_Res = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnGesamtkosten_Res = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBoxAktivitaten_Org = new System.Windows.Forms.GroupBox();
			this.dataGridViewAktivitaet_Org = new System.Windows.Forms.DataGridView();
			this.ColumnOrgaeinheit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnKosten = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnWiederhoung = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnGesamtkosten_Org = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox17 = new System.Windows.Forms.GroupBox();
			this.label23 = new System.Windows.Forms.Label();
			this.comboBoxOrganisationseinheiten = new System.Windows.Forms.ComboBox();
			this.groupBox18 = new System.Windows.Forms.GroupBox();
			this.textBoxOrganisationseinheiten = new System.Windows.Forms.TextBox();
			this.groupBoxOrganisationseinheiten = new System.Windows.Forms.GroupBox();
			this.dataGridViewOrganisationseinheiten = new System.Windows.Forms.DataGridView();
			this.Stelle = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Studenzahl = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.stundenzahl_Organisationseinheit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Gesamtkosten_Org = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.comboBoxRessourcen = new System.Windows.Forms.ComboBox();
			this.groupBox12 = new System.Windows.Forms.GroupBox();
			this.textBoxRessource = new System.Windows.Forms.TextBox();
			this.groupBoxRessource = new System.Windows.Forms.GroupBox();
			this.dataGridViewRessource = new System.Windows.Forms.DataGridView();
			this.ColumnRessource = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnEinzelkosten_res = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnMenge = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnGesamtkosten = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox20 = new System.Windows.Forms.GroupBox();
			this.comboBoxStellen = new System.Windows.Forms.ComboBox();
			this.groupBox21 = new System.Windows.Forms.GroupBox();
			this.textBoxStelle = new System.Windows.Forms.TextBox();
			this.groupBoxStelle = new System.Windows.Forms.GroupBox();
			this.dataGridViewStelle = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColW5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColW6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox15 = new System.Windows.Forms.GroupBox();
			this.comboBoxKostenstelle = new System.Windows.Forms.ComboBox();
			this.groupBox16 = new System.Windows.Forms.GroupBox();
			this.textBoxKostenstelle = new System.Windows.Forms.TextBox();
			this.groupBoxKostenstelle = new System.Windows.Forms.GroupBox();
			this.groupBoxKostenstelle_Ressourcen = new System.Windows.Forms.GroupBox();
			this.dataGridViewKostenstelle_Ressourcen = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colW = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColW2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBoxKostenstelle_Rollen = new System.Windows.Forms.GroupBox();
			this.dataGridViewKostenstelle_Rollen = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColW3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColW4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_enthLeistung)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_altLeistungen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Lebenszyklus_Intervalle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Lebenszyklus_Aktivitäten)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Lebenszyklus_Organisationseinheiten)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Lebenszyklus_Ressourcen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Lebenszyklus_Rollen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAktivitaet_Res)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAktivitaet_Org)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewOrganisationseinheiten)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewRessource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewStelle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewKostenstelle_Ressourcen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewKostenstelle_Rollen)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox22.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.Allgemein.SuspendLayout();
			this.Lebenszyklusphasen.SuspendLayout();
			this.Aktivitaeten.SuspendLayout();
			this.Organisationseinheiten.SuspendLayout();
			this.Ressource.SuspendLayout();
			this.Rollen.SuspendLayout();
			this.Kostenstellen.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox13.SuspendLayout();
			this.groupBox14.SuspendLayout();
			this.tabControl_Lebenszyklusphasen.SuspendLayout();
			this.tabPage_Lebenszyklusphase_Intervall.SuspendLayout();
			this.Intervalle.SuspendLayout();
			this.tabPage_Lebenszyklusphase_Aktivitaet.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.tabPage_Lebenszyklusphase_OrgaEinheit.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.tabPage_Lebenszyklusphase_Ressource.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.tabPage_Lebenszyklusphase_Rolle.SuspendLayout();
			this.groupBox19.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBoxAktivitaten.SuspendLayout();
			this.groupBoxAktivitaten_Res.SuspendLayout();
			this.groupBoxAktivitaten_Org.SuspendLayout();
			this.groupBox17.SuspendLayout();
			this.groupBox18.SuspendLayout();
			this.groupBoxOrganisationseinheiten.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox12.SuspendLayout();
			this.groupBoxRessource.SuspendLayout();
			this.groupBox20.SuspendLayout();
			this.groupBox21.SuspendLayout();
			this.groupBoxStelle.SuspendLayout();
			this.groupBox15.SuspendLayout();
			this.groupBox16.SuspendLayout();
			this.groupBoxKostenstelle.SuspendLayout();
			this.groupBoxKostenstelle_Ressourcen.SuspendLayout();
			this.groupBoxKostenstelle_Rollen.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.dateiToolStripMenuItem,
			this.ansichtToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(900, 24);
			this.menuStrip1.Text = "menuStrip1";
			// 
			// dateiToolStripMenuItem
			// 
			this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.beendenToolStripMenuItem});
			this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
			this.dateiToolStripMenuItem.Text = "&Datei";
			// 
			// beendenToolStripMenuItem
			// 
			this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
			this.beendenToolStripMenuItem.Text = "&Beenden";
			this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
			// 
			// ansichtToolStripMenuItem
			// 
			this.ansichtToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.lebenszyklusAnzeigenToolStripMenuItem});
			this.ansichtToolStripMenuItem.Name = "ansichtToolStripMenuItem";
			this.ansichtToolStripMenuItem.Text = "&Ansicht";
			// 
			// lebenszyklusAnzeigenToolStripMenuItem
			// 
			this.lebenszyklusAnzeigenToolStripMenuItem.Name = "lebenszyklusAnzeigenToolStripMenuItem";
			this.lebenszyklusAnzeigenToolStripMenuItem.Text = "Lebenszyklus anzeigen";
			this.lebenszyklusAnzeigenToolStripMenuItem.Click += new System.EventHandler(this.lebenszyklusAnzeigenToolStripMenuItem_Click);
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.label5);
			this.groupBox7.Controls.Add(this.comboBoxModul);
			this.groupBox7.Controls.Add(this.labelLeistung);
			this.groupBox7.Controls.Add(this.comboBoxLeistung);
			this.groupBox7.Location = new System.Drawing.Point(12, 30);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(430, 80);
			this.groupBox7.Text = "Auswahl";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(10, 22);
			this.label5.Name = "label5";
			this.label5.Text = "Modul:";
			this.label5.AutoSize = true;
			// 
			// comboBoxModul
			// 
			this.comboBoxModul.Location = new System.Drawing.Point(110, 19);
			this.comboBoxModul.Name = "comboBoxModul";
			this.comboBoxModul.Size = new System.Drawing.Size(300, 21);
			this.comboBoxModul.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxModul.SelectedIndexChanged += new System.EventHandler(this.comboBoxModul_SelectedIndexChanged);
			// 
			// labelLeistung
			// 
			this.labelLeistung.Location = new System.Drawing.Point(10, 50);
			this.labelLeistung.Name = "labelLeistung";
			this.labelLeistung.Text = "Leistung:";
			this.labelLeistung.AutoSize = true;
			// 
			// comboBoxLeistung
			// 
			this.comboBoxLeistung.Location = new System.Drawing.Point(110, 47);
			this.comboBoxLeistung.Name = "comboBoxLeistung";
			this.comboBoxLeistung.Size = new System.Drawing.Size(300, 21);
			this.comboBoxLeistung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLeistung.SelectedIndexChanged += new System.EventHandler(this.comboBoxLeistung_SelectedIndexChanged);
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.label14);
			this.groupBox8.Controls.Add(this.TextBoxGesamtkosten);
			this.groupBox8.Controls.Add(this.label8);
			this.groupBox8.Controls.Add(this.TextBoxLebenszyklusdauer);
			this.groupBox8.Location = new System.Drawing.Point(450, 30);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(270, 80);
			this.groupBox8.Text = "Ergebnis";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(10, 22);
			this.label14.Name = "label14";
			this.label14.Text = "Gesamtkosten:";
			this.label14.AutoSize = true;
			// 
			// TextBoxGesamtkosten
			// 
			this.TextBoxGesamtkosten.Location = new System.Drawing.Point(120, 19);
			this.TextBoxGesamtkosten.Name = "TextBoxGesamtkosten";
			this.TextBoxGesamtkosten.Size = new System.Drawing.Size(140, 20);
			this.TextBoxGesamtkosten.ReadOnly = true;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(10, 50);
			this.label8.Name = "label8";
			this.label8.Text = "Lebenszyklusdauer:";
			this.label8.AutoSize = true;
			// 
			// TextBoxLebenszyklusdauer
			// 
			this.TextBoxLebenszyklusdauer.Location = new System.Drawing.Point(120, 47);
			this.TextBoxLebenszyklusdauer.Name = "TextBoxLebenszyklusdauer";
			this.TextBoxLebenszyklusdauer.Size = new System.Drawing.Size(140, 20);
			this.TextBoxLebenszyklusdauer.ReadOnly = true;
			// 
			// groupBox22
			// 
			this.groupBox22.Controls.Add(this.comboBox_Waehrung);
			this.groupBox22.Controls.Add(this.textBox_Waehrung);
			this.groupBox22.Controls.Add(this.button_Waehrung);
			this.groupBox22.Location = new System.Drawing.Point(728, 30);
			this.groupBox22.Name = "groupBox22";
			this.groupBox22.Size = new System.Drawing.Size(160, 80);
			this.groupBox22.Text = "Währung";
			// 
			// comboBox_Waehrung
			// 
			this.comboBox_Waehrung.Location = new System.Drawing.Point(10, 19);
			this.comboBox_Waehrung.Name = "comboBox_Waehrung";
			this.comboBox_Waehrung.Size = new System.Drawing.Size(140, 21);
			this.comboBox_Waehrung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Waehrung.Items.AddRange(new object[] {
			"USD",
			"EUR",
			"GBP",
			"JPY",
			"CHF",
			"Andere..."});
			this.comboBox_Waehrung.SelectedIndexChanged += new System.EventHandler(this.comboBox_Waehrung_SelectedIndexChanged);
			// 
			// textBox_Waehrung
			// 
			this.textBox_Waehrung.Location = new System.Drawing.Point(10, 47);
			this.textBox_Waehrung.Name = "textBox_Waehrung";
			this.textBox_Waehrung.Size = new System.Drawing.Size(80, 20);
			this.textBox_Waehrung.Visible = false;
			// 
			// button_Waehrung
			// 
			this.button_Waehrung.Location = new System.Drawing.Point(95, 45);
			this.button_Waehrung.Name = "button_Waehrung";
			this.button_Waehrung.Size = new System.Drawing.Size(55, 23);
			this.button_Waehrung.Text = "OK";
			this.button_Waehrung.Visible = false;
			this.button_Waehrung.UseVisualStyleBackColor = true;
			this.button_Waehrung.Click += new System.EventHandler(this.button_Waehrung_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.Allgemein);
			this.tabControl1.Controls.Add(this.Lebenszyklusphasen);
			this.tabControl1.Controls.Add(this.Aktivitaeten);
			this.tabControl1.Controls.Add(this.Organisationseinheiten);
			this.tabControl1.Controls.Add(this.Ressource);
			this.tabControl1.Controls.Add(this.Rollen);
			this.tabControl1.Controls.Add(this.Kostenstellen);
			this.tabControl1.Location = new System.Drawing.Point(12, 118);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(876, 530);
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// Allgemein
			// 
			this.Allgemein.Controls.Add(this.groupBox1);
			this.Allgemein.Controls.Add(this.groupBox4);
			this.Allgemein.Controls.Add(this.groupBox5);
			this.Allgemein.Controls.Add(this.dataGridView1);
			this.Allgemein.Location = new System.Drawing.Point(4, 22);
			this.Allgemein.Name = "Allgemein";
			this.Allgemein.Size = new System.Drawing.Size(868, 504);
			this.Allgemein.Text = "Allgemein";
			this.Allgemein.Padding = new System.Windows.Forms.Padding(3);
			this.Allgemein.UseVisualStyleBackColor = true;
			// 
			// Lebenszyklusphasen
			// 
			this.Lebenszyklusphasen.Controls.Add(this.groupBox13);
			this.Lebenszyklusphasen.Controls.Add(this.groupBox14);
			this.Lebenszyklusphasen.Controls.Add(this.tabControl_Lebenszyklusphasen);
			this.Lebenszyklusphasen.Location = new System.Drawing.Point(4, 22);
			this.Lebenszyklusphasen.Name = "Lebenszyklusphasen";
			this.Lebenszyklusphasen.Size = new System.Drawing.Size(868, 504);
			this.Lebenszyklusphasen.Text = "Lebenszyklusphasen";
			this.Lebenszyklusphasen.Padding = new System.Windows.Forms.Padding(3);
			this.Lebenszyklusphasen.UseVisualStyleBackColor = true;
			// 
			// Aktivitaeten
			// 
			this.Aktivitaeten.Controls.Add(this.groupBox2);
			this.Aktivitaeten.Controls.Add(this.groupBox3);
			this.Aktivitaeten.Controls.Add(this.groupBoxAktivitaten);
			this.Aktivitaeten.Location = new System.Drawing.Point(4, 22);
			this.Aktivitaeten.Name = "Aktivitaeten";
			this.Aktivitaeten.Size = new System.Drawing.Size(868, 504);
			this.Aktivitaeten.Text = "Aktivitäten";
			this.Aktivitaeten.Padding = new System.Windows.Forms.Padding(3);
			this.Aktivitaeten.UseVisualStyleBackColor = true;
			// 
			// Organisationseinheiten
			// 
			this.Organisationseinheiten.Controls.Add(this.groupBox17);
			this.Organisationseinheiten.Controls.Add(this.groupBox18);
			this.Organisationseinheiten.Controls.Add(this.groupBoxOrganisationseinheiten);
			this.Organisationseinheiten.Location = new System.Drawing.Point(4, 22);
			this.Organisationseinheiten.Name = "Organisationseinheiten";
			this.Organisationseinheiten.Size = new System.Drawing.Size(868, 504);
			this.Organisationseinheiten.Text = "Organisationseinheiten";
			this.Organisationseinheiten.Padding = new System.Windows.Forms.Padding(3);
			this.Organisationseinheiten.UseVisualStyleBackColor = true;
			// 
			// Ressource
			// 
			this.Ressource.Controls.Add(this.groupBox6);
			this.Ressource.Controls.Add(this.groupBox12);
			this.Ressource.Controls.Add(this.groupBoxRessource);
			this.Ressource.Location = new System.Drawing.Point(4, 22);
			this.Ressource.Name = "Ressource";
			this.Ressource.Size = new System.Drawing.Size(868, 504);
			this.Ressource.Text = "Ressource";
			this.Ressource.Padding = new System.Windows.Forms.Padding(3);
			this.Ressource.UseVisualStyleBackColor = true;
			// 
			// Rollen
			// 
			this.Rollen.Controls.Add(this.groupBox20);
			this.Rollen.Controls.Add(this.groupBox21);
			this.Rollen.Controls.Add(this.groupBoxStelle);
			this.Rollen.Location = new System.Drawing.Point(4, 22);
			this.Rollen.Name = "Rollen";
			this.Rollen.Size = new System.Drawing.Size(868, 504);
			this.Rollen.Text = "Rollen";
			this.Rollen.Padding = new System.Windows.Forms.Padding(3);
			this.Rollen.UseVisualStyleBackColor = true;
			// 
			// Kostenstellen
			// 
			this.Kostenstellen.Controls.Add(this.groupBox15);
			this.Kostenstellen.Controls.Add(this.groupBox16);
			this.Kostenstellen.Controls.Add(this.groupBoxKostenstelle);
			this.Kostenstellen.Location = new System.Drawing.Point(4, 22);
			this.Kostenstellen.Name = "Kostenstellen";
			this.Kostenstellen.Size = new System.Drawing.Size(868, 504);
			this.Kostenstellen.Text = "Kostenstellen";
			this.Kostenstellen.Padding = new System.Windows.Forms.Padding(3);
			this.Kostenstellen.UseVisualStyleBackColor = true;
			// 
			// bt_Stufe
			// 
			this.bt_Stufe.Location = new System.Drawing.Point(12, 660);
			this.bt_Stufe.Name = "bt_Stufe";
			this.bt_Stufe.Size = new System.Drawing.Size(150, 23);
			this.bt_Stufe.Text = "Hohe Detailstufe";
			this.bt_Stufe.Visible = false;
			this.bt_Stufe.UseVisualStyleBackColor = true;
			this.bt_Stufe.Click += new System.EventHandler(this.bt_Stufe_Click);
			// 
			// btOk
			// 
			this.btOk.Location = new System.Drawing.Point(813, 660);
			this.btOk.Name = "btOk";
			this.btOk.Size = new System.Drawing.Size(75, 23);
			this.btOk.Text = "OK";
			this.btOk.UseVisualStyleBackColor = true;
			this.btOk.Click += new System.EventHandler(this.btOk_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.dtp_Anfangszeitpunkt);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.dtp_Endzeitpunkt);
			this.groupBox1.Location = new System.Drawing.Point(6, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(856, 60);
			this.groupBox1.Text = "Zeitraum";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(10, 25);
			this.label6.Name = "label6";
			this.label6.Text = "Anfangszeitpunkt:";
			this.label6.AutoSize = true;
			// 
			// dtp_Anfangszeitpunkt
			// 
			this.dtp_Anfangszeitpunkt.Location = new System.Drawing.Point(120, 21);
			this.dtp_Anfangszeitpunkt.Name = "dtp_Anfangszeitpunkt";
			this.dtp_Anfangszeitpunkt.Size = new System.Drawing.Size(200, 20);
			this.dtp_Anfangszeitpunkt.CloseUp += new System.EventHandler(this.dtp_Anfangszeitpunkt_CloseUp);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(350, 25);
			this.label7.Name = "label7";
			this.label7.Text = "Endzeitpunkt:";
			this.label7.AutoSize = true;
			// 
			// dtp_Endzeitpunkt
			// 
			this.dtp_Endzeitpunkt.Location = new System.Drawing.Point(450, 21);
			this.dtp_Endzeitpunkt.Name = "dtp_Endzeitpunkt";
			this.dtp_Endzeitpunkt.Size = new System.Drawing.Size(200, 20);
			this.dtp_Endzeitpunkt.CloseUp += new System.EventHandler(this.dtp_Endzeitpunkt_CloseUp);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.dataGridView_enthLeistung);
			this.groupBox4.Location = new System.Drawing.Point(6, 72);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(856, 110);
			this.groupBox4.Text = "Gewählte Leistung";
			// 
			// dataGridView_enthLeistung
			// 
			this.dataGridView_enthLeistung.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_enthLeistung.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.leistung,
			this.gesamtkosten,
			this.dataGridViewTextBoxColumn22});
			this.dataGridView_enthLeistung.Location = new System.Drawing.Point(6, 19);
			this.dataGridView_enthLeistung.Name = "dataGridView_enthLeistung";
			this.dataGridView_enthLeistung.RowHeadersVisible = false;
			this.dataGridView_enthLeistung.Size = new System.Drawing.Size(844, 85);
			// 
			// leistung
			// 
			this.leistung.HeaderText = "Leistung";
			this.leistung.Name = "leistung";
			this.leistung.ReadOnly = true;
			this.leistung.Width = 200;
			// 
			// gesamtkosten
			// 
			this.gesamtkosten.HeaderText = "Gesamtkosten";
			this.gesamtkosten.Name = "gesamtkosten";
			this.gesamtkosten.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn22
			// 
			this.dataGridViewTextBoxColumn22.HeaderText = "";
			this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
			this.dataGridViewTextBoxColumn22.ReadOnly = true;
			this.dataGridViewTextBoxColumn22.Width = 50;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.dataGridView_altLeistungen);
			this.groupBox5.Location = new System.Drawing.Point(6, 188);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(856, 300);
			this.groupBox5.Text = "Alternative Leistungen des Moduls";
			// 
			// dataGridView_altLeistungen
			// 
			this.dataGridView_altLeistungen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_altLeistungen.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn9,
			this.dataGridViewTextBoxColumn10,
			this.dataGridViewTextBoxColumn23,
			this.differenz,
			this.dataGridViewTextBoxColumn24});
			this.dataGridView_altLeistungen.Location = new System.Drawing.Point(6, 19);
			this.dataGridView_altLeistungen.Name = "dataGridView_altLeistungen";
			this.dataGridView_altLeistungen.RowHeadersVisible = false;
			this.dataGridView_altLeistungen.Size = new System.Drawing.Size(844, 275);
			// 
			// dataGridViewTextBoxColumn9
			// 
			this.dataGridViewTextBoxColumn9.HeaderText = "Leistung";
			this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
			this.dataGridViewTextBoxColumn9.ReadOnly = true;
			this.dataGridViewTextBoxColumn9.Width = 200;
			// 
			// dataGridViewTextBoxColumn10
			// 
			this.dataGridViewTextBoxColumn10.HeaderText = "Gesamtkosten";
			this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
			this.dataGridViewTextBoxColumn10.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn23
			// 
			this.dataGridViewTextBoxColumn23.HeaderText = "";
			this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
			this.dataGridViewTextBoxColumn23.ReadOnly = true;
			this.dataGridViewTextBoxColumn23.Width = 50;
			// 
			// differenz
			// 
			this.differenz.HeaderText = "Differenz";
			this.differenz.Name = "differenz";
			this.differenz.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn24
			// 
			this.dataGridViewTextBoxColumn24.HeaderText = "";
			this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
			this.dataGridViewTextBoxColumn24.ReadOnly = true;
			this.dataGridViewTextBoxColumn24.Width = 50;
			// 
			// dataGridView1
			// 
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn14,
			this.dataGridViewTextBoxColumn15,
			this.dataGridViewTextBoxColumn16,
			this.dataGridViewTextBoxColumn17});
			this.dataGridView1.Location = new System.Drawing.Point(6, 188);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.Size = new System.Drawing.Size(856, 300);
			this.dataGridView1.Visible = false;
			// 
			// dataGridViewTextBoxColumn14
			// 
			this.dataGridViewTextBoxColumn14.HeaderText = "Leistung";
			this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
			this.dataGridViewTextBoxColumn14.ReadOnly = true;
			this.dataGridViewTextBoxColumn14.Width = 200;
			// 
			// dataGridViewTextBoxColumn15
			// 
			this.dataGridViewTextBoxColumn15.HeaderText = "Kosten";
			this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
			this.dataGridViewTextBoxColumn15.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn16
			// 
			this.dataGridViewTextBoxColumn16.HeaderText = "Währung";
			this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
			this.dataGridViewTextBoxColumn16.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn17
			// 
			this.dataGridViewTextBoxColumn17.HeaderText = "Dauer";
			this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
			this.dataGridViewTextBoxColumn17.ReadOnly = true;
			// 
			// groupBox13
			// 
			this.groupBox13.Controls.Add(this.cb_Entwurf);
			this.groupBox13.Controls.Add(this.tb_Entwurf);
			this.groupBox13.Controls.Add(this.cb_Fertigung);
			this.groupBox13.Controls.Add(this.tb_Fertigung);
			this.groupBox13.Controls.Add(this.cb_Kauf);
			this.groupBox13.Controls.Add(this.tb_Kauf);
			this.groupBox13.Controls.Add(this.cb_Nutzung);
			this.groupBox13.Controls.Add(this.tb_Nutzung);
			this.groupBox13.Controls.Add(this.cb_Nachnutzung);
			this.groupBox13.Controls.Add(this.tb_Nachnutzung);
			this.groupBox13.Controls.Add(this.label1);
			this.groupBox13.Controls.Add(this.tb_Gesamtkosten);
			this.groupBox13.Controls.Add(this.label_Einheit);
			this.groupBox13.Location = new System.Drawing.Point(6, 6);
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.Size = new System.Drawing.Size(856, 80);
			this.groupBox13.Text = "Lebenszyklusphasen";
			// 
			// cb_Entwurf
			// 
			this.cb_Entwurf.Location = new System.Drawing.Point(10, 20);
			this.cb_Entwurf.Name = "cb_Entwurf";
			this.cb_Entwurf.Size = new System.Drawing.Size(125, 20);
			this.cb_Entwurf.Text = "Entwurf";
			this.cb_Entwurf.UseVisualStyleBackColor = true;
			this.cb_Entwurf.CheckedChanged += new System.EventHandler(this.cb_Entwurf_CheckedChanged);
			// 
			// tb_Entwurf
			// 
			this.tb_Entwurf.Location = new System.Drawing.Point(10, 46);
			this.tb_Entwurf.Name = "tb_Entwurf";
			this.tb_Entwurf.Size = new System.Drawing.Size(110, 20);
			this.tb_Entwurf.Text = "0";
			this.tb_Entwurf.ReadOnly = true;
			// 
			// cb_Fertigung
			// 
			this.cb_Fertigung.Location = new System.Drawing.Point(145, 20);
			this.cb_Fertigung.Name = "cb_Fertigung";
			this.cb_Fertigung.Size = new System.Drawing.Size(125, 20);
			this.cb_Fertigung.Text = "Fertigung";
			this.cb_Fertigung.UseVisualStyleBackColor = true;
			this.cb_Fertigung.CheckedChanged += new System.EventHandler(this.cb_Fertigung_CheckedChanged);
			// 
			// tb_Fertigung
			// 
			this.tb_Fertigung.Location = new System.Drawing.Point(145, 46);
			this.tb_Fertigung.Name = "tb_Fertigung";
			this.tb_Fertigung.Size = new System.Drawing.Size(110, 20);
			this.tb_Fertigung.Text = "0";
			this.tb_Fertigung.ReadOnly = true;
			// 
			// cb_Kauf
			// 
			this.cb_Kauf.Location = new System.Drawing.Point(280, 20);
			this.cb_Kauf.Name = "cb_Kauf";
			this.cb_Kauf.Size = new System.Drawing.Size(125, 20);
			this.cb_Kauf.Text = "Kauf";
			this.cb_Kauf.UseVisualStyleBackColor = true;
			this.cb_Kauf.CheckedChanged += new System.EventHandler(this.cb_Kauf_CheckedChanged);
			// 
			// tb_Kauf
			// 
			this.tb_Kauf.Location = new System.Drawing.Point(280, 46);
			this.tb_Kauf.Name = "tb_Kauf";
			this.tb_Kauf.Size = new System.Drawing.Size(110, 20);
			this.tb_Kauf.Text = "0";
			this.tb_Kauf.ReadOnly = true;
			// 
			// cb_Nutzung
			// 
			this.cb_Nutzung.Location = new System.Drawing.Point(415, 20);
			this.cb_Nutzung.Name = "cb_Nutzung";
			this.cb_Nutzung.Size = new System.Drawing.Size(125, 20);
			this.cb_Nutzung.Text = "Nutzung";
			this.cb_Nutzung.UseVisualStyleBackColor = true;
			this.cb_Nutzung.CheckedChanged += new System.EventHandler(this.cb_Nutzung_CheckedChanged);
			// 
			// tb_Nutzung
			// 
			this.tb_Nutzung.Location = new System.Drawing.Point(415, 46);
			this.tb_Nutzung.Name = "tb_Nutzung";
			this.tb_Nutzung.Size = new System.Drawing.Size(110, 20);
			this.tb_Nutzung.Text = "0";
			this.tb_Nutzung.ReadOnly = true;
			// 
			// cb_Nachnutzung
			// 
			this.cb_Nachnutzung.Location = new System.Drawing.Point(550, 20);
			this.cb_Nachnutzung.Name = "cb_Nachnutzung";
			this.cb_Nachnutzung.Size = new System.Drawing.Size(125, 20);
			this.cb_Nachnutzung.Text = "Nachnutzung";
			this.cb_Nachnutzung.UseVisualStyleBackColor = true;
			this.cb_Nachnutzung.CheckedChanged += new System.EventHandler(this.cb_Nachnutzung_CheckedChanged);
			// 
			// tb_Nachnutzung
			// 
			this.tb_Nachnutzung.Location = new System.Drawing.Point(550, 46);
			this.tb_Nachnutzung.Name = "tb_Nachnutzung";
			this.tb_Nachnutzung.Size = new System.Drawing.Size(110, 20);
			this.tb_Nachnutzung.Text = "0";
			this.tb_Nachnutzung.ReadOnly = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(690, 22);
			this.label1.Name = "label1";
			this.label1.Text = "Gesamt:";
			this.label1.AutoSize = true;
			// 
			// tb_Gesamtkosten
			// 
			this.tb_Gesamtkosten.Location = new System.Drawing.Point(690, 46);
			this.tb_Gesamtkosten.Name = "tb_Gesamtkosten";
			this.tb_Gesamtkosten.Size = new System.Drawing.Size(100, 20);
			this.tb_Gesamtkosten.Text = "0";
			this.tb_Gesamtkosten.ReadOnly = true;
			// 
			// label_Einheit
			// 
			this.label_Einheit.Location = new System.Drawing.Point(795, 49);
			this.label_Einheit.Name = "label_Einheit";
			this.label_Einheit.Text = "";
			this.label_Einheit.AutoSize = true;
			// 
			// groupBox14
			// 
			this.groupBox14.Controls.Add(this.bt_Kosten);
			this.groupBox14.Controls.Add(this.bt_Dauer);
			this.groupBox14.Location = new System.Drawing.Point(6, 90);
			this.groupBox14.Name = "groupBox14";
			this.groupBox14.Size = new System.Drawing.Size(856, 50);
			this.groupBox14.Text = "Anzeige";
			// 
			// bt_Kosten
			// 
			this.bt_Kosten.Location = new System.Drawing.Point(10, 18);
			this.bt_Kosten.Name = "bt_Kosten";
			this.bt_Kosten.Size = new System.Drawing.Size(85, 23);
			this.bt_Kosten.Text = "Kosten";
			this.bt_Kosten.Enabled = false;
			this.bt_Kosten.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.bt_Kosten.UseVisualStyleBackColor = true;
			this.bt_Kosten.Click += new System.EventHandler(this.bt_Kosten_Click);
			// 
			// bt_Dauer
			// 
			this.bt_Dauer.Location = new System.Drawing.Point(100, 18);
			this.bt_Dauer.Name = "bt_Dauer";
			this.bt_Dauer.Size = new System.Drawing.Size(85, 23);
			this.bt_Dauer.Text = "Dauer";
			this.bt_Dauer.UseVisualStyleBackColor = true;
			this.bt_Dauer.Click += new System.EventHandler(this.bt_Dauer_Click);
			// 
			// tabControl_Lebenszyklusphasen
			// 
			this.tabControl_Lebenszyklusphasen.Controls.Add(this.tabPage_Lebenszyklusphase_Intervall);
			this.tabControl_Lebenszyklusphasen.Controls.Add(this.tabPage_Lebenszyklusphase_Aktivitaet);
			this.tabControl_Lebenszyklusphasen.Controls.Add(this.tabPage_Lebenszyklusphase_OrgaEinheit);
			this.tabControl_Lebenszyklusphasen.Controls.Add(this.tabPage_Lebenszyklusphase_Ressource);
			this.tabControl_Lebenszyklusphasen.Controls.Add(this.tabPage_Lebenszyklusphase_Rolle);
			this.tabControl_Lebenszyklusphasen.Location = new System.Drawing.Point(6, 146);
			this.tabControl_Lebenszyklusphasen.Name = "tabControl_Lebenszyklusphasen";
			this.tabControl_Lebenszyklusphasen.SelectedIndex = 0;
			this.tabControl_Lebenszyklusphasen.Size = new System.Drawing.Size(856, 352);
			this.tabControl_Lebenszyklusphasen.SelectedIndexChanged += new System.EventHandler(this.tabControl_Lebenszyklusphasen_SelectedIndexChanged);
			// 
			// tabPage_Lebenszyklusphase_Intervall
			// 
			this.tabPage_Lebenszyklusphase_Intervall.Controls.Add(this.Intervalle);
			this.tabPage_Lebenszyklusphase_Intervall.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Lebenszyklusphase_Intervall.Name = "tabPage_Lebenszyklusphase_Intervall";
			this.tabPage_Lebenszyklusphase_Intervall.Size = new System.Drawing.Size(848, 326);
			this.tabPage_Lebenszyklusphase_Intervall.Text = "Intervall";
			this.tabPage_Lebenszyklusphase_Intervall.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Lebenszyklusphase_Intervall.UseVisualStyleBackColor = true;
			// 
			// Intervalle
			// 
			this.Intervalle.Controls.Add(this.dataGridView_Lebenszyklus_Intervalle);
			this.Intervalle.Location = new System.Drawing.Point(3, 3);
			this.Intervalle.Name = "Intervalle";
			this.Intervalle.Size = new System.Drawing.Size(842, 320);
			this.Intervalle.Text = "Intervalle";
			// 
			// dataGridView_Lebenszyklus_Intervalle
			// 
			this.dataGridView_Lebenszyklus_Intervalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_Lebenszyklus_Intervalle.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Intervall,
			this.Lzp_Intervall_Einzelkosten,
			this.Lzp_Intervalle_Waehrung,
			this.Lzp_Intervalle_Anzahl,
			this.Gesamtkosten_Aktivitaet,
			this.ColW7});
			this.dataGridView_Lebenszyklus_Intervalle.Location = new System.Drawing.Point(6, 19);
			this.dataGridView_Lebenszyklus_Intervalle.Name = "dataGridView_Lebenszyklus_Intervalle";
			this.dataGridView_Lebenszyklus_Intervalle.RowHeadersVisible = false;
			this.dataGridView_Lebenszyklus_Intervalle.Size = new System.Drawing.Size(830, 295);
			// 
			// Intervall
			// 
			this.Intervall.HeaderText = "Intervall";
			this.Intervall.Name = "Intervall";
			this.Intervall.ReadOnly = true;
			this.Intervall.Width = 200;
			// 
			// Lzp_Intervall_Einzelkosten
			// 
			this.Lzp_Intervall_Einzelkosten.HeaderText = "Einzelkosten";
			this.Lzp_Intervall_Einzelkosten.Name = "Lzp_Intervall_Einzelkosten";
			this.Lzp_Intervall_Einzelkosten.ReadOnly = true;
			this.Lzp_Intervall_Einzelkosten.Visible = false;
			// 
			// Lzp_Intervalle_Waehrung
			// 
			this.Lzp_Intervalle_Waehrung.HeaderText = "";
			this.Lzp_Intervalle_Waehrung.Name = "Lzp_Intervalle_Waehrung";
			this.Lzp_Intervalle_Waehrung.ReadOnly = true;
			this.Lzp_Intervalle_Waehrung.Width = 50;
			this.Lzp_Intervalle_Waehrung.Visible = false;
			// 
			// Lzp_Intervalle_Anzahl
			// 
			this.Lzp_Intervalle_Anzahl.HeaderText = "Anzahl";
			this.Lzp_Intervalle_Anzahl.Name = "Lzp_Intervalle_Anzahl";
			this.Lzp_Intervalle_Anzahl.ReadOnly = true;
			this.Lzp_Intervalle_Anzahl.Visible = false;
			// 
			// Gesamtkosten_Aktivitaet
			// 
			this.Gesamtkosten_Aktivitaet.HeaderText = "Gesamtkosten";
			this.Gesamtkosten_Aktivitaet.Name = "Gesamtkosten_Aktivitaet";
			this.Gesamtkosten_Aktivitaet.ReadOnly = true;
			// 
			// ColW7
			// 
			this.ColW7.HeaderText = "";
			this.ColW7.Name = "ColW7";
			this.ColW7.ReadOnly = true;
			this.ColW7.Width = 50;
			// 
			// tabPage_Lebenszyklusphase_Aktivitaet
			// 
			this.tabPage_Lebenszyklusphase_Aktivitaet.Controls.Add(this.groupBox9);
			this.tabPage_Lebenszyklusphase_Aktivitaet.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Lebenszyklusphase_Aktivitaet.Name = "tabPage_Lebenszyklusphase_Aktivitaet";
			this.tabPage_Lebenszyklusphase_Aktivitaet.Size = new System.Drawing.Size(848, 326);
			this.tabPage_Lebenszyklusphase_Aktivitaet.Text = "Aktivität";
			this.tabPage_Lebenszyklusphase_Aktivitaet.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Lebenszyklusphase_Aktivitaet.UseVisualStyleBackColor = true;
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.dataGridView_Lebenszyklus_Aktivitäten);
			this.groupBox9.Location = new System.Drawing.Point(3, 3);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(842, 320);
			this.groupBox9.Text = "Aktivitäten";
			// 
			// dataGridView_Lebenszyklus_Aktivitäten
			// 
			this.dataGridView_Lebenszyklus_Aktivitäten.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_Lebenszyklus_Aktivitäten.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Aktivität,
			this.Lzp_Aktivitaet_Einzelkosten,
			this.Column9,
			this.Lzp_Aktivitaeten_Anzahl,
			this.Gesamtkosten_Aktivität,
			this.Column10});
			this.dataGridView_Lebenszyklus_Aktivitäten.Location = new System.Drawing.Point(6, 19);
			this.dataGridView_Lebenszyklus_Aktivitäten.Name = "dataGridView_Lebenszyklus_Aktivitäten";
			this.dataGridView_Lebenszyklus_Aktivitäten.RowHeadersVisible = false;
			this.dataGridView_Lebenszyklus_Aktivitäten.Size = new System.Drawing.Size(830, 295);
			// 
			// Aktivität
			// 
			this.Aktivität.HeaderText = "Aktivität";
			this.Aktivität.Name = "Aktivität";
			this.Aktivität.ReadOnly = true;
			this.Aktivität.Width = 200;
			// 
			// Lzp_Aktivitaet_Einzelkosten
			// 
			this.Lzp_Aktivitaet_Einzelkosten.HeaderText = "Einzelkosten";
			this.Lzp_Aktivitaet_Einzelkosten.Name = "Lzp_Aktivitaet_Einzelkosten";
			this.Lzp_Aktivitaet_Einzelkosten.ReadOnly = true;
			this.Lzp_Aktivitaet_Einzelkosten.Visible = false;
			// 
			// Column9
			// 
			this.Column9.HeaderText = "";
			this.Column9.Name = "Column9";
			this.Column9.ReadOnly = true;
			this.Column9.Width = 50;
			this.Column9.Visible = false;
			// 
			// Lzp_Aktivitaeten_Anzahl
			// 
			this.Lzp_Aktivitaeten_Anzahl.HeaderText = "Anzahl";
			this.Lzp_Aktivitaeten_Anzahl.Name = "Lzp_Aktivitaeten_Anzahl";
			this.Lzp_Aktivitaeten_Anzahl.ReadOnly = true;
			this.Lzp_Aktivitaeten_Anzahl.Visible = false;
			// 
			// Gesamtkosten_Aktivität
			// 
			this.Gesamtkosten_Aktivität.HeaderText = "Gesamtkosten";
			this.Gesamtkosten_Aktivität.Name = "Gesamtkosten_Aktivität";
			this.Gesamtkosten_Aktivität.ReadOnly = true;
			// 
			// Column10
			// 
			this.Column10.HeaderText = "";
			this.Column10.Name = "Column10";
			this.Column10.ReadOnly = true;
			this.Column10.Width = 50;
			// 
			// tabPage_Lebenszyklusphase_OrgaEinheit
			// 
			this.tabPage_Lebenszyklusphase_OrgaEinheit.Controls.Add(this.groupBox10);
			this.tabPage_Lebenszyklusphase_OrgaEinheit.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Lebenszyklusphase_OrgaEinheit.Name = "tabPage_Lebenszyklusphase_OrgaEinheit";
			this.tabPage_Lebenszyklusphase_OrgaEinheit.Size = new System.Drawing.Size(848, 326);
			this.tabPage_Lebenszyklusphase_OrgaEinheit.Text = "Organisationseinheit";
			this.tabPage_Lebenszyklusphase_OrgaEinheit.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Lebenszyklusphase_OrgaEinheit.UseVisualStyleBackColor = true;
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.dataGridView_Lebenszyklus_Organisationseinheiten);
			this.groupBox10.Location = new System.Drawing.Point(3, 3);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(842, 320);
			this.groupBox10.Text = "Organisationseinheiten";
			// 
			// dataGridView_Lebenszyklus_Organisationseinheiten
			// 
			this.dataGridView_Lebenszyklus_Organisationseinheiten.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_Lebenszyklus_Organisationseinheiten.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Organisationeinheit,
			this.Lzp_OrgaEinheiten_Einzelkosten,
			this.Column11,
			this.Lzp_OrgaEinheiten_Anzahl,
			this.Gesamtkosten_Organisationeinheit,
			this.Column12});
			this.dataGridView_Lebenszyklus_Organisationseinheiten.Location = new System.Drawing.Point(6, 19);
			this.dataGridView_Lebenszyklus_Organisationseinheiten.Name = "dataGridView_Lebenszyklus_Organisationseinheiten";
			this.dataGridView_Lebenszyklus_Organisationseinheiten.RowHeadersVisible = false;
			this.dataGridView_Lebenszyklus_Organisationseinheiten.Size = new System.Drawing.Size(830, 295);
			// 
			// Organisationeinheit
			// 
			this.Organisationeinheit.HeaderText = "Organisationseinheit";
			this.Organisationeinheit.Name = "Organisationeinheit";
			this.Organisationeinheit.ReadOnly = true;
			this.Organisationeinheit.Width = 200;
			// 
			// Lzp_OrgaEinheiten_Einzelkosten
			// 
			this.Lzp_OrgaEinheiten_Einzelkosten.HeaderText = "Einzelkosten";
			this.Lzp_OrgaEinheiten_Einzelkosten.Name = "Lzp_OrgaEinheiten_Einzelkosten";
			this.Lzp_OrgaEinheiten_Einzelkosten.ReadOnly = true;
			this.Lzp_OrgaEinheiten_Einzelkosten.Visible = false;
			// 
			// Column11
			// 
			this.Column11.HeaderText = "";
			this.Column11.Name = "Column11";
			this.Column11.ReadOnly = true;
			this.Column11.Width = 50;
			this.Column11.Visible = false;
			// 
			// Lzp_OrgaEinheiten_Anzahl
			// 
			this.Lzp_OrgaEinheiten_Anzahl.HeaderText = "Anzahl";
			this.Lzp_OrgaEinheiten_Anzahl.Name = "Lzp_OrgaEinheiten_Anzahl";
			this.Lzp_OrgaEinheiten_Anzahl.ReadOnly = true;
			this.Lzp_OrgaEinheiten_Anzahl.Visible = false;
			// 
			// Gesamtkosten_Organisationeinheit
			// 
			this.Gesamtkosten_Organisationeinheit.HeaderText = "Gesamtkosten";
			this.Gesamtkosten_Organisationeinheit.Name = "Gesamtkosten_Organisationeinheit";
			this.Gesamtkosten_Organisationeinheit.ReadOnly = true;
			// 
			// Column12
			// 
			this.Column12.HeaderText = "";
			this.Column12.Name = "Column12";
			this.Column12.ReadOnly = true;
			this.Column12.Width = 50;
			// 
			// tabPage_Lebenszyklusphase_Ressource
			// 
			this.tabPage_Lebenszyklusphase_Ressource.Controls.Add(this.groupBox11);
			this.tabPage_Lebenszyklusphase_Ressource.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Lebenszyklusphase_Ressource.Name = "tabPage_Lebenszyklusphase_Ressource";
			this.tabPage_Lebenszyklusphase_Ressource.Size = new System.Drawing.Size(848, 326);
			this.tabPage_Lebenszyklusphase_Ressource.Text = "Ressource";
			this.tabPage_Lebenszyklusphase_Ressource.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Lebenszyklusphase_Ressource.UseVisualStyleBackColor = true;
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.dataGridView_Lebenszyklus_Ressourcen);
			this.groupBox11.Location = new System.Drawing.Point(3, 3);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(842, 320);
			this.groupBox11.Text = "Ressourcen";
			// 
			// dataGridView_Lebenszyklus_Ressourcen
			// 
			this.dataGridView_Lebenszyklus_Ressourcen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_Lebenszyklus_Ressourcen.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Ressourcen,
			this.Lzp_Ressource_Einzelkosten,
			this.Column13,
			this.Lzp_Ressourcen_Anzahl,
			this.Gesamtkosten_Ressourcen,
			this.Column14});
			this.dataGridView_Lebenszyklus_Ressourcen.Location = new System.Drawing.Point(6, 19);
			this.dataGridView_Lebenszyklus_Ressourcen.Name = "dataGridView_Lebenszyklus_Ressourcen";
			this.dataGridView_Lebenszyklus_Ressourcen.RowHeadersVisible = false;
			this.dataGridView_Lebenszyklus_Ressourcen.Size = new System.Drawing.Size(830, 295);
			// 
			// Ressourcen
			// 
			this.Ressourcen.HeaderText = "Ressource";
			this.Ressourcen.Name = "Ressourcen";
			this.Ressourcen.ReadOnly = true;
			this.Ressourcen.Width = 200;
			// 
			// Lzp_Ressource_Einzelkosten
			// 
			this.Lzp_Ressource_Einzelkosten.HeaderText = "Einzelkosten";
			this.Lzp_Ressource_Einzelkosten.Name = "Lzp_Ressource_Einzelkosten";
			this.Lzp_Ressource_Einzelkosten.ReadOnly = true;
			this.Lzp_Ressource_Einzelkosten.Visible = false;
			// 
			// Column13
			// 
			this.Column13.HeaderText = "";
			this.Column13.Name = "Column13";
			this.Column13.ReadOnly = true;
			this.Column13.Width = 50;
			this.Column13.Visible = false;
			// 
			// Lzp_Ressourcen_Anzahl
			// 
			this.Lzp_Ressourcen_Anzahl.HeaderText = "Anzahl";
			this.Lzp_Ressourcen_Anzahl.Name = "Lzp_Ressourcen_Anzahl";
			this.Lzp_Ressourcen_Anzahl.ReadOnly = true;
			this.Lzp_Ressourcen_Anzahl.Visible = false;
			// 
			// Gesamtkosten_Ressourcen
			// 
			this.Gesamtkosten_Ressourcen.HeaderText = "Gesamtkosten";
			this.Gesamtkosten_Ressourcen.Name = "Gesamtkosten_Ressourcen";
			this.Gesamtkosten_Ressourcen.ReadOnly = true;
			// 
			// Column14
			// 
			this.Column14.HeaderText = "";
			this.Column14.Name = "Column14";
			this.Column14.ReadOnly = true;
			this.Column14.Width = 50;
			// 
			// tabPage_Lebenszyklusphase_Rolle
			// 
			this.tabPage_Lebenszyklusphase_Rolle.Controls.Add(this.groupBox19);
			this.tabPage_Lebenszyklusphase_Rolle.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Lebenszyklusphase_Rolle.Name = "tabPage_Lebenszyklusphase_Rolle";
			this.tabPage_Lebenszyklusphase_Rolle.Size = new System.Drawing.Size(848, 326);
			this.tabPage_Lebenszyklusphase_Rolle.Text = "Rolle";
			this.tabPage_Lebenszyklusphase_Rolle.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Lebenszyklusphase_Rolle.UseVisualStyleBackColor = true;
			// 
			// groupBox19
			// 
			this.groupBox19.Controls.Add(this.dataGridView_Lebenszyklus_Rollen);
			this.groupBox19.Location = new System.Drawing.Point(3, 3);
			this.groupBox19.Name = "groupBox19";
			this.groupBox19.Size = new System.Drawing.Size(842, 320);
			this.groupBox19.Text = "Rollen";
			// 
			// dataGridView_Lebenszyklus_Rollen
			// 
			this.dataGridView_Lebenszyklus_Rollen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_Lebenszyklus_Rollen.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn11,
			this.Lzp_Stellen_Einzelkosten,
			this.Column15,
			this.Lzp_Stellen_Anzahl,
			this.dataGridViewTextBoxColumn12,
			this.Column16});
			this.dataGridView_Lebenszyklus_Rollen.Location = new System.Drawing.Point(6, 19);
			this.dataGridView_Lebenszyklus_Rollen.Name = "dataGridView_Lebenszyklus_Rollen";
			this.dataGridView_Lebenszyklus_Rollen.RowHeadersVisible = false;
			this.dataGridView_Lebenszyklus_Rollen.Size = new System.Drawing.Size(830, 295);
			// 
			// dataGridViewTextBoxColumn11
			// 
			this.dataGridViewTextBoxColumn11.HeaderText = "Stelle";
			this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
			this.dataGridViewTextBoxColumn11.ReadOnly = true;
			this.dataGridViewTextBoxColumn11.Width = 200;
			// 
			// Lzp_Stellen_Einzelkosten
			// 
			this.Lzp_Stellen_Einzelkosten.HeaderText = "Einzelkosten";
			this.Lzp_Stellen_Einzelkosten.Name = "Lzp_Stellen_Einzelkosten";
			this.Lzp_Stellen_Einzelkosten.ReadOnly = true;
			this.Lzp_Stellen_Einzelkosten.Visible = false;
			// 
			// Column15
			// 
			this.Column15.HeaderText = "";
			this.Column15.Name = "Column15";
			this.Column15.ReadOnly = true;
			this.Column15.Width = 50;
			this.Column15.Visible = false;
			// 
			// Lzp_Stellen_Anzahl
			// 
			this.Lzp_Stellen_Anzahl.HeaderText = "Anzahl";
			this.Lzp_Stellen_Anzahl.Name = "Lzp_Stellen_Anzahl";
			this.Lzp_Stellen_Anzahl.ReadOnly = true;
			this.Lzp_Stellen_Anzahl.Visible = false;
			// 
			// dataGridViewTextBoxColumn12
			// 
			this.dataGridViewTextBoxColumn12.HeaderText = "Gesamtkosten";
			this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
			this.dataGridViewTextBoxColumn12.ReadOnly = true;
			// 
			// Column16
			// 
			this.Column16.HeaderText = "";
			this.Column16.Name = "Column16";
			this.Column16.ReadOnly = true;
			this.Column16.Width = 50;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.comboBoxAktivitaeten);
			this.groupBox2.Location = new System.Drawing.Point(6, 6);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(560, 55);
			this.groupBox2.Text = "Auswahl";
			// 
			// comboBoxAktivitaeten
			// 
			this.comboBoxAktivitaeten.Location = new System.Drawing.Point(10, 20);
			this.comboBoxAktivitaeten.Name = "comboBoxAktivitaeten";
			this.comboBoxAktivitaeten.Size = new System.Drawing.Size(530, 21);
			this.comboBoxAktivitaeten.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAktivitaeten.SelectedIndexChanged += new System.EventHandler(this.comboBoxAktivitaeten_SelectedIndexChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.textBoxAktivitaten);
			this.groupBox3.Location = new System.Drawing.Point(572, 6);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(290, 55);
			this.groupBox3.Text = "Gesamtkosten";
			// 
			// textBoxAktivitaten
			// 
			this.textBoxAktivitaten.Location = new System.Drawing.Point(10, 20);
			this.textBoxAktivitaten.Name = "textBoxAktivitaten";
			this.textBoxAktivitaten.Size = new System.Drawing.Size(270, 20);
			this.textBoxAktivitaten.ReadOnly = true;
			// 
			// groupBoxAktivitaten
			// 
			this.groupBoxAktivitaten.Controls.Add(this.groupBoxAktivitaten_Res);
			this.groupBoxAktivitaten.Controls.Add(this.groupBoxAktivitaten_Org);
			this.groupBoxAktivitaten.Location = new System.Drawing.Point(6, 66);
			this.groupBoxAktivitaten.Name = "groupBoxAktivitaten";
			this.groupBoxAktivitaten.Size = new System.Drawing.Size(856, 432);
			this.groupBoxAktivitaten.Text = "Aktivität(en)";
			// 
			// groupBoxAktivitaten_Res
			// 
			this.groupBoxAktivitaten_Res.Controls.Add(this.dataGridViewAktivitaet_Res);
			this.groupBoxAktivitaten_Res.Location = new System.Drawing.Point(6, 19);
			this.groupBoxAktivitaten_Res.Name = "groupBoxAktivitaten_Res";
			this.groupBoxAktivitaten_Res.Size = new System.Drawing.Size(844, 200);
			this.groupBoxAktivitaten_Res.Text = "Ressourcen";
			// 
			// dataGridViewAktivitaet_Res
			// 
			this.dataGridViewAktivitaet_Res.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewAktivitaet_Res.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn13,
			this.ColumnEinzelkosten,
			this.Column5,
			this.ColumnMenge_Res,
			this.ColumnGesamtkosten_Res,
			this.Column6});
			this.dataGridViewAktivitaet_Res.Location = new System.Drawing.Point(6, 19);
			this.dataGridViewAktivitaet_Res.Name = "dataGridViewAktivitaet_Res";
			this.dataGridViewAktivitaet_Res.RowHeadersVisible = false;
			this.dataGridViewAktivitaet_Res.Size = new System.Drawing.Size(832, 175);
			// 
			// dataGridViewTextBoxColumn13
			// 
			this.dataGridViewTextBoxColumn13.HeaderText = "Ressource";
			this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
			this.dataGridViewTextBoxColumn13.ReadOnly = true;
			this.dataGridViewTextBoxColumn13.Width = 200;
			// 
			// ColumnEinzelkosten
			// 
			this.ColumnEinzelkosten.HeaderText = "Kosten pro ME";
			this.ColumnEinzelkosten.Name = "ColumnEinzelkosten";
			this.ColumnEinzelkosten.ReadOnly = true;
			// 
			// Column5
			// 
			this.Column5.HeaderText = "";
			this.Column5.Name = "Column5";
			this.Column5.ReadOnly = true;
			this.Column5.Width = 50;
			// 
			// ColumnMenge_Res
			// 
			this.ColumnMenge_Res.HeaderText = "Menge";
			this.ColumnMenge_Res.Name = "ColumnMenge_Res";
			this.ColumnMenge_Res.ReadOnly = true;
			// 
			// ColumnGesamtkosten_Res
			// 
			this.ColumnGesamtkosten_Res.HeaderText = "Gesamtkosten";
			this.ColumnGesamtkosten_Res.Name = "ColumnGesamtkosten_Res";
			this.ColumnGesamtkosten_Res.ReadOnly = true;
			// 
			// Column6
			// 
			this.Column6.HeaderText = "";
			this.Column6.Name = "Column6";
			this.Column6.ReadOnly = true;
			this.Column6.Width = 50;
			// 
			// groupBoxAktivitaten_Org
			// 
			this.groupBoxAktivitaten_Org.Controls.Add(this.dataGridViewAktivitaet_Org);
			this.groupBoxAktivitaten_Org.Location = new System.Drawing.Point(6, 224);
			this.groupBoxAktivitaten_Org.Name = "groupBoxAktivitaten_Org";
			this.groupBoxAktivitaten_Org.Size = new System.Drawing.Size(844, 200);
			this.groupBoxAktivitaten_Org.Text = "Rollen";
			// 
			// dataGridViewAktivitaet_Org
			// 
			this.dataGridViewAktivitaet_Org.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewAktivitaet_Org.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColumnOrgaeinheit,
			this.ColumnKosten,
			this.Column3,
			this.ColumnWiederhoung,
			this.ColumnGesamtkosten_Org,
			this.Column4});
			this.dataGridViewAktivitaet_Org.Location = new System.Drawing.Point(6, 19);
			this.dataGridViewAktivitaet_Org.Name = "dataGridViewAktivitaet_Org";
			this.dataGridViewAktivitaet_Org.RowHeadersVisible = false;
			this.dataGridViewAktivitaet_Org.Size = new System.Drawing.Size(832, 175);
			// 
			// ColumnOrgaeinheit
			// 
			this.ColumnOrgaeinheit.HeaderText = "Stelle";
			this.ColumnOrgaeinheit.Name = "ColumnOrgaeinheit";
			this.ColumnOrgaeinheit.ReadOnly = true;
			this.ColumnOrgaeinheit.Width = 200;
			// 
			// ColumnKosten
			// 
			this.ColumnKosten.HeaderText = "Stundensatz";
			this.ColumnKosten.Name = "ColumnKosten";
			this.ColumnKosten.ReadOnly = true;
			// 
			// Column3
			// 
			this.Column3.HeaderText = "";
			this.Column3.Name = "Column3";
			this.Column3.ReadOnly = true;
			this.Column3.Width = 50;
			// 
			// ColumnWiederhoung
			// 
			this.ColumnWiederhoung.HeaderText = "Stundenzahl";
			this.ColumnWiederhoung.Name = "ColumnWiederhoung";
			this.ColumnWiederhoung.ReadOnly = true;
			// 
			// ColumnGesamtkosten_Org
			// 
			this.ColumnGesamtkosten_Org.HeaderText = "Gesamtkosten";
			this.ColumnGesamtkosten_Org.Name = "ColumnGesamtkosten_Org";
			this.ColumnGesamtkosten_Org.ReadOnly = true;
			// 
			// Column4
			// 
			this.Column4.HeaderText = "";
			this.Column4.Name = "Column4";
			this.Column4.ReadOnly = true;
			this.Column4.Width = 50;
			// 
			// groupBox17
			// 
			this.groupBox17.Controls.Add(this.label23);
			this.groupBox17.Controls.Add(this.comboBoxOrganisationseinheiten);
			this.groupBox17.Location = new System.Drawing.Point(6, 6);
			this.groupBox17.Name = "groupBox17";
			this.groupBox17.Size = new System.Drawing.Size(560, 55);
			this.groupBox17.Text = "Auswahl";
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(10, 23);
			this.label23.Name = "label23";
			this.label23.Text = "Organisationseinheit:";
			this.label23.AutoSize = true;
			// 
			// comboBoxOrganisationseinheiten
			// 
			this.comboBoxOrganisationseinheiten.Location = new System.Drawing.Point(130, 20);
			this.comboBoxOrganisationseinheiten.Name = "comboBoxOrganisationseinheiten";
			this.comboBoxOrganisationseinheiten.Size = new System.Drawing.Size(410, 21);
			this.comboBoxOrganisationseinheiten.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOrganisationseinheiten.SelectedIndexChanged += new System.EventHandler(this.comboBoxOrganisationseinheiten_SelectedIndexChanged);
			// 
			// groupBox18
			// 
			this.groupBox18.Controls.Add(this.textBoxOrganisationseinheiten);
			this.groupBox18.Location = new System.Drawing.Point(572, 6);
			this.groupBox18.Name = "groupBox18";
			this.groupBox18.Size = new System.Drawing.Size(290, 55);
			this.groupBox18.Text = "Gesamtkosten";
			// 
			// textBoxOrganisationseinheiten
			// 
			this.textBoxOrganisationseinheiten.Location = new System.Drawing.Point(10, 20);
			this.textBoxOrganisationseinheiten.Name = "textBoxOrganisationseinheiten";
			this.textBoxOrganisationseinheiten.Size = new System.Drawing.Size(270, 20);
			this.textBoxOrganisationseinheiten.ReadOnly = true;
			// 
			// groupBoxOrganisationseinheiten
			// 
			this.groupBoxOrganisationseinheiten.Controls.Add(this.dataGridViewOrganisationseinheiten);
			this.groupBoxOrganisationseinheiten.Location = new System.Drawing.Point(6, 66);
			this.groupBoxOrganisationseinheiten.Name = "groupBoxOrganisationseinheiten";
			this.groupBoxOrganisationseinheiten.Size = new System.Drawing.Size(856, 432);
			this.groupBoxOrganisationseinheiten.Text = "Organisationseinheit";
			// 
			// dataGridViewOrganisationseinheiten
			// 
			this.dataGridViewOrganisationseinheiten.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewOrganisationseinheiten.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Stelle,
			this.Studenzahl,
			this.Column7,
			this.stundenzahl_Organisationseinheit,
			this.Gesamtkosten_Org,
			this.Column8});
			this.dataGridViewOrganisationseinheiten.Location = new System.Drawing.Point(6, 19);
			this.dataGridViewOrganisationseinheiten.Name = "dataGridViewOrganisationseinheiten";
			this.dataGridViewOrganisationseinheiten.RowHeadersVisible = false;
			this.dataGridViewOrganisationseinheiten.Size = new System.Drawing.Size(844, 407);
			// 
			// Stelle
			// 
			this.Stelle.HeaderText = "Stelle";
			this.Stelle.Name = "Stelle";
			this.Stelle.ReadOnly = true;
			this.Stelle.Width = 200;
			// 
			// Studenzahl
			// 
			this.Studenzahl.HeaderText = "Stundensatz";
			this.Studenzahl.Name = "Studenzahl";
			this.Studenzahl.ReadOnly = true;
			// 
			// Column7
			// 
			this.Column7.HeaderText = "";
			this.Column7.Name = "Column7";
			this.Column7.ReadOnly = true;
			this.Column7.Width = 50;
			// 
			// stundenzahl_Organisationseinheit
			// 
			this.stundenzahl_Organisationseinheit.HeaderText = "Stundenzahl";
			this.stundenzahl_Organisationseinheit.Name = "stundenzahl_Organisationseinheit";
			this.stundenzahl_Organisationseinheit.ReadOnly = true;
			// 
			// Gesamtkosten_Org
			// 
			this.Gesamtkosten_Org.HeaderText = "Gesamtkosten";
			this.Gesamtkosten_Org.Name = "Gesamtkosten_Org";
			this.Gesamtkosten_Org.ReadOnly = true;
			// 
			// Column8
			// 
			this.Column8.HeaderText = "";
			this.Column8.Name = "Column8";
			this.Column8.ReadOnly = true;
			this.Column8.Width = 50;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.comboBoxRessourcen);
			this.groupBox6.Location = new System.Drawing.Point(6, 6);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(560, 55);
			this.groupBox6.Text = "Auswahl";
			// 
			// comboBoxRessourcen
			// 
			this.comboBoxRessourcen.Location = new System.Drawing.Point(10, 20);
			this.comboBoxRessourcen.Name = "comboBoxRessourcen";
			this.comboBoxRessourcen.Size = new System.Drawing.Size(530, 21);
			this.comboBoxRessourcen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRessourcen.SelectedIndexChanged += new System.EventHandler(this.comboBoxRessourcen_SelectedIndexChanged);
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.textBoxRessource);
			this.groupBox12.Location = new System.Drawing.Point(572, 6);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new System.Drawing.Size(290, 55);
			this.groupBox12.Text = "Gesamtkosten";
			// 
			// textBoxRessource
			// 
			this.textBoxRessource.Location = new System.Drawing.Point(10, 20);
			this.textBoxRessource.Name = "textBoxRessource";
			this.textBoxRessource.Size = new System.Drawing.Size(270, 20);
			this.textBoxRessource.ReadOnly = true;
			// 
			// groupBoxRessource
			// 
			this.groupBoxRessource.Controls.Add(this.dataGridViewRessource);
			this.groupBoxRessource.Location = new System.Drawing.Point(6, 66);
			this.groupBoxRessource.Name = "groupBoxRessource";
			this.groupBoxRessource.Size = new System.Drawing.Size(856, 432);
			this.groupBoxRessource.Text = "Ressource";
			// 
			// dataGridViewRessource
			// 
			this.dataGridViewRessource.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewRessource.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColumnRessource,
			this.ColumnEinzelkosten_res,
			this.Column1,
			this.ColumnMenge,
			this.ColumnGesamtkosten,
			this.Column2});
			this.dataGridViewRessource.Location = new System.Drawing.Point(6, 19);
			this.dataGridViewRessource.Name = "dataGridViewRessource";
			this.dataGridViewRessource.RowHeadersVisible = false;
			this.dataGridViewRessource.Size = new System.Drawing.Size(844, 407);
			// 
			// ColumnRessource
			// 
			this.ColumnRessource.HeaderText = "Ressource";
			this.ColumnRessource.Name = "ColumnRessource";
			this.ColumnRessource.ReadOnly = true;
			this.ColumnRessource.Width = 200;
			// 
			// ColumnEinzelkosten_res
			// 
			this.ColumnEinzelkosten_res.HeaderText = "Kosten pro ME";
			this.ColumnEinzelkosten_res.Name = "ColumnEinzelkosten_res";
			this.ColumnEinzelkosten_res.ReadOnly = true;
			// 
			// Column1
			// 
			this.Column1.HeaderText = "";
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			this.Column1.Width = 50;
			// 
			// ColumnMenge
			// 
			this.ColumnMenge.HeaderText = "Menge";
			this.ColumnMenge.Name = "ColumnMenge";
			this.ColumnMenge.ReadOnly = true;
			// 
			// ColumnGesamtkosten
			// 
			this.ColumnGesamtkosten.HeaderText = "Gesamtkosten";
			this.ColumnGesamtkosten.Name = "ColumnGesamtkosten";
			this.ColumnGesamtkosten.ReadOnly = true;
			// 
			// Column2
			// 
			this.Column2.HeaderText = "";
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			this.Column2.Width = 50;
			// 
			// groupBox20
			// 
			this.groupBox20.Controls.Add(this.comboBoxStellen);
			this.groupBox20.Location = new System.Drawing.Point(6, 6);
			this.groupBox20.Name = "groupBox20";
			this.groupBox20.Size = new System.Drawing.Size(560, 55);
			this.groupBox20.Text = "Auswahl";
			// 
			// comboBoxStellen
			// 
			this.comboBoxStellen.Location = new System.Drawing.Point(10, 20);
			this.comboBoxStellen.Name = "comboBoxStellen";
			this.comboBoxStellen.Size = new System.Drawing.Size(530, 21);
			this.comboBoxStellen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStellen.SelectedIndexChanged += new System.EventHandler(this.comboBoxStellen_SelectedIndexChanged_1);
			// 
			// groupBox21
			// 
			this.groupBox21.Controls.Add(this.textBoxStelle);
			this.groupBox21.Location = new System.Drawing.Point(572, 6);
			this.groupBox21.Name = "groupBox21";
			this.groupBox21.Size = new System.Drawing.Size(290, 55);
			this.groupBox21.Text = "Gesamtkosten";
			// 
			// textBoxStelle
			// 
			this.textBoxStelle.Location = new System.Drawing.Point(10, 20);
			this.textBoxStelle.Name = "textBoxStelle";
			this.textBoxStelle.Size = new System.Drawing.Size(270, 20);
			this.textBoxStelle.ReadOnly = true;
			// 
			// groupBoxStelle
			// 
			this.groupBoxStelle.Controls.Add(this.dataGridViewStelle);
			this.groupBoxStelle.Location = new System.Drawing.Point(6, 66);
			this.groupBoxStelle.Name = "groupBoxStelle";
			this.groupBoxStelle.Size = new System.Drawing.Size(856, 432);
			this.groupBoxStelle.Text = "Rolle";
			// 
			// dataGridViewStelle
			// 
			this.dataGridViewStelle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewStelle.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn18,
			this.dataGridViewTextBoxColumn19,
			this.ColW5,
			this.dataGridViewTextBoxColumn20,
			this.dataGridViewTextBoxColumn21,
			this.ColW6});
			this.dataGridViewStelle.Location = new System.Drawing.Point(6, 19);
			this.dataGridViewStelle.Name = "dataGridViewStelle";
			this.dataGridViewStelle.RowHeadersVisible = false;
			this.dataGridViewStelle.Size = new System.Drawing.Size(844, 407);
			// 
			// dataGridViewTextBoxColumn18
			// 
			this.dataGridViewTextBoxColumn18.HeaderText = "Stelle";
			this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
			this.dataGridViewTextBoxColumn18.ReadOnly = true;
			this.dataGridViewTextBoxColumn18.Width = 200;
			// 
			// dataGridViewTextBoxColumn19
			// 
			this.dataGridViewTextBoxColumn19.HeaderText = "Stundensatz";
			this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
			this.dataGridViewTextBoxColumn19.ReadOnly = true;
			// 
			// ColW5
			// 
			this.ColW5.HeaderText = "";
			this.ColW5.Name = "ColW5";
			this.ColW5.ReadOnly = true;
			this.ColW5.Width = 50;
			// 
			// dataGridViewTextBoxColumn20
			// 
			this.dataGridViewTextBoxColumn20.HeaderText = "Stundenzahl";
			this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
			this.dataGridViewTextBoxColumn20.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn21
			// 
			this.dataGridViewTextBoxColumn21.HeaderText = "Gesamtkosten";
			this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
			this.dataGridViewTextBoxColumn21.ReadOnly = true;
			// 
			// ColW6
			// 
			this.ColW6.HeaderText = "";
			this.ColW6.Name = "ColW6";
			this.ColW6.ReadOnly = true;
			this.ColW6.Width = 50;
			// 
			// groupBox15
			// 
			this.groupBox15.Controls.Add(this.comboBoxKostenstelle);
			this.groupBox15.Location = new System.Drawing.Point(6, 6);
			this.groupBox15.Name = "groupBox15";
			this.groupBox15.Size = new System.Drawing.Size(560, 55);
			this.groupBox15.Text = "Auswahl";
			// 
			// comboBoxKostenstelle
			// 
			this.comboBoxKostenstelle.Location = new System.Drawing.Point(10, 20);
			this.comboBoxKostenstelle.Name = "comboBoxKostenstelle";
			this.comboBoxKostenstelle.Size = new System.Drawing.Size(530, 21);
			this.comboBoxKostenstelle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxKostenstelle.SelectedIndexChanged += new System.EventHandler(this.comboBoxKostenstelle_SelectedIndexChanged);
			// 
			// groupBox16
			// 
			this.groupBox16.Controls.Add(this.textBoxKostenstelle);
			this.groupBox16.Location = new System.Drawing.Point(572, 6);
			this.groupBox16.Name = "groupBox16";
			this.groupBox16.Size = new System.Drawing.Size(290, 55);
			this.groupBox16.Text = "Gesamtkosten";
			// 
			// textBoxKostenstelle
			// 
			this.textBoxKostenstelle.Location = new System.Drawing.Point(10, 20);
			this.textBoxKostenstelle.Name = "textBoxKostenstelle";
			this.textBoxKostenstelle.Size = new System.Drawing.Size(270, 20);
			this.textBoxKostenstelle.ReadOnly = true;
			// 
			// groupBoxKostenstelle
			// 
			this.groupBoxKostenstelle.Controls.Add(this.groupBoxKostenstelle_Ressourcen);
			this.groupBoxKostenstelle.Controls.Add(this.groupBoxKostenstelle_Rollen);
			this.groupBoxKostenstelle.Location = new System.Drawing.Point(6, 66);
			this.groupBoxKostenstelle.Name = "groupBoxKostenstelle";
			this.groupBoxKostenstelle.Size = new System.Drawing.Size(856, 432);
			this.groupBoxKostenstelle.Text = "Kostenstelle";
			// 
			// groupBoxKostenstelle_Ressourcen
			// 
			this.groupBoxKostenstelle_Ressourcen.Controls.Add(this.dataGridViewKostenstelle_Ressourcen);
			this.groupBoxKostenstelle_Ressourcen.Location = new System.Drawing.Point(6, 19);
			this.groupBoxKostenstelle_Ressourcen.Name = "groupBoxKostenstelle_Ressourcen";
			this.groupBoxKostenstelle_Ressourcen.Size = new System.Drawing.Size(844, 200);
			this.groupBoxKostenstelle_Ressourcen.Text = "Ressourcen";
			// 
			// dataGridViewKostenstelle_Ressourcen
			// 
			this.dataGridViewKostenstelle_Ressourcen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewKostenstelle_Ressourcen.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn1,
			this.dataGridViewTextBoxColumn3,
			this.colW,
			this.dataGridViewTextBoxColumn2,
			this.dataGridViewTextBoxColumn4,
			this.ColW2});
			this.dataGridViewKostenstelle_Ressourcen.Location = new System.Drawing.Point(6, 19);
			this.dataGridViewKostenstelle_Ressourcen.Name = "dataGridViewKostenstelle_Ressourcen";
			this.dataGridViewKostenstelle_Ressourcen.RowHeadersVisible = false;
			this.dataGridViewKostenstelle_Ressourcen.Size = new System.Drawing.Size(832, 175);
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.HeaderText = "Ressource";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.Width = 200;
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.HeaderText = "Kosten pro ME";
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.ReadOnly = true;
			// 
			// colW
			// 
			this.colW.HeaderText = "";
			this.colW.Name = "colW";
			this.colW.ReadOnly = true;
			this.colW.Width = 50;
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.HeaderText = "Menge";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn4
			// 
			this.dataGridViewTextBoxColumn4.HeaderText = "Gesamtkosten";
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			this.dataGridViewTextBoxColumn4.ReadOnly = true;
			// 
			// ColW2
			// 
			this.ColW2.HeaderText = "";
			this.ColW2.Name = "ColW2";
			this.ColW2.ReadOnly = true;
			this.ColW2.Width = 50;
			// 
			// groupBoxKostenstelle_Rollen
			// 
			this.groupBoxKostenstelle_Rollen.Controls.Add(this.dataGridViewKostenstelle_Rollen);
			this.groupBoxKostenstelle_Rollen.Location = new System.Drawing.Point(6, 224);
			this.groupBoxKostenstelle_Rollen.Name = "groupBoxKostenstelle_Rollen";
			this.groupBoxKostenstelle_Rollen.Size = new System.Drawing.Size(844, 200);
			this.groupBoxKostenstelle_Rollen.Text = "Rollen";
			// 
			// dataGridViewKostenstelle_Rollen
			// 
			this.dataGridViewKostenstelle_Rollen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewKostenstelle_Rollen.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn5,
			this.dataGridViewTextBoxColumn7,
			this.ColW3,
			this.dataGridViewTextBoxColumn6,
			this.dataGridViewTextBoxColumn8,
			this.ColW4});
			this.dataGridViewKostenstelle_Rollen.Location = new System.Drawing.Point(6, 19);
			this.dataGridViewKostenstelle_Rollen.Name = "dataGridViewKostenstelle_Rollen";
			this.dataGridViewKostenstelle_Rollen.RowHeadersVisible = false;
			this.dataGridViewKostenstelle_Rollen.Size = new System.Drawing.Size(832, 175);
			// 
			// dataGridViewTextBoxColumn5
			// 
			this.dataGridViewTextBoxColumn5.HeaderText = "Stelle";
			this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
			this.dataGridViewTextBoxColumn5.ReadOnly = true;
			this.dataGridViewTextBoxColumn5.Width = 200;
			// 
			// dataGridViewTextBoxColumn7
			// 
			this.dataGridViewTextBoxColumn7.HeaderText = "Stundensatz";
			this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
			this.dataGridViewTextBoxColumn7.ReadOnly = true;
			// 
			// ColW3
			// 
			this.ColW3.HeaderText = "";
			this.ColW3.Name = "ColW3";
			this.ColW3.ReadOnly = true;
			this.ColW3.Width = 50;
			// 
			// dataGridViewTextBoxColumn6
			// 
			this.dataGridViewTextBoxColumn6.HeaderText = "Stundenzahl";
			this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
			this.dataGridViewTextBoxColumn6.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn8
			// 
			this.dataGridViewTextBoxColumn8.HeaderText = "Gesamtkosten";
			this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
			this.dataGridViewTextBoxColumn8.ReadOnly = true;
			// 
			// ColW4
			// 
			this.ColW4.HeaderText = "";
			this.ColW4.Name = "ColW4";
			this.ColW4.ReadOnly = true;
			this.ColW4.Width = 50;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// printDialog1
			// 
			this.printDialog1.UseEXDialog = true;
			// 
			// Analysetool
			// 
			this.ClientSize = new System.Drawing.Size(900, 695);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox8);
			this.Controls.Add(this.groupBox22);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.bt_Stufe);
			this.Controls.Add(this.btOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.Name = "Analysetool";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Kostenkalkulation";
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_enthLeistung)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_altLeistungen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Lebenszyklus_Intervalle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Lebenszyklus_Aktivitäten)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Lebenszyklus_Organisationseinheiten)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Lebenszyklus_Ressourcen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Lebenszyklus_Rollen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAktivitaet_Res)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAktivitaet_Org)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewOrganisationseinheiten)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewRessource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewStelle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewKostenstelle_Ressourcen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewKostenstelle_Rollen)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.groupBox22.ResumeLayout(false);
			this.groupBox22.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabControl1.PerformLayout();
			this.Allgemein.ResumeLayout(false);
			this.Allgemein.PerformLayout();
			this.Lebenszyklusphasen.ResumeLayout(false);
			this.Lebenszyklusphasen.PerformLayout();
			this.Aktivitaeten.ResumeLayout(false);
			this.Aktivitaeten.PerformLayout();
			this.Organisationseinheiten.ResumeLayout(false);
			this.Organisationseinheiten.PerformLayout();
			this.Ressource.ResumeLayout(false);
			this.Ressource.PerformLayout();
			this.Rollen.ResumeLayout(false);
			this.Rollen.PerformLayout();
			this.Kostenstellen.ResumeLayout(false);
			this.Kostenstellen.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox13.ResumeLayout(false);
			this.groupBox13.PerformLayout();
			this.groupBox14.ResumeLayout(false);
			this.groupBox14.PerformLayout();
			this.tabControl_Lebenszyklusphasen.ResumeLayout(false);
			this.tabControl_Lebenszyklusphasen.PerformLayout();
			this.tabPage_Lebenszyklusphase_Intervall.ResumeLayout(false);
			this.tabPage_Lebenszyklusphase_Intervall.PerformLayout();
			this.Intervalle.ResumeLayout(false);
			this.Intervalle.PerformLayout();
			this.tabPage_Lebenszyklusphase_Aktivitaet.ResumeLayout(false);
			this.tabPage_Lebenszyklusphase_Aktivitaet.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.tabPage_Lebenszyklusphase_OrgaEinheit.ResumeLayout(false);
			this.tabPage_Lebenszyklusphase_OrgaEinheit.PerformLayout();
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.tabPage_Lebenszyklusphase_Ressource.ResumeLayout(false);
			this.tabPage_Lebenszyklusphase_Ressource.PerformLayout();
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			this.tabPage_Lebenszyklusphase_Rolle.ResumeLayout(false);
			this.tabPage_Lebenszyklusphase_Rolle.PerformLayout();
			this.groupBox19.ResumeLayout(false);
			this.groupBox19.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBoxAktivitaten.ResumeLayout(false);
			this.groupBoxAktivitaten.PerformLayout();
			this.groupBoxAktivitaten_Res.ResumeLayout(false);
			this.groupBoxAktivitaten_Res.PerformLayout();
			this.groupBoxAktivitaten_Org.ResumeLayout(false);
			this.groupBoxAktivitaten_Org.PerformLayout();
			this.groupBox17.ResumeLayout(false);
			this.groupBox17.PerformLayout();
			this.groupBox18.ResumeLayout(false);
			this.groupBox18.PerformLayout();
			this.groupBoxOrganisationseinheiten.ResumeLayout(false);
			this.groupBoxOrganisationseinheiten.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox12.ResumeLayout(false);
			this.groupBox12.PerformLayout();
			this.groupBoxRessource.ResumeLayout(false);
			this.groupBoxRessource.PerformLayout();
			this.groupBox20.ResumeLayout(false);
			this.groupBox20.PerformLayout();
			this.groupBox21.ResumeLayout(false);
			this.groupBox21.PerformLayout();
			this.groupBoxStelle.ResumeLayout(false);
			this.groupBoxStelle.PerformLayout();
			this.groupBox15.ResumeLayout(false);
			this.groupBox15.PerformLayout();
			this.groupBox16.ResumeLayout(false);
			this.groupBox16.PerformLayout();
			this.groupBoxKostenstelle.ResumeLayout(false);
			this.groupBoxKostenstelle.PerformLayout();
			this.groupBoxKostenstelle_Ressourcen.ResumeLayout(false);
			this.groupBoxKostenstelle_Ressourcen.PerformLayout();
			this.groupBoxKostenstelle_Rollen.ResumeLayout(false);
			this.groupBoxKostenstelle_Rollen.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
