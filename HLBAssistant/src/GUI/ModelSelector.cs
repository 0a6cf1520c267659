/*
 * Dialog that lets the user pick two models from the same language as the given model, one for the
 * type level and one for the instance level, and then opens the wizard with that pair. The Ok
 * button stays disabled until the two selections differ, and clicking Ok also checks that both
 * exist before launching MainForm.
 */
using System;
using System.Linq;
using Session.PlugIns;
using System.Drawing;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Model;

namespace HLBAssistant.GUI
{
    internal class ModelSelector : PlugInFriendlyForm
    {
        private ILanguage _HlbLanguage;
        private Button button_Ok;
        private Button button_Cancel;
        private ListBox listBox_ValueBundleInstanceModel;
        private ListBox listBox_ValueBundleTypeModel;
        private Label label_ValueBundleInstanceModel;
        private Label label_ValueBundleTypeModel;
        private BaseUI.GUI.NiceGroupBox niceGroupBox1;

        /// <summary>
        /// Throws ArgumentNullException for a null model, because both lists are filled from that
        /// model's Language.
        /// </summary>
        public ModelSelector(IModel selectedModel) : base()
        {
            if (selectedModel == null)
            {
                throw new ArgumentNullException();
            }

            InitializeComponent();

            _HlbLanguage = selectedModel.Language;
            listBox_ValueBundleTypeModel.DataSource = _HlbLanguage.Models.ToList<IModel>();
            listBox_ValueBundleTypeModel.DisplayMember = "Name";
 
            // Each box gets its own list so the two selections stay independent; controls bound to
            // the same list object in one binding context share a single current position.
            listBox_ValueBundleInstanceModel.DataSource = _HlbLanguage.Models.ToList<IModel>();
            listBox_ValueBundleInstanceModel.DisplayMember = "Name";
        }

        #region Designer Code
        private void InitializeComponent()
        {
            this.niceGroupBox1 = new BaseUI.GUI.NiceGroupBox();
            label_ValueBundleInstanceModel = new System.Windows.Forms.Label();
            label_ValueBundleTypeModel = new System.Windows.Forms.Label();
            this.listBox_ValueBundleInstanceModel = new System.Windows.Forms.ListBox();
            this.listBox_ValueBundleTypeModel = new System.Windows.Forms.ListBox();
            this.button_Ok = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.niceGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // niceGroupBox1
            // 
            this.niceGroupBox1.Controls.Add(this.label_ValueBundleInstanceModel);
            this.niceGroupBox1.Controls.Add(this.label_ValueBundleTypeModel);
            this.niceGroupBox1.Controls.Add(this.listBox_ValueBundleInstanceModel);
            this.niceGroupBox1.Controls.Add(this.listBox_ValueBundleTypeModel);
            this.niceGroupBox1.Image = null;
            this.niceGroupBox1.Location = new System.Drawing.Point(12, 6);
            this.niceGroupBox1.Name = "niceGroupBox1";
            this.niceGroupBox1.Size = new System.Drawing.Size(404, 162);
            this.niceGroupBox1.TabIndex = 0;
            this.niceGroupBox1.TabStop = false;
            this.niceGroupBox1.Text = "Wählen Sie die Modelle aus:";
            // 
            // label_ValueBundleInstanceModel
            // 
            label_ValueBundleInstanceModel.AutoSize = true;
            label_ValueBundleInstanceModel.Location = new System.Drawing.Point(211, 35);
            label_ValueBundleInstanceModel.Name = "label_ValueBundleInstanceModel";
            label_ValueBundleInstanceModel.Size = new System.Drawing.Size(123, 13);
            label_ValueBundleInstanceModel.TabIndex = 3;
            label_ValueBundleInstanceModel.Text = "Modell auf Instanzebene";
            // 
            // label_ValueBundleTypeModel
            // 
            label_ValueBundleTypeModel.AutoSize = true;
            label_ValueBundleTypeModel.Location = new System.Drawing.Point(7, 36);
            label_ValueBundleTypeModel.Name = "label_ValueBundleTypeModel";
            label_ValueBundleTypeModel.Size = new System.Drawing.Size(110, 13);
            label_ValueBundleTypeModel.TabIndex = 2;
            label_ValueBundleTypeModel.Text = "Modell auf Typebene:";
            // 
            // listBox_ValueBundleInstanceModel
            // 
            this.listBox_ValueBundleInstanceModel.FormattingEnabled = true;
            this.listBox_ValueBundleInstanceModel.Location = new System.Drawing.Point(211, 55);
            this.listBox_ValueBundleInstanceModel.Name = "listBox_ValueBundleInstanceModel";
            this.listBox_ValueBundleInstanceModel.Size = new System.Drawing.Size(187, 95);
            this.listBox_ValueBundleInstanceModel.TabIndex = 1;
            this.listBox_ValueBundleInstanceModel.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            // 
            // listBox_ValueBundleTypeModel
            // 
            this.listBox_ValueBundleTypeModel.FormattingEnabled = true;
            this.listBox_ValueBundleTypeModel.Location = new System.Drawing.Point(6, 55);
            this.listBox_ValueBundleTypeModel.Name = "listBox_ValueBundleTypeModel";
            this.listBox_ValueBundleTypeModel.Size = new System.Drawing.Size(187, 95);
            this.listBox_ValueBundleTypeModel.TabIndex = 0;
            this.listBox_ValueBundleTypeModel.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            // 
            // button_Ok
            // 
            this.button_Ok.Enabled = false;
            this.button_Ok.Location = new System.Drawing.Point(341, 174);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(75, 23);
            this.button_Ok.TabIndex = 1;
            this.button_Ok.Text = "Ok";
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(260, 174);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "Abbrechen";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // ModelSelector
            // 
            this.AcceptButton = this.button_Ok;
            this.AutoAdjustSize = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(428, 209);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.niceGroupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModelSelector";
            this.ShowInTaskbar = false;
            this.Text = "Modell Selector";
            this.niceGroupBox1.ResumeLayout(false);
            this.niceGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Event Handler
        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {            
            IModel modelTypeBundle = (IModel)this.listBox_ValueBundleTypeModel.SelectedItem;
            IModel modelInstanceBundle = (IModel)this.listBox_ValueBundleInstanceModel.SelectedItem;
            // Shared handler for both boxes. The comparison is by reference, so Ok is enabled only
            // when the two boxes select different objects.
            if (modelInstanceBundle != modelTypeBundle)
            {
                this.button_Ok.Enabled = true;
                return;
            }
            this.button_Ok.Enabled = false;
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            IModel modelTypeBundle = (IModel)this.listBox_ValueBundleTypeModel.SelectedItem;
            IModel modelInstanceBundle = (IModel)this.listBox_ValueBundleInstanceModel.SelectedItem;
            if (modelTypeBundle != null && modelInstanceBundle != null)
            {
                this.Close();
                // The wizard opens modally, with this selector's owner as its owner.
                MainForm mainWindow = new MainForm(modelTypeBundle, modelInstanceBundle);
                mainWindow.ShowDialog(this.Owner);
            }
        }
        #endregion
    }
}
