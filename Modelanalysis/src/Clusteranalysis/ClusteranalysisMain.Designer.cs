namespace Modelanalysis.Clusteranalysis
{
    partial class ClusteranalysisMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClusteranalysisMain));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabelKontext = new System.Windows.Forms.ToolStripLabel();
            this.toolStripDropDownButtonKontext = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelClusterobject = new System.Windows.Forms.ToolStripLabel();
            this.toolStripDropDownButtonClusterobject = new System.Windows.Forms.ToolStripDropDownButton();
            this.groupBoxModellinformationen = new System.Windows.Forms.GroupBox();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.textBoxLanguage = new System.Windows.Forms.TextBox();
            this.labelModel = new System.Windows.Forms.Label();
            this.textBoxModel = new System.Windows.Forms.TextBox();
            this.comboBoxSimilarity = new System.Windows.Forms.ComboBox();
            this.comboBoxDistance = new System.Windows.Forms.ComboBox();
            this.radioButtonÄhnlichkeit = new System.Windows.Forms.RadioButton();
            this.groupBoxMeasurement = new System.Windows.Forms.GroupBox();
            this.radioButtonDistanz = new System.Windows.Forms.RadioButton();
            this.groupBoxMethod = new System.Windows.Forms.GroupBox();
            this.labelAlgorithm = new System.Windows.Forms.Label();
            this.comboBoxAlgorithm = new System.Windows.Forms.ComboBox();
            this.groupBoxAdditional = new System.Windows.Forms.GroupBox();
            this.buttonHierarchie = new System.Windows.Forms.Button();
            this.labelMaxHierarchie = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.checkBoxZuordnung = new System.Windows.Forms.CheckBox();
            this.checkBoxMatrix = new System.Windows.Forms.CheckBox();
            this.groupBoxVerfahren = new System.Windows.Forms.GroupBox();
            this.comboBoxVerfahren = new System.Windows.Forms.ComboBox();
            this.labelClusterverfahren = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxMerkmale = new System.Windows.Forms.GroupBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.treeViewAusgewählteMerkmale = new System.Windows.Forms.TreeView();
            this.treeViewVerfügbareMerkmale = new System.Windows.Forms.TreeView();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxStartpartition = new System.Windows.Forms.ComboBox();
            this.toolStrip1.SuspendLayout();
            this.groupBoxModellinformationen.SuspendLayout();
            this.groupBoxMeasurement.SuspendLayout();
            this.groupBoxMethod.SuspendLayout();
            this.groupBoxAdditional.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.groupBoxVerfahren.SuspendLayout();
            this.groupBoxMerkmale.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelKontext,
            this.toolStripDropDownButtonKontext,
            this.toolStripSeparator1,
            this.toolStripLabelClusterobject,
            this.toolStripDropDownButtonClusterobject});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(504, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabelKontext
            // 
            this.toolStripLabelKontext.Name = "toolStripLabelKontext";
            this.toolStripLabelKontext.Size = new System.Drawing.Size(47, 22);
            this.toolStripLabelKontext.Text = "Kontext";
            // 
            // toolStripDropDownButtonKontext
            // 
            this.toolStripDropDownButtonKontext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonKontext.Name = "toolStripDropDownButtonKontext";
            this.toolStripDropDownButtonKontext.Size = new System.Drawing.Size(102, 22);
            this.toolStripDropDownButtonKontext.Text = "<Kein Kontext>";
            this.toolStripDropDownButtonKontext.Click += new System.EventHandler(this.toolStripDropDownButtonKontext_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabelClusterobject
            // 
            this.toolStripLabelClusterobject.Name = "toolStripLabelClusterobject";
            this.toolStripLabelClusterobject.Size = new System.Drawing.Size(77, 22);
            this.toolStripLabelClusterobject.Text = "Clusterobject";
            // 
            // toolStripDropDownButtonClusterobject
            // 
            this.toolStripDropDownButtonClusterobject.Enabled = false;
            this.toolStripDropDownButtonClusterobject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonClusterobject.Name = "toolStripDropDownButtonClusterobject";
            this.toolStripDropDownButtonClusterobject.Size = new System.Drawing.Size(131, 22);
            this.toolStripDropDownButtonClusterobject.Text = "<kein Clusterobjekt>";
            this.toolStripDropDownButtonClusterobject.Click += new System.EventHandler(this.toolStripDropDownButtonClusterobject_Click);
            // 
            // groupBoxModellinformationen
            // 
            this.groupBoxModellinformationen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxModellinformationen.Controls.Add(this.labelLanguage);
            this.groupBoxModellinformationen.Controls.Add(this.textBoxLanguage);
            this.groupBoxModellinformationen.Controls.Add(this.labelModel);
            this.groupBoxModellinformationen.Controls.Add(this.textBoxModel);
            this.groupBoxModellinformationen.Location = new System.Drawing.Point(12, 28);
            this.groupBoxModellinformationen.Name = "groupBoxModellinformationen";
            this.groupBoxModellinformationen.Size = new System.Drawing.Size(480, 54);
            this.groupBoxModellinformationen.TabIndex = 14;
            this.groupBoxModellinformationen.TabStop = false;
            this.groupBoxModellinformationen.Text = "Modellinformation";
            // 
            // labelLanguage
            // 
            this.labelLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new System.Drawing.Point(276, 26);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(50, 13);
            this.labelLanguage.TabIndex = 15;
            this.labelLanguage.Text = "Sprache:";
            // 
            // textBoxLanguage
            // 
            this.textBoxLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLanguage.Location = new System.Drawing.Point(332, 23);
            this.textBoxLanguage.Name = "textBoxLanguage";
            this.textBoxLanguage.ReadOnly = true;
            this.textBoxLanguage.Size = new System.Drawing.Size(142, 20);
            this.textBoxLanguage.TabIndex = 16;
            // 
            // labelModel
            // 
            this.labelModel.AutoSize = true;
            this.labelModel.Location = new System.Drawing.Point(6, 26);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new System.Drawing.Size(41, 13);
            this.labelModel.TabIndex = 13;
            this.labelModel.Text = "Modell:";
            // 
            // textBoxModel
            // 
            this.textBoxModel.Location = new System.Drawing.Point(53, 23);
            this.textBoxModel.Name = "textBoxModel";
            this.textBoxModel.ReadOnly = true;
            this.textBoxModel.Size = new System.Drawing.Size(217, 20);
            this.textBoxModel.TabIndex = 14;
            // 
            // comboBoxSimilarity
            // 
            this.comboBoxSimilarity.Enabled = false;
            this.comboBoxSimilarity.FormattingEnabled = true;
            this.comboBoxSimilarity.Items.AddRange(new object[] {
            "Tanimoto - Koeffizient",
            "Russel & Rao - Koeffizient"});
            this.comboBoxSimilarity.Location = new System.Drawing.Point(109, 54);
            this.comboBoxSimilarity.Name = "comboBoxSimilarity";
            this.comboBoxSimilarity.Size = new System.Drawing.Size(217, 21);
            this.comboBoxSimilarity.TabIndex = 3;
            this.comboBoxSimilarity.SelectedIndexChanged += new System.EventHandler(this.comboBoxSimilarity_SelectedIndexChanged);
            // 
            // comboBoxDistance
            // 
            this.comboBoxDistance.Enabled = false;
            this.comboBoxDistance.FormattingEnabled = true;
            this.comboBoxDistance.Items.AddRange(new object[] {
            "Tanimoto-Distanz",
            "S-Graph Distanz",
            "Pfadbasierte Distanz"});
            this.comboBoxDistance.Location = new System.Drawing.Point(109, 20);
            this.comboBoxDistance.Name = "comboBoxDistance";
            this.comboBoxDistance.Size = new System.Drawing.Size(217, 21);
            this.comboBoxDistance.TabIndex = 2;
            this.comboBoxDistance.SelectedIndexChanged += new System.EventHandler(this.comboBoxDistance_SelectedIndexChanged);
            // 
            // radioButtonÄhnlichkeit
            // 
            this.radioButtonÄhnlichkeit.AutoSize = true;
            this.radioButtonÄhnlichkeit.Checked = true;
            this.radioButtonÄhnlichkeit.Location = new System.Drawing.Point(7, 55);
            this.radioButtonÄhnlichkeit.Name = "radioButtonÄhnlichkeit";
            this.radioButtonÄhnlichkeit.Size = new System.Drawing.Size(77, 17);
            this.radioButtonÄhnlichkeit.TabIndex = 1;
            this.radioButtonÄhnlichkeit.TabStop = true;
            this.radioButtonÄhnlichkeit.Text = "Ähnlichkeit";
            this.radioButtonÄhnlichkeit.UseVisualStyleBackColor = true;
            // 
            // groupBoxMeasurement
            // 
            this.groupBoxMeasurement.Controls.Add(this.comboBoxSimilarity);
            this.groupBoxMeasurement.Controls.Add(this.comboBoxDistance);
            this.groupBoxMeasurement.Controls.Add(this.radioButtonÄhnlichkeit);
            this.groupBoxMeasurement.Controls.Add(this.radioButtonDistanz);
            this.groupBoxMeasurement.Location = new System.Drawing.Point(12, 142);
            this.groupBoxMeasurement.Name = "groupBoxMeasurement";
            this.groupBoxMeasurement.Size = new System.Drawing.Size(480, 85);
            this.groupBoxMeasurement.TabIndex = 17;
            this.groupBoxMeasurement.TabStop = false;
            this.groupBoxMeasurement.Text = "Distanz-/Ähnlichkeitsmaße";
            // 
            // radioButtonDistanz
            // 
            this.radioButtonDistanz.AutoSize = true;
            this.radioButtonDistanz.Location = new System.Drawing.Point(7, 20);
            this.radioButtonDistanz.Name = "radioButtonDistanz";
            this.radioButtonDistanz.Size = new System.Drawing.Size(60, 17);
            this.radioButtonDistanz.TabIndex = 0;
            this.radioButtonDistanz.Text = "Distanz";
            this.radioButtonDistanz.UseVisualStyleBackColor = true;
            // 
            // groupBoxMethod
            // 
            this.groupBoxMethod.Controls.Add(this.labelAlgorithm);
            this.groupBoxMethod.Controls.Add(this.comboBoxAlgorithm);
            this.groupBoxMethod.Location = new System.Drawing.Point(12, 233);
            this.groupBoxMethod.Name = "groupBoxMethod";
            this.groupBoxMethod.Size = new System.Drawing.Size(480, 58);
            this.groupBoxMethod.TabIndex = 4;
            this.groupBoxMethod.TabStop = false;
            this.groupBoxMethod.Text = "Clusteralgorithmus";
            // 
            // labelAlgorithm
            // 
            this.labelAlgorithm.AutoSize = true;
            this.labelAlgorithm.Location = new System.Drawing.Point(7, 26);
            this.labelAlgorithm.Name = "labelAlgorithm";
            this.labelAlgorithm.Size = new System.Drawing.Size(61, 13);
            this.labelAlgorithm.TabIndex = 1;
            this.labelAlgorithm.Text = "Algorithmus";
            // 
            // comboBoxAlgorithm
            // 
            this.comboBoxAlgorithm.Enabled = false;
            this.comboBoxAlgorithm.FormattingEnabled = true;
            this.comboBoxAlgorithm.Location = new System.Drawing.Point(109, 23);
            this.comboBoxAlgorithm.Name = "comboBoxAlgorithm";
            this.comboBoxAlgorithm.Size = new System.Drawing.Size(217, 21);
            this.comboBoxAlgorithm.TabIndex = 0;
            this.comboBoxAlgorithm.SelectedIndexChanged += new System.EventHandler(this.comboBoxAlgorithm_SelectedIndexChanged);
            // 
            // groupBoxAdditional
            // 
            this.groupBoxAdditional.Controls.Add(this.label2);
            this.groupBoxAdditional.Controls.Add(this.comboBoxStartpartition);
            this.groupBoxAdditional.Controls.Add(this.buttonHierarchie);
            this.groupBoxAdditional.Controls.Add(this.labelMaxHierarchie);
            this.groupBoxAdditional.Controls.Add(this.numericUpDown1);
            this.groupBoxAdditional.Controls.Add(this.checkBoxZuordnung);
            this.groupBoxAdditional.Controls.Add(this.checkBoxMatrix);
            this.groupBoxAdditional.Location = new System.Drawing.Point(12, 297);
            this.groupBoxAdditional.Name = "groupBoxAdditional";
            this.groupBoxAdditional.Size = new System.Drawing.Size(480, 113);
            this.groupBoxAdditional.TabIndex = 3;
            this.groupBoxAdditional.TabStop = false;
            this.groupBoxAdditional.Text = "Zusätzliche Einstellungen";
            // 
            // buttonHierarchie
            // 
            this.buttonHierarchie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHierarchie.Location = new System.Drawing.Point(302, 84);
            this.buttonHierarchie.Name = "buttonHierarchie";
            this.buttonHierarchie.Size = new System.Drawing.Size(172, 23);
            this.buttonHierarchie.TabIndex = 10;
            this.buttonHierarchie.Text = "Implizite &Hierarchie";
            this.buttonHierarchie.UseVisualStyleBackColor = true;
            this.buttonHierarchie.Click += new System.EventHandler(this.buttonHierarchie_Click);
            // 
            // labelMaxHierarchie
            // 
            this.labelMaxHierarchie.AutoSize = true;
            this.labelMaxHierarchie.Location = new System.Drawing.Point(7, 46);
            this.labelMaxHierarchie.Name = "labelMaxHierarchie";
            this.labelMaxHierarchie.Size = new System.Drawing.Size(118, 13);
            this.labelMaxHierarchie.TabIndex = 12;
            this.labelMaxHierarchie.Text = "Clusterzahl für K-Means";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown1.Enabled = false;
            this.numericUpDown1.Location = new System.Drawing.Point(131, 46);
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(32, 20);
            this.numericUpDown1.TabIndex = 11;
            this.numericUpDown1.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // checkBoxZuordnung
            // 
            this.checkBoxZuordnung.AutoSize = true;
            this.checkBoxZuordnung.Checked = true;
            this.checkBoxZuordnung.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxZuordnung.Location = new System.Drawing.Point(302, 21);
            this.checkBoxZuordnung.Name = "checkBoxZuordnung";
            this.checkBoxZuordnung.Size = new System.Drawing.Size(172, 17);
            this.checkBoxZuordnung.TabIndex = 2;
            this.checkBoxZuordnung.Text = "Zuordnungsübersicht anzeigen";
            this.checkBoxZuordnung.UseVisualStyleBackColor = true;
            // 
            // checkBoxMatrix
            // 
            this.checkBoxMatrix.AutoSize = true;
            this.checkBoxMatrix.Location = new System.Drawing.Point(10, 21);
            this.checkBoxMatrix.Name = "checkBoxMatrix";
            this.checkBoxMatrix.Size = new System.Drawing.Size(199, 17);
            this.checkBoxMatrix.TabIndex = 1;
            this.checkBoxMatrix.Text = "Distanz-/Ähnlichkeitsmatrix anzeigen";
            this.checkBoxMatrix.UseVisualStyleBackColor = true;
            // 
            // groupBoxVerfahren
            // 
            this.groupBoxVerfahren.Controls.Add(this.comboBoxVerfahren);
            this.groupBoxVerfahren.Controls.Add(this.labelClusterverfahren);
            this.groupBoxVerfahren.Location = new System.Drawing.Point(12, 89);
            this.groupBoxVerfahren.Name = "groupBoxVerfahren";
            this.groupBoxVerfahren.Size = new System.Drawing.Size(480, 47);
            this.groupBoxVerfahren.TabIndex = 18;
            this.groupBoxVerfahren.TabStop = false;
            this.groupBoxVerfahren.Text = "Clusterverfahren";
            // 
            // comboBoxVerfahren
            // 
            this.comboBoxVerfahren.Enabled = false;
            this.comboBoxVerfahren.FormattingEnabled = true;
            this.comboBoxVerfahren.Items.AddRange(new object[] {
            "Hierarchisches Verfahren",
            "Partitionierendes Verfahren",
            "Graphentheoretisches Verfahren"});
            this.comboBoxVerfahren.Location = new System.Drawing.Point(109, 20);
            this.comboBoxVerfahren.Name = "comboBoxVerfahren";
            this.comboBoxVerfahren.Size = new System.Drawing.Size(217, 21);
            this.comboBoxVerfahren.TabIndex = 1;
            this.comboBoxVerfahren.SelectedIndexChanged += new System.EventHandler(this.comboBoxVerfahren_SelectedIndexChanged);
            // 
            // labelClusterverfahren
            // 
            this.labelClusterverfahren.AutoSize = true;
            this.labelClusterverfahren.Location = new System.Drawing.Point(6, 23);
            this.labelClusterverfahren.Name = "labelClusterverfahren";
            this.labelClusterverfahren.Size = new System.Drawing.Size(84, 13);
            this.labelClusterverfahren.TabIndex = 0;
            this.labelClusterverfahren.Text = "Clusterverfahren";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(344, 607);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(78, 22);
            this.buttonOK.TabIndex = 20;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(425, 607);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(78, 22);
            this.buttonCancel.TabIndex = 19;
            this.buttonCancel.Text = "A&bbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupBoxMerkmale
            // 
            this.groupBoxMerkmale.Controls.Add(this.buttonAdd);
            this.groupBoxMerkmale.Controls.Add(this.buttonRemove);
            this.groupBoxMerkmale.Controls.Add(this.treeViewAusgewählteMerkmale);
            this.groupBoxMerkmale.Controls.Add(this.treeViewVerfügbareMerkmale);
            this.groupBoxMerkmale.Location = new System.Drawing.Point(12, 416);
            this.groupBoxMerkmale.Name = "groupBoxMerkmale";
            this.groupBoxMerkmale.Size = new System.Drawing.Size(480, 182);
            this.groupBoxMerkmale.TabIndex = 21;
            this.groupBoxMerkmale.TabStop = false;
            this.groupBoxMerkmale.Text = "Merkmalsauswahl";
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.Location = new System.Drawing.Point(226, 57);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(29, 25);
            this.buttonAdd.TabIndex = 9;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemove.Image = ((System.Drawing.Image)(resources.GetObject("buttonRemove.Image")));
            this.buttonRemove.Location = new System.Drawing.Point(226, 100);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(29, 25);
            this.buttonRemove.TabIndex = 10;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // treeViewAusgewählteMerkmale
            // 
            this.treeViewAusgewählteMerkmale.Location = new System.Drawing.Point(279, 19);
            this.treeViewAusgewählteMerkmale.Name = "treeViewAusgewählteMerkmale";
            this.treeViewAusgewählteMerkmale.Size = new System.Drawing.Size(195, 156);
            this.treeViewAusgewählteMerkmale.TabIndex = 1;
            this.treeViewAusgewählteMerkmale.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewAusgewählteMerkmale_NodeMouseDoubleClick);
            // 
            // treeViewVerfügbareMerkmale
            // 
            this.treeViewVerfügbareMerkmale.Location = new System.Drawing.Point(7, 20);
            this.treeViewVerfügbareMerkmale.Name = "treeViewVerfügbareMerkmale";
            this.treeViewVerfügbareMerkmale.Size = new System.Drawing.Size(202, 156);
            this.treeViewVerfügbareMerkmale.TabIndex = 0;
            this.treeViewVerfügbareMerkmale.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewVerfügbareMerkmale_NodeMouseDoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(127, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Generierung Startpartition";
            // 
            // comboBoxStartpartition
            // 
            this.comboBoxStartpartition.Enabled = false;
            this.comboBoxStartpartition.FormattingEnabled = true;
            this.comboBoxStartpartition.Items.AddRange(new object[] {
            "Deterministisch",
            "Zufallsbasiert"});
            this.comboBoxStartpartition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStartpartition.SelectedIndex = 1;
            this.comboBoxStartpartition.Location = new System.Drawing.Point(151, 86);
            this.comboBoxStartpartition.Name = "comboBoxStartpartition";
            this.comboBoxStartpartition.Size = new System.Drawing.Size(110, 21);
            this.comboBoxStartpartition.TabIndex = 2;
            // 
            // ClusteranalysisMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(504, 631);
            this.Controls.Add(this.groupBoxMerkmale);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBoxVerfahren);
            this.Controls.Add(this.groupBoxAdditional);
            this.Controls.Add(this.groupBoxMethod);
            this.Controls.Add(this.groupBoxMeasurement);
            this.Controls.Add(this.groupBoxModellinformationen);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ClusteranalysisMain";
            this.Text = "Clusteranalyse";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBoxModellinformationen.ResumeLayout(false);
            this.groupBoxModellinformationen.PerformLayout();
            this.groupBoxMeasurement.ResumeLayout(false);
            this.groupBoxMeasurement.PerformLayout();
            this.groupBoxMethod.ResumeLayout(false);
            this.groupBoxMethod.PerformLayout();
            this.groupBoxAdditional.ResumeLayout(false);
            this.groupBoxAdditional.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.groupBoxVerfahren.ResumeLayout(false);
            this.groupBoxVerfahren.PerformLayout();
            this.groupBoxMerkmale.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonKontext;
        private System.Windows.Forms.ToolStripLabel toolStripLabelKontext;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabelClusterobject;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonClusterobject;
        private System.Windows.Forms.GroupBox groupBoxModellinformationen;
        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.TextBox textBoxLanguage;
        private System.Windows.Forms.Label labelModel;
        private System.Windows.Forms.TextBox textBoxModel;
        private System.Windows.Forms.ComboBox comboBoxSimilarity;
        private System.Windows.Forms.ComboBox comboBoxDistance;
        private System.Windows.Forms.RadioButton radioButtonÄhnlichkeit;
        private System.Windows.Forms.GroupBox groupBoxMeasurement;
        private System.Windows.Forms.RadioButton radioButtonDistanz;
        private System.Windows.Forms.GroupBox groupBoxMethod;
        private System.Windows.Forms.Label labelAlgorithm;
        private System.Windows.Forms.ComboBox comboBoxAlgorithm;
        private System.Windows.Forms.GroupBox groupBoxAdditional;
        private System.Windows.Forms.CheckBox checkBoxZuordnung;
        private System.Windows.Forms.CheckBox checkBoxMatrix;
        private System.Windows.Forms.Label labelMaxHierarchie;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.GroupBox groupBoxVerfahren;
        private System.Windows.Forms.Label labelClusterverfahren;
        private System.Windows.Forms.ComboBox comboBoxVerfahren;
        private System.Windows.Forms.Button buttonHierarchie;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBoxMerkmale;
        private System.Windows.Forms.TreeView treeViewAusgewählteMerkmale;
        private System.Windows.Forms.TreeView treeViewVerfügbareMerkmale;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxStartpartition;
    }
}
