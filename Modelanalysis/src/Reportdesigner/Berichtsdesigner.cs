/*
 * Implements a Windows Forms dialog where the user builds a report layout by dragging nodes from
 * five source trees into two target trees. Key figures go into treeViewZeilen and reference
 * objects into treeViewSpalten. The shared flag _isBezugsobjekt is set when a drag starts and
 * decides which target accepts the drop. Picking a language fills the model list, and picking a
 * model rebuilds the model-dependent trees and reads cluster results from an XML file under the
 * application's PlugIns folder. On OK both target trees are flattened into jagged string arrays
 * and passed to ReportGenerator.calculateReport; the result is shown in a Berichtsdatenanzeige and
 * the dialog closes.
 */
namespace Modelanalysis.Reportdesigner {
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;
    using RemoteObjects.ObjectTree.Model;
    using RemoteObjects.ObjectTree.Configuration;
    using System.Xml;
    using System.Collections.Generic;
    using BaseUI.GUI;
    using System.IO;

    public class Berichtsdesigner : Session.PlugIns.PlugInFriendlyForm {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView treeViewUnabhKen;
        private System.Windows.Forms.GroupBox groupBoxBerichtselemente;
        private System.Windows.Forms.GroupBox groupBoxZeilen;
        private System.Windows.Forms.GroupBox groupBoxSpalten;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonAbbrechen;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBoxAllgFilter;
        private System.Windows.Forms.ComboBox comboBoxSprache;
        private System.Windows.Forms.ComboBox comboBoxModell;
        private System.Windows.Forms.TreeView treeViewCluBO;
        private System.Windows.Forms.TreeView treeViewAbhBO;
        private System.Windows.Forms.TreeView treeViewUnabhBO;
        private System.Windows.Forms.TreeView treeViewAbhKen;
        private System.Windows.Forms.TreeView treeViewZeilen;
        private System.Windows.Forms.TreeView treeViewSpalten;
        private System.Windows.Forms.Button buttonZeileRemove;
        private System.Windows.Forms.Button buttonSpalteRemove;
        private System.Windows.Forms.Button buttonFilterEntf;
        private System.Windows.Forms.GroupBox groupBoxMoAbhFilter;
        private ComboBox AuswahlBerichtselementComboBox;
        private RichTextBox richTextBox1;
        private H2Modelanalysis _stock;
        private IModel _model;
        private IRefModel _refmodel;
        /// <summary>
        /// Starts as the passed model's language. comboBoxModell_SelectedIndexChanged replaces it
        /// with the language selected in comboBoxSprache.
        /// </summary>
        private RemoteObjects.ObjectTree.Language.ILanguage _language;
        private String _BerichtsName;
        /// <summary>
        /// Each ItemDrag handler sets this before dragging: true for the two reference-object trees
        /// and the cluster tree, false for the two key-figure trees. The DragEnter handlers read
        /// it, so key figures drop only into treeViewZeilen and reference objects only into
        /// treeViewSpalten.
        /// </summary>
        private bool _isBezugsobjekt;
        /// <summary>
        /// Write position inside the array that addElements is filling; buildStructure resets it to
        /// zero before each top-level node.
        /// </summary>
        private int _index;
        private CheckBox checkBoxModelAbhKennzahlen;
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Erstellungszeitpunkt");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Bearbeitungszeit");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Frist");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Fristüberschreitung");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Fertigstellungszeitpunkt");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Zeit", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5});
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("# Modellierer");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("# Kontextausprägungen");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("# Teilmodelle");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("# unterschiedlicher Elemente");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("# eingesetzter Kantentypen");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("# unterschiedlicher Objekttypen");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("# eingesetzter Objekttypen");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("# eingesetzter Attribute");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("# eingesetzter Attributtypen");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("# eingesetzter Kanten");
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("# eingesetzter Elemente");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("Maximale Hierarchiestufe");
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("# Hierarchiestufe 1");
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("# Hierarchiestufe 2");
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("# Hierarchiestufe 3");
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("# Hierarchiestufe 4");
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("# Hierarchiestufe >=5");
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("Größe", new System.Windows.Forms.TreeNode[] {
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13,
            treeNode14,
            treeNode15,
            treeNode16,
            treeNode17,
            treeNode18,
            treeNode19,
            treeNode20,
            treeNode21,
            treeNode22,
            treeNode23});
            System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode("Informationsbeschaffungskosten");
            System.Windows.Forms.TreeNode treeNode26 = new System.Windows.Forms.TreeNode("Fristüberschreitungskosten");
            System.Windows.Forms.TreeNode treeNode27 = new System.Windows.Forms.TreeNode("Toolanpassungskosten");
            System.Windows.Forms.TreeNode treeNode28 = new System.Windows.Forms.TreeNode("Personalkosten");
            System.Windows.Forms.TreeNode treeNode29 = new System.Windows.Forms.TreeNode("Kommunikationswegerstellungskosten");
            System.Windows.Forms.TreeNode treeNode30 = new System.Windows.Forms.TreeNode("Kommunikationskosten");
            System.Windows.Forms.TreeNode treeNode31 = new System.Windows.Forms.TreeNode("Sonstige Kosten");
            System.Windows.Forms.TreeNode treeNode32 = new System.Windows.Forms.TreeNode("Kosten", new System.Windows.Forms.TreeNode[] {
            treeNode25,
            treeNode26,
            treeNode27,
            treeNode28,
            treeNode29,
            treeNode30,
            treeNode31});
            System.Windows.Forms.TreeNode treeNode33 = new System.Windows.Forms.TreeNode("durchschn. Bewertung");
            System.Windows.Forms.TreeNode treeNode34 = new System.Windows.Forms.TreeNode("Standardabweichung");
            System.Windows.Forms.TreeNode treeNode35 = new System.Windows.Forms.TreeNode("Teilnehmer");
            System.Windows.Forms.TreeNode treeNode36 = new System.Windows.Forms.TreeNode("Datum");
            System.Windows.Forms.TreeNode treeNode37 = new System.Windows.Forms.TreeNode("Grundsatzes der Konstruktionsadäquanz", new System.Windows.Forms.TreeNode[] {
            treeNode33,
            treeNode34,
            treeNode35,
            treeNode36});
            System.Windows.Forms.TreeNode treeNode38 = new System.Windows.Forms.TreeNode("durchschn. Bewertung");
            System.Windows.Forms.TreeNode treeNode39 = new System.Windows.Forms.TreeNode("Standardabweichung");
            System.Windows.Forms.TreeNode treeNode40 = new System.Windows.Forms.TreeNode("Teilnehmer");
            System.Windows.Forms.TreeNode treeNode41 = new System.Windows.Forms.TreeNode("Datum");
            System.Windows.Forms.TreeNode treeNode42 = new System.Windows.Forms.TreeNode("Grundsatzes der Sprachadäquanz", new System.Windows.Forms.TreeNode[] {
            treeNode38,
            treeNode39,
            treeNode40,
            treeNode41});
            System.Windows.Forms.TreeNode treeNode43 = new System.Windows.Forms.TreeNode("durchschn. Bewertung");
            System.Windows.Forms.TreeNode treeNode44 = new System.Windows.Forms.TreeNode("Standardabweichung");
            System.Windows.Forms.TreeNode treeNode45 = new System.Windows.Forms.TreeNode("Teilnehmer");
            System.Windows.Forms.TreeNode treeNode46 = new System.Windows.Forms.TreeNode("Datum");
            System.Windows.Forms.TreeNode treeNode47 = new System.Windows.Forms.TreeNode("Grundsatzes der Wirtschaftlichkeit", new System.Windows.Forms.TreeNode[] {
            treeNode43,
            treeNode44,
            treeNode45,
            treeNode46});
            System.Windows.Forms.TreeNode treeNode48 = new System.Windows.Forms.TreeNode("durchschn. Bewertung");
            System.Windows.Forms.TreeNode treeNode49 = new System.Windows.Forms.TreeNode("Standardabweichung");
            System.Windows.Forms.TreeNode treeNode50 = new System.Windows.Forms.TreeNode("Teilnehmer");
            System.Windows.Forms.TreeNode treeNode51 = new System.Windows.Forms.TreeNode("Datum");
            System.Windows.Forms.TreeNode treeNode52 = new System.Windows.Forms.TreeNode("Grundsatzes des systematischen Aufbaus", new System.Windows.Forms.TreeNode[] {
            treeNode48,
            treeNode49,
            treeNode50,
            treeNode51});
            System.Windows.Forms.TreeNode treeNode53 = new System.Windows.Forms.TreeNode("durchschn. Bewertung");
            System.Windows.Forms.TreeNode treeNode54 = new System.Windows.Forms.TreeNode("Standardabweichung");
            System.Windows.Forms.TreeNode treeNode55 = new System.Windows.Forms.TreeNode("Teilnehmer");
            System.Windows.Forms.TreeNode treeNode56 = new System.Windows.Forms.TreeNode("Datum");
            System.Windows.Forms.TreeNode treeNode57 = new System.Windows.Forms.TreeNode("Grundsatzes der Vergleichbarkeit", new System.Windows.Forms.TreeNode[] {
            treeNode53,
            treeNode54,
            treeNode55,
            treeNode56});
            System.Windows.Forms.TreeNode treeNode58 = new System.Windows.Forms.TreeNode("durchschn. Bewertung");
            System.Windows.Forms.TreeNode treeNode59 = new System.Windows.Forms.TreeNode("Standardabweichung");
            System.Windows.Forms.TreeNode treeNode60 = new System.Windows.Forms.TreeNode("Teilnehmer");
            System.Windows.Forms.TreeNode treeNode61 = new System.Windows.Forms.TreeNode("Datum");
            System.Windows.Forms.TreeNode treeNode62 = new System.Windows.Forms.TreeNode("Grundsatzes der Klarheit", new System.Windows.Forms.TreeNode[] {
            treeNode58,
            treeNode59,
            treeNode60,
            treeNode61});
            System.Windows.Forms.TreeNode treeNode63 = new System.Windows.Forms.TreeNode("Qualität bezüglich des", new System.Windows.Forms.TreeNode[] {
            treeNode37,
            treeNode42,
            treeNode47,
            treeNode52,
            treeNode57,
            treeNode62});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Berichtsdesigner));
            this.treeViewAbhBO = new System.Windows.Forms.TreeView();
            this.treeViewUnabhBO = new System.Windows.Forms.TreeView();
            this.treeViewAbhKen = new System.Windows.Forms.TreeView();
            this.treeViewUnabhKen = new System.Windows.Forms.TreeView();
            this.treeViewCluBO = new System.Windows.Forms.TreeView();
            this.groupBoxBerichtselemente = new System.Windows.Forms.GroupBox();
            this.AuswahlBerichtselementComboBox = new System.Windows.Forms.ComboBox();
            this.groupBoxZeilen = new System.Windows.Forms.GroupBox();
            this.buttonZeileRemove = new System.Windows.Forms.Button();
            this.treeViewZeilen = new System.Windows.Forms.TreeView();
            this.groupBoxSpalten = new System.Windows.Forms.GroupBox();
            this.buttonSpalteRemove = new System.Windows.Forms.Button();
            this.treeViewSpalten = new System.Windows.Forms.TreeView();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonAbbrechen = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBoxAllgFilter = new System.Windows.Forms.GroupBox();
            this.comboBoxModell = new System.Windows.Forms.ComboBox();
            this.comboBoxSprache = new System.Windows.Forms.ComboBox();
            this.buttonFilterEntf = new System.Windows.Forms.Button();
            this.groupBoxMoAbhFilter = new System.Windows.Forms.GroupBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.checkBoxModelAbhKennzahlen = new System.Windows.Forms.CheckBox();
            this.groupBoxBerichtselemente.SuspendLayout();
            this.groupBoxZeilen.SuspendLayout();
            this.groupBoxSpalten.SuspendLayout();
            this.groupBoxAllgFilter.SuspendLayout();
            this.groupBoxMoAbhFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewAbhBO
            // 
            this.treeViewAbhBO.Location = new System.Drawing.Point(15, 48);
            this.treeViewAbhBO.Name = "treeViewAbhBO";
            this.treeViewAbhBO.Size = new System.Drawing.Size(239, 254);
            this.treeViewAbhBO.TabIndex = 1;
            this.treeViewAbhBO.Visible = false;
            this.treeViewAbhBO.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewAbhOB_ItemDrag);
            // 
            // treeViewUnabhBO
            // 
            this.treeViewUnabhBO.AllowDrop = true;
            this.treeViewUnabhBO.Location = new System.Drawing.Point(15, 48);
            this.treeViewUnabhBO.Name = "treeViewUnabhBO";
            this.treeViewUnabhBO.Size = new System.Drawing.Size(239, 254);
            this.treeViewUnabhBO.TabIndex = 0;
            this.treeViewUnabhBO.Visible = false;
            this.treeViewUnabhBO.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewUnabhOB_ItemDrag);
            // 
            // treeViewAbhKen
            // 
            this.treeViewAbhKen.AllowDrop = true;
            this.treeViewAbhKen.Location = new System.Drawing.Point(15, 48);
            this.treeViewAbhKen.Name = "treeViewAbhKen";
            this.treeViewAbhKen.Size = new System.Drawing.Size(239, 254);
            this.treeViewAbhKen.TabIndex = 0;
            this.treeViewAbhKen.Visible = false;
            this.treeViewAbhKen.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewAbhKen_ItemDrag);
            // 
            // treeViewUnabhKen
            // 
            this.treeViewUnabhKen.AllowDrop = true;
            this.treeViewUnabhKen.Location = new System.Drawing.Point(15, 48);
            this.treeViewUnabhKen.Name = "treeViewUnabhKen";
            treeNode1.Name = "KnotenErstellungszeitpunkt";
            treeNode1.Text = "Erstellungszeitpunkt";
            treeNode2.Name = "KnotenBearbeitungszeit";
            treeNode2.Text = "Bearbeitungszeit";
            treeNode3.Name = "KnotenFrist";
            treeNode3.Text = "Frist";
            treeNode4.Name = "KnotenFristüberschreitung";
            treeNode4.Text = "Fristüberschreitung";
            treeNode5.Name = "KnotenFertigstellungszeitpunkt";
            treeNode5.Text = "Fertigstellungszeitpunkt";
            treeNode6.Name = "KnotenZeit";
            treeNode6.Text = "Zeit";
            treeNode7.Name = "Knoten#Modellierer";
            treeNode7.Text = "# Modellierer";
            treeNode8.Name = "Knoten#Kontextausprägungen";
            treeNode8.Text = "# Kontextausprägungen";
            treeNode9.Name = "Knoten#Teilmodelle";
            treeNode9.Text = "# Teilmodelle";
            treeNode10.Name = "Knoten#unterschiedlicherElemente";
            treeNode10.Text = "# unterschiedlicher Elemente";
            treeNode11.Name = "Knoten#unterschiedlicherKantentypen";
            treeNode11.Text = "# eingesetzter Kantentypen";
            treeNode12.Name = "Knoten#unterschiedlicherObjekttypen";
            treeNode12.Text = "# unterschiedlicher Objekttypen";
            treeNode13.Name = "Knoten#eingesetzterObjekttypen";
            treeNode13.Text = "# eingesetzter Objekttypen";
            treeNode14.Name = "Knoten#eingesetzterAttribute";
            treeNode14.Text = "# eingesetzter Attribute";
            treeNode15.Name = "Knoten#eingesetzterAttributtypen";
            treeNode15.Text = "# eingesetzter Attributtypen";
            treeNode16.Name = "Knoten#eingesetzterKanten";
            treeNode16.Text = "# eingesetzter Kanten";
            treeNode17.Name = "Knoten#eingesetzterElemente";
            treeNode17.Text = "# eingesetzter Elemente";
            treeNode18.Name = "KnotenMaximaleHierarchiestufe";
            treeNode18.Text = "Maximale Hierarchiestufe";
            treeNode19.Name = "Knoten#Hierarchiestufe1";
            treeNode19.Text = "# Hierarchiestufe 1";
            treeNode20.Name = "Knoten#Hierarchiestufe2";
            treeNode20.Text = "# Hierarchiestufe 2";
            treeNode21.Name = "Knoten#Hierarchiestufe3";
            treeNode21.Text = "# Hierarchiestufe 3";
            treeNode22.Name = "Knoten#Hierarchiestufe4";
            treeNode22.Text = "# Hierarchiestufe 4";
            treeNode23.Name = "Knoten#Hierarchiestufe5";
            treeNode23.Text = "# Hierarchiestufe >=5";
            treeNode24.Name = "KnotenGröße";
            treeNode24.Text = "Größe";
            treeNode25.Name = "KnotenInformationsbeschaffungskosten";
            treeNode25.Text = "Informationsbeschaffungskosten";
            treeNode26.Name = "KnotenFristüberschreitungskosten";
            treeNode26.Text = "Fristüberschreitungskosten";
            treeNode27.Name = "KnotenToolanpassungskosten";
            treeNode27.Text = "Toolanpassungskosten";
            treeNode28.Name = "KnotenPersonalkosten";
            treeNode28.Text = "Personalkosten";
            treeNode29.Name = "KnotenKommunikationswegerstellungskosten";
            treeNode29.Text = "Kommunikationswegerstellungskosten";
            treeNode30.Name = "KnotenKommunikationskosten";
            treeNode30.Text = "Kommunikationskosten";
            treeNode31.Name = "KnotenSonstigeKosten";
            treeNode31.Text = "Sonstige Kosten";
            treeNode32.Name = "KnotenKosten";
            treeNode32.Text = "Kosten";
            treeNode33.Name = "KnotenBewertung";
            treeNode33.Text = "durchschn. Bewertung";
            treeNode34.Name = "KnotenStdAbw";
            treeNode34.Text = "Standardabweichung";
            treeNode35.Name = "KnotenTeilnehmer";
            treeNode35.Text = "Teilnehmer";
            treeNode36.Name = "KnotenDatum";
            treeNode36.Text = "Datum";
            treeNode37.Name = "KnotenKonstruktionsadäquenz";
            treeNode37.Text = "Grundsatzes der Konstruktionsadäquanz";
            treeNode38.Name = "KnotenBewertung";
            treeNode38.Text = "durchschn. Bewertung";
            treeNode39.Name = "Knoten12";
            treeNode39.Text = "Standardabweichung";
            treeNode40.Name = "Knoten13";
            treeNode40.Text = "Teilnehmer";
            treeNode41.Name = "Knoten14";
            treeNode41.Text = "Datum";
            treeNode42.Name = "KnotenSprachadäquenz";
            treeNode42.Text = "Grundsatzes der Sprachadäquanz";
            treeNode43.Name = "Knoten15";
            treeNode43.Text = "durchschn. Bewertung";
            treeNode44.Name = "Knoten16";
            treeNode44.Text = "Standardabweichung";
            treeNode45.Name = "Knoten17";
            treeNode45.Text = "Teilnehmer";
            treeNode46.Name = "Knoten18";
            treeNode46.Text = "Datum";
            treeNode47.Name = "KnotenWirtschaftlichkeit";
            treeNode47.Text = "Grundsatzes der Wirtschaftlichkeit";
            treeNode48.Name = "Knoten19";
            treeNode48.Text = "durchschn. Bewertung";
            treeNode49.Name = "Knoten20";
            treeNode49.Text = "Standardabweichung";
            treeNode50.Name = "Knoten21";
            treeNode50.Text = "Teilnehmer";
            treeNode51.Name = "Knoten22";
            treeNode51.Text = "Datum";
            treeNode52.Name = "KnotenAufbau";
            treeNode52.Text = "Grundsatzes des systematischen Aufbaus";
            treeNode53.Name = "Knoten23";
            treeNode53.Text = "durchschn. Bewertung";
            treeNode54.Name = "Knoten24";
            treeNode54.Text = "Standardabweichung";
            treeNode55.Name = "Knoten25";
            treeNode55.Text = "Teilnehmer";
            treeNode56.Name = "Knoten26";
            treeNode56.Text = "Datum";
            treeNode57.Name = "KnotenVergleichbarkeit";
            treeNode57.Text = "Grundsatzes der Vergleichbarkeit";
            treeNode58.Name = "Knoten27";
            treeNode58.Text = "durchschn. Bewertung";
            treeNode59.Name = "Knoten28";
            treeNode59.Text = "Standardabweichung";
            treeNode60.Name = "Knoten29";
            treeNode60.Text = "Teilnehmer";
            treeNode61.Name = "Knoten30";
            treeNode61.Text = "Datum";
            treeNode62.Name = "KnotenKlarheit";
            treeNode62.Text = "Grundsatzes der Klarheit";
            treeNode63.Name = "KnotenQualität";
            treeNode63.Text = "Qualität bezüglich des";
            this.treeViewUnabhKen.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode6,
            treeNode24,
            treeNode32,
            treeNode63});
            this.treeViewUnabhKen.Size = new System.Drawing.Size(239, 254);
            this.treeViewUnabhKen.TabIndex = 0;
            this.treeViewUnabhKen.Visible = false;
            this.treeViewUnabhKen.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewUnabhKen_ItemDrag);
            // 
            // treeViewCluBO
            // 
            this.treeViewCluBO.AllowDrop = true;
            this.treeViewCluBO.Location = new System.Drawing.Point(15, 48);
            this.treeViewCluBO.Name = "treeViewCluBO";
            this.treeViewCluBO.Size = new System.Drawing.Size(239, 254);
            this.treeViewCluBO.TabIndex = 1;
            this.treeViewCluBO.Visible = false;
            this.treeViewCluBO.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewCluBO_ItemDrag);
            // 
            // groupBoxBerichtselemente
            // 
            this.groupBoxBerichtselemente.Controls.Add(this.AuswahlBerichtselementComboBox);
            this.groupBoxBerichtselemente.Controls.Add(this.treeViewAbhBO);
            this.groupBoxBerichtselemente.Controls.Add(this.treeViewCluBO);
            this.groupBoxBerichtselemente.Controls.Add(this.treeViewUnabhBO);
            this.groupBoxBerichtselemente.Controls.Add(this.treeViewAbhKen);
            this.groupBoxBerichtselemente.Controls.Add(this.treeViewUnabhKen);
            this.groupBoxBerichtselemente.Location = new System.Drawing.Point(12, 80);
            this.groupBoxBerichtselemente.Name = "groupBoxBerichtselemente";
            this.groupBoxBerichtselemente.Size = new System.Drawing.Size(269, 314);
            this.groupBoxBerichtselemente.TabIndex = 8;
            this.groupBoxBerichtselemente.TabStop = false;
            this.groupBoxBerichtselemente.Text = "Auswahl Berichtselemente";
            // 
            // AuswahlBerichtselementComboBox
            // 
            this.AuswahlBerichtselementComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AuswahlBerichtselementComboBox.Items.AddRange(new object[] {
            "Modellabhängige Bezugsobjekte",
            "Modellunabhängige Bezugsobjekte",
            "Modellabhängige Kennzahlen",
            "Modellunabhängige Kennzahlen",
            "Clustering Bezugsobjekte"});
            this.AuswahlBerichtselementComboBox.Location = new System.Drawing.Point(15, 21);
            this.AuswahlBerichtselementComboBox.Name = "AuswahlBerichtselementComboBox";
            this.AuswahlBerichtselementComboBox.Size = new System.Drawing.Size(239, 21);
            this.AuswahlBerichtselementComboBox.TabIndex = 0;
            this.AuswahlBerichtselementComboBox.SelectedIndexChanged += new System.EventHandler(this.AuswahlBerichtselementComboBox_SelectedIndexChanged);
            // 
            // groupBoxZeilen
            // 
            this.groupBoxZeilen.Controls.Add(this.buttonZeileRemove);
            this.groupBoxZeilen.Controls.Add(this.treeViewZeilen);
            this.groupBoxZeilen.Location = new System.Drawing.Point(287, 80);
            this.groupBoxZeilen.Name = "groupBoxZeilen";
            this.groupBoxZeilen.Size = new System.Drawing.Size(200, 314);
            this.groupBoxZeilen.TabIndex = 9;
            this.groupBoxZeilen.TabStop = false;
            this.groupBoxZeilen.Text = "Kennzahlen";
            // 
            // buttonZeileRemove
            // 
            this.buttonZeileRemove.Image = ((System.Drawing.Image)(resources.GetObject("buttonZeileRemove.Image")));
            this.buttonZeileRemove.Location = new System.Drawing.Point(164, 12);
            this.buttonZeileRemove.Name = "buttonZeileRemove";
            this.buttonZeileRemove.Size = new System.Drawing.Size(26, 26);
            this.buttonZeileRemove.TabIndex = 22;
            this.buttonZeileRemove.UseVisualStyleBackColor = true;
            this.buttonZeileRemove.Click += new System.EventHandler(this.buttonZeileRemove_Click);
            // 
            // treeViewZeilen
            // 
            this.treeViewZeilen.AllowDrop = true;
            this.treeViewZeilen.Location = new System.Drawing.Point(12, 44);
            this.treeViewZeilen.Name = "treeViewZeilen";
            this.treeViewZeilen.Size = new System.Drawing.Size(178, 264);
            this.treeViewZeilen.TabIndex = 0;
            this.treeViewZeilen.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewZeilen_DragDrop);
            this.treeViewZeilen.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewZeilen_DragEnter);
            // 
            // groupBoxSpalten
            // 
            this.groupBoxSpalten.Controls.Add(this.checkBoxModelAbhKennzahlen);
            this.groupBoxSpalten.Controls.Add(this.buttonSpalteRemove);
            this.groupBoxSpalten.Controls.Add(this.treeViewSpalten);
            this.groupBoxSpalten.Location = new System.Drawing.Point(497, 12);
            this.groupBoxSpalten.Name = "groupBoxSpalten";
            this.groupBoxSpalten.Size = new System.Drawing.Size(298, 151);
            this.groupBoxSpalten.TabIndex = 10;
            this.groupBoxSpalten.TabStop = false;
            this.groupBoxSpalten.Text = "Bezugsobjekte";
            // 
            // buttonSpalteRemove
            // 
            this.buttonSpalteRemove.Image = ((System.Drawing.Image)(resources.GetObject("buttonSpalteRemove.Image")));
            this.buttonSpalteRemove.Location = new System.Drawing.Point(265, 10);
            this.buttonSpalteRemove.Name = "buttonSpalteRemove";
            this.buttonSpalteRemove.Size = new System.Drawing.Size(26, 26);
            this.buttonSpalteRemove.TabIndex = 20;
            this.buttonSpalteRemove.UseVisualStyleBackColor = true;
            this.buttonSpalteRemove.Click += new System.EventHandler(this.buttonSpalteRemove_Click);
            // 
            // treeViewSpalten
            // 
            this.treeViewSpalten.AllowDrop = true;
            this.treeViewSpalten.Location = new System.Drawing.Point(6, 39);
            this.treeViewSpalten.Name = "treeViewSpalten";
            this.treeViewSpalten.Size = new System.Drawing.Size(285, 71);
            this.treeViewSpalten.TabIndex = 8;
            this.treeViewSpalten.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewSpalten_DragDrop);
            this.treeViewSpalten.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewSpalten_DragEnter);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(639, 400);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 12;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonAbbrechen
            // 
            this.buttonAbbrechen.Location = new System.Drawing.Point(720, 400);
            this.buttonAbbrechen.Name = "buttonAbbrechen";
            this.buttonAbbrechen.Size = new System.Drawing.Size(75, 23);
            this.buttonAbbrechen.TabIndex = 13;
            this.buttonAbbrechen.Text = "Abbrechen";
            this.buttonAbbrechen.UseVisualStyleBackColor = true;
            this.buttonAbbrechen.Click += new System.EventHandler(this.Berichtsdesigner_Close);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 13);
            this.label5.TabIndex = 16;
            this.label5.Text = "Sprache";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(255, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "Modell";
            // 
            // groupBoxAllgFilter
            // 
            this.groupBoxAllgFilter.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.groupBoxAllgFilter.Controls.Add(this.comboBoxModell);
            this.groupBoxAllgFilter.Controls.Add(this.comboBoxSprache);
            this.groupBoxAllgFilter.Controls.Add(this.label6);
            this.groupBoxAllgFilter.Location = new System.Drawing.Point(12, 12);
            this.groupBoxAllgFilter.Name = "groupBoxAllgFilter";
            this.groupBoxAllgFilter.Size = new System.Drawing.Size(475, 52);
            this.groupBoxAllgFilter.TabIndex = 19;
            this.groupBoxAllgFilter.TabStop = false;
            this.groupBoxAllgFilter.Text = "Allgemeiner Filter";
            // 
            // comboBoxModell
            // 
            this.comboBoxModell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxModell.FormattingEnabled = true;
            this.comboBoxModell.Location = new System.Drawing.Point(310, 19);
            this.comboBoxModell.Name = "comboBoxModell";
            this.comboBoxModell.Size = new System.Drawing.Size(150, 21);
            this.comboBoxModell.TabIndex = 20;
            this.comboBoxModell.SelectedIndexChanged += new System.EventHandler(this.comboBoxModell_SelectedIndexChanged);
            // 
            // comboBoxSprache
            // 
            this.comboBoxSprache.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSprache.FormattingEnabled = true;
            this.comboBoxSprache.Location = new System.Drawing.Point(69, 19);
            this.comboBoxSprache.Name = "comboBoxSprache";
            this.comboBoxSprache.Size = new System.Drawing.Size(150, 21);
            this.comboBoxSprache.Sorted = true;
            this.comboBoxSprache.TabIndex = 19;
            this.comboBoxSprache.SelectedIndexChanged += new System.EventHandler(this.comboBoxSprache_SelectedIndexChanged);
            // 
            // buttonFilterEntf
            // 
            this.buttonFilterEntf.Location = new System.Drawing.Point(10, 287);
            this.buttonFilterEntf.Name = "buttonFilterEntf";
            this.buttonFilterEntf.Size = new System.Drawing.Size(149, 23);
            this.buttonFilterEntf.TabIndex = 21;
            this.buttonFilterEntf.Text = "Filter entfernen";
            this.buttonFilterEntf.UseVisualStyleBackColor = true;
            // 
            // groupBoxMoAbhFilter
            // 
            this.groupBoxMoAbhFilter.Controls.Add(this.richTextBox1);
            this.groupBoxMoAbhFilter.Controls.Add(this.buttonFilterEntf);
            this.groupBoxMoAbhFilter.Location = new System.Drawing.Point(497, 169);
            this.groupBoxMoAbhFilter.Name = "groupBoxMoAbhFilter";
            this.groupBoxMoAbhFilter.Size = new System.Drawing.Size(298, 225);
            this.groupBoxMoAbhFilter.TabIndex = 15;
            this.groupBoxMoAbhFilter.TabStop = false;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Cursor = System.Windows.Forms.Cursors.Default;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(3, 16);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(292, 206);
            this.richTextBox1.TabIndex = 22;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // checkBoxModelAbhKennzahlen
            // 
            this.checkBoxModelAbhKennzahlen.AutoSize = true;
            this.checkBoxModelAbhKennzahlen.Location = new System.Drawing.Point(7, 117);
            this.checkBoxModelAbhKennzahlen.Name = "checkBoxModelAbhKennzahlen";
            this.checkBoxModelAbhKennzahlen.Size = new System.Drawing.Size(272, 17);
            this.checkBoxModelAbhKennzahlen.TabIndex = 21;
            this.checkBoxModelAbhKennzahlen.Text = "Abhängige Kennzahlen auf Modellebene berechnen";
            this.checkBoxModelAbhKennzahlen.UseVisualStyleBackColor = true;
            // 
            // Berichtsdesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(809, 438);
            this.Controls.Add(this.buttonAbbrechen);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.groupBoxBerichtselemente);
            this.Controls.Add(this.groupBoxZeilen);
            this.Controls.Add(this.groupBoxSpalten);
            this.Controls.Add(this.groupBoxMoAbhFilter);
            this.Controls.Add(this.groupBoxAllgFilter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Berichtsdesigner";
            this.ShowInTaskbar = false;
            this.Text = "Berichtsdesigner";
            this.groupBoxBerichtselemente.ResumeLayout(false);
            this.groupBoxZeilen.ResumeLayout(false);
            this.groupBoxSpalten.ResumeLayout(false);
            this.groupBoxSpalten.PerformLayout();
            this.groupBoxAllgFilter.ResumeLayout(false);
            this.groupBoxAllgFilter.PerformLayout();
            this.groupBoxMoAbhFilter.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Constructors

        public Berichtsdesigner() {
            InitializeComponent();
        }

        /// <summary>
        /// The report name stays null here and is handed to Berichtsdatenanzeige unchanged when OK
        /// is pressed.
        /// </summary>
        public Berichtsdesigner(H2Modelanalysis stock, IModel model) {

            InitializeComponent();
            _stock = stock;
            _model = model;
            _refmodel = _model.RefModel;
            _language = _model.Language;
            _BerichtsName = null;
        }

        /// <summary>
        /// Rebuilds both target trees from arrays shaped like those buildStructure produces. Entry
        /// 0 of each row becomes a top-level node and every later entry becomes a direct child of
        /// it. Deeper levels therefore come back one level flat: {"Zeit","Frist"} yields node Zeit
        /// with child Frist.
        /// </summary>
        public Berichtsdesigner(H2Modelanalysis stock, IModel model, String[][] zeilenstruktur, String[][] spaltenstruktur, String BerichtsName) {

            InitializeComponent();
            _stock = stock;
            _model = model;
            _refmodel = model.RefModel;
            _language = model.Language;
            _BerichtsName = BerichtsName;

            for (int i = 0; i < zeilenstruktur.Length; i++) {

                // Nodes[i] below works because the tree is empty after InitializeComponent and
                // each row adds exactly one top-level node.
                this.treeViewZeilen.Nodes.Add(zeilenstruktur[i][0]);

                for (int j = 1; j < zeilenstruktur[i].Length; j++) {

                    this.treeViewZeilen.Nodes[i].Nodes.Add(zeilenstruktur[i][j]);
                }
            }

            for (int i = 0; i < spaltenstruktur.Length; i++) {
                this.treeViewSpalten.Nodes.Add(spaltenstruktur[i][0]);

                for (int j = 1; j < spaltenstruktur[i].Length; j++) {

                    this.treeViewSpalten.Nodes[i].Nodes.Add(spaltenstruktur[i][j]);
                }
            }
        }
        #endregion

        #region Properties

        public H2Modelanalysis Stock { get { return _stock; } }
        public IModel Model { get { return _model; } }

        #endregion

        #region Events

        /// <summary>
        /// Setting SelectedItem at the end changes the index from -1, which raises
        /// comboBoxSprache_SelectedIndexChanged and, through it, the model combo's handler. This is
        /// how the model-dependent trees get their first content.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            this.Cursor = Cursors.WaitCursor;

            IEnumerator<RemoteObjects.ObjectTree.Language.ILanguage> enumerator
                = _model.RefModel.Languages.GetEnumerator();
            while (enumerator.MoveNext()) {
                RemoteObjects.ObjectTree.Language.ILanguage language = enumerator.Current; ;
                this.comboBoxSprache.Items.Add(language);
            }

            // comboBoxSprache is Sorted, so the order in which languages are added does not decide
            // their position; selection goes by the object itself.
            this.comboBoxSprache.SelectedItem = _model.Language;

            this.Cursor = Cursors.Default;

        }

        private void Berichtsdesigner_Close(Object sender, EventArgs e) {

            this.Close();
        }


        /// <summary>
        /// Refills the model combo with the model names of the selected language, then selects the
        /// current model's name. If that name is among them, this triggers
        /// comboBoxModell_SelectedIndexChanged.
        /// </summary>
        private void comboBoxSprache_SelectedIndexChanged(Object sender, EventArgs e) {

            treeViewUnabhBO.Nodes.Clear();
            comboBoxModell.Items.Clear();
            RemoteObjects.ObjectTree.Language.ILanguage language = this.comboBoxSprache.SelectedItem 
                as RemoteObjects.ObjectTree.Language.ILanguage;

            IEnumerator<IModel> enumerator
                = language.Models.GetEnumerator();
            IModel model;

            while (enumerator.MoveNext()) {
                model = enumerator.Current;
                comboBoxModell.Items.Add(model.Name);
            }

            comboBoxModell.SelectedItem = _model.Name;

            // The model-independent tree is built from _language, not from the combo selection. On
            // the first call it is the language of the model passed to the constructor.
            IEnumerator<IModel> enu
                = _language.Models.GetEnumerator();
            IEnumerator<RemoteObjects.ObjectTree.Language.IContext> enu2
                = _language.Contexts.GetEnumerator();

            // Index of the root node just added, since Nodes.Add appends in enumeration order: one
            // root per model, each with one child per context.
            int i = 0;

            while (enu.MoveNext()) {

                IModel model1 = enu.Current;
                treeViewUnabhBO.Nodes.Add(model1.Name);

                while (enu2.MoveNext()) {

                    RemoteObjects.ObjectTree.Language.IContext context = enu2.Current;
                    treeViewUnabhBO.Nodes[i].Nodes.Add(context.Name);
                }
                // Rewinds the context enumerator so the next model's root gets the same full
                // context list.
                enu2.Reset();
                i++;
            }
        }

        /// <summary>
        /// Rebuilds the model-dependent key-figure tree, the reference-object tree and the cluster
        /// tree for the model whose name is selected. If no model of the language matches, _model
        /// keeps its previous value.
        /// </summary>
        private void comboBoxModell_SelectedIndexChanged(Object sender, EventArgs e) {

            Cursor = Cursors.WaitCursor;

            treeViewAbhKen.Nodes.Clear();
            treeViewAbhBO.Nodes.Clear();
            treeViewCluBO.Nodes.Clear();

            _language = this.comboBoxSprache.SelectedItem as RemoteObjects.ObjectTree.Language.ILanguage;

            IEnumerator<IModel> enumerator
                = _language.Models.GetEnumerator();
            IModel model;

            while (enumerator.MoveNext()) {

                model = enumerator.Current;

                if (model.Name.Equals(this.comboBoxModell.SelectedItem)) {

                    _model = model;
                }
            }

            // Collects every object type name so the list can be sorted and the node index of each
            // type found by binary search.
            String[] arr = new String[_language.ObjectTypeDefinitions.Count];
            IEnumerator<RemoteObjects.ObjectTree.Language.IObjectTypeDefinition> enu
                = _language.ObjectTypeDefinitions.GetEnumerator();

            treeViewAbhBO.Nodes.Add(_model.Name);
            int k = 0;

            while (enu.MoveNext()) {

                RemoteObjects.ObjectTree.Language.IObjectTypeDefinition objTypeDef = enu.Current;
                arr[k] = objTypeDef.Name;
                k++;
            }

            // The sort is required by the BinarySearch below: types are added as nodes in sorted
            // order, so an array index equals the node index.
            quickSort(arr, 0, arr.Length - 1);
            int l;

            for (l = 0; l < arr.Length; l++) {
                treeViewAbhKen.Nodes.Add(arr[l]);
                treeViewAbhBO.Nodes[0].Nodes.Add(arr[l]);
            }

            IEnumerator<IObjectDefinition> enu2
                = _model.ObjectDefinitions.GetEnumerator();

            // Names already placed are skipped, so an object definition name appears once even if
            // several definitions share it.
            List<string> repObjList = new List<string>();

            while (enu2.MoveNext()) {

                IObjectDefinition objDef = enu2.Current;

                if (!repObjList.Contains(objDef.Name)) {

                    String objTypeName = objDef.ObjectTypeDefinition.Name;
                    // Array.BinarySearch on strings uses the same CompareTo ordering that
                    // quickSort used, so the found position matches the node added for that type.
                    int objTypeIndex = System.Array.BinarySearch(arr, objTypeName);

                    treeViewAbhKen.Nodes[objTypeIndex].Nodes.Add(objDef.Name);
                    treeViewAbhBO.Nodes[0].Nodes[objTypeIndex].Nodes.Add(objDef.Name);

                    repObjList.Add(objDef.Name);
                }
            }

            // readClusterXml adds either the saved clusters or a message node; without the file
            // only a message node is shown.
            if (System.IO.File.Exists(Application.StartupPath + "\\PlugIns\\Clusteranalysen.xml")) {
                readClusterXml();
            } else {
                treeViewCluBO.Nodes.Add("Für das gewählte Modell wurde noch keine Clusteranalyse gespeichert");
            }
            Cursor = Cursors.Default;
        }


        private void Berichtsdesigner_Load(object sender, EventArgs e) {
            treeViewCluBO.ItemDrag += new ItemDragEventHandler(treeViewCluBO_ItemDrag);
            treeViewUnabhBO.ItemDrag += new ItemDragEventHandler(treeViewUnabhOB_ItemDrag);
            treeViewUnabhKen.ItemDrag += new ItemDragEventHandler(treeViewUnabhKen_ItemDrag);
            treeViewAbhKen.ItemDrag += new ItemDragEventHandler(treeViewAbhKen_ItemDrag);
            treeViewAbhBO.ItemDrag += new ItemDragEventHandler(treeViewAbhOB_ItemDrag);
            treeViewZeilen.DragEnter += new DragEventHandler(treeViewZeilen_DragEnter);
            treeViewZeilen.DragDrop += new DragEventHandler(treeViewZeilen_DragDrop);
            treeViewSpalten.DragEnter += new DragEventHandler(treeViewSpalten_DragEnter);
            treeViewSpalten.DragDrop += new DragEventHandler(treeViewSpalten_DragDrop);
        }

        #region Drag & Drop

        private void treeViewUnabhKen_ItemDrag(Object sender, ItemDragEventArgs e) {

            _isBezugsobjekt = false;
            DoDragDrop(e.Item, DragDropEffects.Copy);
        }

        /// <summary>
        /// A drag starts only while the cluster file exists, so the placeholder shown when the file
        /// is missing cannot be dropped.
        /// </summary>
        private void treeViewCluBO_ItemDrag(Object sender, ItemDragEventArgs e) {

            _isBezugsobjekt = true;

            if (System.IO.File.Exists(Application.StartupPath + "\\PlugIns\\Clusteranalysen.xml")) {
                DoDragDrop(e.Item, DragDropEffects.Copy);
            }
        }

        private void treeViewAbhOB_ItemDrag(Object sender, ItemDragEventArgs e) {

            _isBezugsobjekt = true;
            DoDragDrop(e.Item, DragDropEffects.Copy);
        }

        private void treeViewUnabhOB_ItemDrag(Object sender, ItemDragEventArgs e) {

            _isBezugsobjekt = true;
            DoDragDrop(e.Item, DragDropEffects.Copy);
        }

        private void treeViewAbhKen_ItemDrag(Object sender, ItemDragEventArgs e) {

            _isBezugsobjekt = false;
            DoDragDrop(e.Item, DragDropEffects.Copy);
        }

        /// <summary>
        /// Leaving Effect at its default of None rejects the drop, which keeps reference objects
        /// out of the key-figure tree.
        /// </summary>
        private void treeViewZeilen_DragEnter(Object sender, DragEventArgs e) {
            if (!_isBezugsobjekt) {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void treeViewSpalten_DragEnter(Object sender, DragEventArgs e) {
            if (_isBezugsobjekt) {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Rebuilds the dragged node's ancestor path on a stack. A clone of the dragged node, with
        /// its subtree, is pushed first. Then child-less copies of each ancestor are pushed,
        /// stopping at the root or at an ancestor whose text equals the drop target's text.
        /// Example: dragging Personalkosten onto empty space pushes Kosten on top, and
        /// addBOStructure adds Kosten at the root with Personalkosten beneath. Dropping it onto an
        /// existing Kosten node stops the walk there and attaches only Personalkosten.
        /// </summary>
        private void treeViewZeilen_DragDrop(Object sender, DragEventArgs e) {

            TreeNode source;
            String str = "";

            Point loc = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
            TreeNode destination = ((TreeView)sender).GetNodeAt(loc);

            // DoDragDrop was given the TreeNode itself, so the first data format holds that node.
            source = e.Data.GetData(e.Data.GetFormats()[0]) as TreeNode;
            Stack<System.Windows.Forms.TreeNode> stack
                = new Stack<System.Windows.Forms.TreeNode>();

            TreeNode node1 = source;
            stack.Push((TreeNode)node1.Clone());

            if (destination != null) {
                str = destination.Text;
            }

            while (!(node1.Parent == null) && !node1.Parent.Text.Equals(str)) {
                node1 = node1.Parent;

                TreeNode node2 = node1.Clone() as TreeNode;
                node2.Nodes.Clear();

                stack.Push(node2);
            }

            addBOStructure(destination, stack, treeViewZeilen);
        }

        /// <summary>
        /// Same path building as treeViewZeilen_DragDrop, applied to the reference-object target
        /// tree.
        /// </summary>
        private void treeViewSpalten_DragDrop(Object sender, DragEventArgs e) {

            TreeNode source;
            String str = "";

            Point loc = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
            TreeNode destination = ((TreeView)sender).GetNodeAt(loc);

            source = e.Data.GetData(e.Data.GetFormats()[0]) as TreeNode;
            Stack<System.Windows.Forms.TreeNode> stack
                = new Stack<System.Windows.Forms.TreeNode>();

            TreeNode node1 = source;
            stack.Push((TreeNode)node1.Clone());

            if (destination != null) {
                str = destination.Text;
            }

            while (!(node1.Parent == null) && !node1.Parent.Text.Equals(str)) {
                node1 = node1.Parent;

                TreeNode node2 = node1.Clone() as TreeNode;
                node2.Nodes.Clear();

                stack.Push(node2);
            }

            addBOStructure(destination, stack, treeViewSpalten);
        }

        #endregion

        /// <summary>
        /// Removes the selected node from its parent's collection, or from the root collection when
        /// it is top-level. With no selection selNode stays -1 and nothing is removed.
        /// </summary>
        private void buttonZeileRemove_Click(Object sender, EventArgs e) {

            int selNode = -1;
            TreeNode parentNode = null;
            if (treeViewZeilen.SelectedNode != null) {
                selNode = treeViewZeilen.SelectedNode.Index;
                parentNode = treeViewZeilen.SelectedNode.Parent;
            }
            if (parentNode != null && selNode != -1) {
                parentNode.Nodes.RemoveAt(selNode);
            } else {
                if (selNode != -1) {
                    this.treeViewZeilen.Nodes.RemoveAt(selNode);
                }
            }

        }

        private void buttonSpalteRemove_Click(Object sender, EventArgs e) {

            int selNode = -1;
            TreeNode parentNode = null;
            if (treeViewSpalten.SelectedNode != null) {
                selNode = treeViewSpalten.SelectedNode.Index;
                parentNode = treeViewSpalten.SelectedNode.Parent;
            }
            if (parentNode != null && selNode != -1) {
                parentNode.Nodes.RemoveAt(selNode);
            } else {
                if (selNode != -1) {
                    this.treeViewSpalten.Nodes.RemoveAt(selNode);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads cluster results into treeViewCluBO. The root's first child holds one element per
        /// model, named like the model with spaces replaced by underscores; if several match, the
        /// last one wins. Under the model element, each child becomes a top node, the children of
        /// its last child become second-level nodes, and their children's inner text becomes
        /// leaves.
        /// </summary>
        private void readClusterXml() {

            XmlDocument xmlDocCluster = new XmlDocument();
            // With no resolver, external resources referenced by the document are not fetched
            // while loading.
            xmlDocCluster.XmlResolver = null;
            xmlDocCluster.Load(Application.StartupPath + "\\PlugIns\\Clusteranalysen.xml");

            XmlElement rootElement = xmlDocCluster.DocumentElement;
            XmlNode bezugsClusterNode = rootElement.FirstChild;
            XmlNode modellClusterNode = null;

            foreach (XmlNode node in bezugsClusterNode.ChildNodes) {

                String modelName = _model.Name.Replace(' ', '_');
                if (node.Name.Equals(modelName)) {
                    modellClusterNode = node;
                }
            }

            if (modellClusterNode == null) {
                treeViewCluBO.Nodes.Add("Für dieses Modell wurde noch keine Clusteranalyse gespeichert");
                return;
            }

            for (int i = 0; i < modellClusterNode.ChildNodes.Count; i++) {

                treeViewCluBO.Nodes.Add(modellClusterNode.ChildNodes[i].Name);

                // Counts second-level nodes of the current cluster so that leaves are added under
                // Nodes[j].
                int j = 0;
                foreach (XmlNode node3 in modellClusterNode.ChildNodes[i].LastChild.ChildNodes) {

                    treeViewCluBO.Nodes[i].Nodes.Add(node3.Name);

                    foreach (XmlNode node4 in node3.ChildNodes) {

                        String str = node4.InnerText;
                        treeViewCluBO.Nodes[i].Nodes[j].Nodes.Add(str);
                    }
                    j++;
                }
            }
        }

        /// <summary>
        /// Sorts a[low..high] inclusive in place, using the middle element as pivot and
        /// String.CompareTo order. An empty array gives high = -1, so nothing runs. Example
        /// ["b","a","c"]: pivot "a", i stops at 0 and j at 1, a swap gives ["a","b","c"] with i=1
        /// and j=0, and only the range [1..2] is sorted again.
        /// </summary>
        private void quickSort(String[] a, int low, int high) {

            int i = low;
            int j = high;

            if (high > low) {
                String pivot = a[(low + high) / 2];

                while (i <= j) {
                    // The i < high and j > low guards keep both scans inside the range.
                    while (i < high && a[i].CompareTo(pivot) < 0) {
                        i++;
                    }
                    while (j > low && a[j].CompareTo(pivot) > 0) {
                        j--;
                    }
                    if (i <= j) {
                        String temp = a[j];
                        a[j] = a[i];
                        a[i] = temp;
                        i++;
                        j--;
                    }
                }
                if (low < j) quickSort(a, low, j);
                if (i < high) quickSort(a, i, high);
            }
        }

        /// <summary>
        /// Takes the ancestor path from the stack, outermost on top, and attaches it level by level
        /// below destination, or at the root of tv when destination is null. A level whose text
        /// already exists among its siblings is not added a second time; the next level goes below
        /// the existing node.
        /// </summary>
        private void addBOStructure(TreeNode destination, Stack<TreeNode> stack, TreeView tv) {

            bool allreadyPresent = false;
            TreeNode parentNode = stack.Pop();

            if (destination != null) {

                for (int i = 0; i < destination.Nodes.Count; i++) {
                    TreeNode nod = destination.Nodes[i];
                    // A sibling with the same text is reused instead of adding a duplicate, and
                    // the next level descends into it.
                    if (nod.Text == parentNode.Text) {
                        allreadyPresent = true;
                        parentNode = nod;
                    }
                }
                if (!allreadyPresent && parentNode != null) {
                    // parentNode here is a clone from the stack that has not yet been added to a
                    // tree, so its TreeView differs from the destination's and the node is
                    // attached.
                    if (destination.TreeView != parentNode.TreeView) {
                        destination.Nodes.Add(parentNode);
                        destination.Expand();
                    }
                }
            } else {

                for (int i = 0; i < tv.Nodes.Count; i++) {
                    TreeNode nod = tv.Nodes[i];
                    if (nod.Text == parentNode.Text) {
                        allreadyPresent = true;
                        parentNode = nod;
                    }
                }
                if (!allreadyPresent && parentNode != null) {
                    tv.Nodes.Add(parentNode);
                }
            }

            // Each recursion pops one level and attaches it below the node just added or reused,
            // until the stack is empty.
            if (stack.Count != 0) {
                addBOStructure(parentNode, stack, tv);
            }
        }


        /// <summary>
        /// Shows only the source tree whose text matches the selected item; all five trees share
        /// the same location. The comparisons must match the combo's item strings exactly.
        /// </summary>
        private void AuswahlBerichtselementComboBox_SelectedIndexChanged(object sender, EventArgs e) {

            if (this.AuswahlBerichtselementComboBox.SelectedItem.Equals("Modellabhängige Bezugsobjekte")) {

                treeViewAbhBO.Visible = true;
                treeViewUnabhBO.Visible = false;
                treeViewAbhKen.Visible = false;
                treeViewUnabhKen.Visible = false;
                treeViewCluBO.Visible = false;
            }
            if (this.AuswahlBerichtselementComboBox.SelectedItem.Equals("Modellunabhängige Bezugsobjekte")) {

                treeViewAbhBO.Visible = false;
                treeViewUnabhBO.Visible = true;
                treeViewAbhKen.Visible = false;
                treeViewUnabhKen.Visible = false;
                treeViewCluBO.Visible = false;
            }
            if (this.AuswahlBerichtselementComboBox.SelectedItem.Equals("Modellabhängige Kennzahlen")) {

                treeViewAbhBO.Visible = false;
                treeViewUnabhBO.Visible = false;
                treeViewAbhKen.Visible = true;
                treeViewUnabhKen.Visible = false;
                treeViewCluBO.Visible = false;
            }
            if (this.AuswahlBerichtselementComboBox.SelectedItem.Equals("Modellunabhängige Kennzahlen")) {

                treeViewAbhBO.Visible = false;
                treeViewUnabhBO.Visible = false;
                treeViewAbhKen.Visible = false;
                treeViewUnabhKen.Visible = true;
                treeViewCluBO.Visible = false;
            }
            if (this.AuswahlBerichtselementComboBox.SelectedItem.Equals("Befragungsabhängige Kennzahlen")) {

                treeViewAbhBO.Visible = false;
                treeViewUnabhBO.Visible = false;
                treeViewAbhKen.Visible = false;
                treeViewUnabhKen.Visible = false;
                treeViewCluBO.Visible = false;
            }
            if (this.AuswahlBerichtselementComboBox.SelectedItem.Equals("Clustering Bezugsobjekte")) {

                treeViewAbhBO.Visible = false;
                treeViewUnabhBO.Visible = false;
                treeViewAbhKen.Visible = false;
                treeViewUnabhKen.Visible = false;
                treeViewCluBO.Visible = true;
            }
        }

        /// <summary>
        /// Writes node texts depth-first in pre-order starting at _index. Example: Kosten with
        /// children Personalkosten and Sonstige Kosten gives ["Kosten","Personalkosten","Sonstige
        /// Kosten"].
        /// </summary>
        private void addElements(String[] arr, TreeNode node) {

            arr[_index] = node.Text;
            _index++;

            if (node.Nodes.Count > 0) {
                for (int i = 0; i < node.Nodes.Count; i++) {
                    addElements(arr, node.Nodes[i]);
                }
            }
        }

        /// <summary>
        /// structure must have one slot per top-level node. Each slot gets an array sized to all
        /// descendants plus the node itself, which addElements fills exactly.
        /// </summary>
        private void buildStructure(TreeNodeCollection nodes, String[][] structure) {

            for (int i = 0; i < nodes.Count; i++) {

                String[] arr = new String[nodes[i].GetNodeCount(true) + 1];
                _index = 0;
                addElements(arr, nodes[i]);
                structure[i] = arr;
            }
        }


        private void buttonOK_Click(Object sender, EventArgs e) {

            // These counts include nodes at every level, not just top-level ones, and are passed
            // to ReportGenerator.
            int anzZeilen = treeViewZeilen.GetNodeCount(true);
            int anzSpalten = treeViewSpalten.GetNodeCount(true);
            String[][] zeilenstruktur = new String[treeViewZeilen.Nodes.Count][];
            String[][] spaltenstruktur = new String[treeViewSpalten.Nodes.Count][];


            // Both trees must have at least one top-level node; an empty one stops with a message
            // before any structure is built.
            if ((treeViewZeilen.Nodes.Count == 0) & (treeViewSpalten.Nodes.Count == 0)) {
                MessageBox.Show("Sie müssen noch Berichtselemente auswählen!");
                return;
            }
            if (treeViewZeilen.Nodes.Count == 0) {
                MessageBox.Show("Sie müssen noch Kennzahlen auswählen!");
                return;
            }
            if (treeViewSpalten.Nodes.Count == 0) {
                MessageBox.Show("Sie müssen noch Bezugsobjekte auswählen!");
                return;
            }

            buildStructure(treeViewZeilen.Nodes, zeilenstruktur);
            buildStructure(treeViewSpalten.Nodes, spaltenstruktur);

            Cursor = Cursors.WaitCursor;

            String[][] bericht = new String[treeViewSpalten.Nodes.Count][];

            ReportGenerator berichtsgenerator
                = new ReportGenerator(_model, _language, anzZeilen, anzSpalten);
            bericht = berichtsgenerator.calculateReport(zeilenstruktur, spaltenstruktur, checkBoxModelAbhKennzahlen.Checked); ;


            // Hands both structures and the calculated report to the display form, then closes
            // this dialog.
            Berichtsdatenanzeige berichtsdatenanzeige = new Berichtsdatenanzeige(_stock, _model, zeilenstruktur, spaltenstruktur, bericht, _BerichtsName);
            berichtsdatenanzeige.InitUI();
            berichtsdatenanzeige.Show();

            this.Close();
            Cursor = Cursors.Default;

        }

        #endregion

    }
}
