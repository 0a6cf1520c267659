using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using BaseUI.GUI;
using BaseGeneric.Session;

namespace Session.Settings
{
    /// <summary>
    /// UserControl, usable for Preferences tab section (or something similar), that
    /// displays/let's edit all "General" plug-in options, as they're passed to this
    /// plug-in by SettingsControl calls.
    /// </summary>
    public class SettingsContentPreferences : SettingsContentBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxGeneric;
        private System.Windows.Forms.TextBox textBoxPopupBubbleFactor;
        private System.Windows.Forms.CheckBox checkBoxPopupBubbles;
        private System.Windows.Forms.Label labelPopupBubbleFactor;
        private System.Windows.Forms.GroupBox groupBoxCache;
        private System.Windows.Forms.CheckBox checkBoxCache;
        private float _bubble_factor;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxGeneric = new System.Windows.Forms.GroupBox();
            this.labelPopupBubbleFactor = new System.Windows.Forms.Label();
            this.textBoxPopupBubbleFactor = new System.Windows.Forms.TextBox();
            this.checkBoxPopupBubbles = new System.Windows.Forms.CheckBox();
            this.groupBoxCache = new System.Windows.Forms.GroupBox();
            this.checkBoxCache = new System.Windows.Forms.CheckBox();
            this.groupBoxGeneric.SuspendLayout();
            this.groupBoxCache.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxGeneric
            // 
            this.groupBoxGeneric.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxGeneric.Controls.Add(this.labelPopupBubbleFactor);
            this.groupBoxGeneric.Controls.Add(this.textBoxPopupBubbleFactor);
            this.groupBoxGeneric.Controls.Add(this.checkBoxPopupBubbles);
            this.groupBoxGeneric.Location = new System.Drawing.Point(3, 3);
            this.groupBoxGeneric.Name = "groupBoxGeneric";
            this.groupBoxGeneric.Size = new System.Drawing.Size(250, 81);
            this.groupBoxGeneric.TabIndex = 0;
            this.groupBoxGeneric.TabStop = false;
            this.groupBoxGeneric.Text = "Allgemein";
            // 
            // labelPopupBubbleFactor
            // 
            this.labelPopupBubbleFactor.AutoSize = true;
            this.labelPopupBubbleFactor.Location = new System.Drawing.Point(73, 45);
            this.labelPopupBubbleFactor.Name = "labelPopupBubbleFactor";
            this.labelPopupBubbleFactor.Size = new System.Drawing.Size(126, 26);
            this.labelPopupBubbleFactor.TabIndex = 2;
            this.labelPopupBubbleFactor.Text = "Faktor für die Anzeigezeit\r\nvon Popup-Bubbles.";
            // 
            // textBoxPopupBubbleFactor
            // 
            this.textBoxPopupBubbleFactor.Location = new System.Drawing.Point(27, 42);
            this.textBoxPopupBubbleFactor.Name = "textBoxPopupBubbleFactor";
            this.textBoxPopupBubbleFactor.Size = new System.Drawing.Size(40, 20);
            this.textBoxPopupBubbleFactor.TabIndex = 1;
            this.textBoxPopupBubbleFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // checkBoxPopupBubbles
            // 
            this.checkBoxPopupBubbles.AutoSize = true;
            this.checkBoxPopupBubbles.Location = new System.Drawing.Point(6, 19);
            this.checkBoxPopupBubbles.Name = "checkBoxPopupBubbles";
            this.checkBoxPopupBubbles.Size = new System.Drawing.Size(233, 17);
            this.checkBoxPopupBubbles.TabIndex = 0;
            this.checkBoxPopupBubbles.Text = "Popup-Bubbles als Hilfestellung verwenden.";
            this.checkBoxPopupBubbles.UseVisualStyleBackColor = true;
            // 
            // groupBoxCache
            // 
            this.groupBoxCache.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxCache.Controls.Add(this.checkBoxCache);
            this.groupBoxCache.Location = new System.Drawing.Point(3, 90);
            this.groupBoxCache.Name = "groupBoxCache";
            this.groupBoxCache.Size = new System.Drawing.Size(249, 46);
            this.groupBoxCache.TabIndex = 1;
            this.groupBoxCache.TabStop = false;
            this.groupBoxCache.Text = "Caching der Objekte";
            // 
            // checkBoxCache
            // 
            this.checkBoxCache.AutoSize = true;
            this.checkBoxCache.Location = new System.Drawing.Point(6, 19);
            this.checkBoxCache.Name = "checkBoxCache";
            this.checkBoxCache.Size = new System.Drawing.Size(229, 17);
            this.checkBoxCache.TabIndex = 3;
            this.checkBoxCache.Text = "Beim Verbinden einmalig alle Objekte laden";
            this.checkBoxCache.UseVisualStyleBackColor = true;
            // 
            // SettingsContentPreferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBoxCache);
            this.Controls.Add(this.groupBoxGeneric);
            this.Name = "SettingsContentPreferences";
            this.groupBoxGeneric.ResumeLayout(false);
            this.groupBoxGeneric.PerformLayout();
            this.groupBoxCache.ResumeLayout(false);
            this.groupBoxCache.PerformLayout();
            this.ResumeLayout(false);
        }

         public SettingsContentPreferences(SettingsContent owner) : 
            base(owner)
        {
            InitializeComponent();
            CaptureDesiredSize();
            _bubble_factor = 1f;
        }

        /// <summary>
        /// initialize UI controls from Settings object in
        /// overridden OnInitUI(), which is called right before control is displayed
        /// to the user
        /// </summary>
        protected override void OnInitUI(Object sender, EventArgs e)
        {
            checkBoxPopupBubbles.Checked = (_settings.GetValue("PopupBubbleShowFlag", "1", true) == "1");
            // Defaults stated here: bubbles on ("1"), factor "1.0", and load-all off ("0").
            _bubble_factor = 1f;
            // The stored factor is parsed with the fixed English culture, so "1.5" reads the same
            // on any user locale.
            String2Float(_settings.GetValue("PopupBubbleTimeFactor", "1.0", true), out _bubble_factor);
            textBoxPopupBubbleFactor.Text = Float2String(_bubble_factor);
            textBoxPopupBubbleFactor.Enabled = checkBoxPopupBubbles.Checked;

            checkBoxCache.Checked = _settings.GetValue("LoadAllFlag", "0", true).Equals("1");

            base.OnInitUI(sender, e);
        }

        /// <summary>
        /// based on user input, update UI controls appropriately
        /// </summary>
        protected override void OnUpdateUI(Object sender, EventArgs e)
        {
            _bubble_factor = 1f;
            // The factor is parsed even while bubbles are off. ApplyChanges then stores this
            // unvalidated value.
            String2Float(textBoxPopupBubbleFactor.Text.Trim(), out _bubble_factor);
            textBoxPopupBubbleFactor.Enabled = checkBoxPopupBubbles.Checked;

            base.OnUpdateUI(sender, e);
        }


        /// <summary>
        /// returns true if all user input is valid, false otherwise
        /// </summary>
        public override bool ValidInput()
        {
            bool flag = true;
            // The factor is checked only when bubbles are enabled; a disabled, unparseable box
            // does not block saving.
            if (checkBoxPopupBubbles.Checked)
            {
                flag &= String2Float(textBoxPopupBubbleFactor.Text.Trim(), out _bubble_factor);
                // Zero and negative factors are rejected; only a positive display-time multiplier
                // is accepted.
                flag &= (_bubble_factor > 0);
            }
            return (base.ValidInput() && flag);
        }  

        /// <summary>
        /// stores all current user input in the Settings object associated with this plugin
        /// </summary>
        public override bool ApplyChanges()
        {
            // When input is invalid, nothing is written to the store or the running session, and
            // false is returned.
            if (ValidInput())
            {
                // update the Settings object associated with this plug-in
                _settings["PopupBubbleShowFlag"] = (checkBoxPopupBubbles.Checked ? "1" : "0");
                _settings["PopupBubbleTimeFactor"] = Float2String(_bubble_factor);

                // The store keeps the values for later sessions; these assignments apply them to
                // the current session at once.
                PopupBubbleProperties.ShowPopupBubbles = checkBoxPopupBubbles.Checked;
                PopupBubbleProperties.DefaultTimeFactor = _bubble_factor;

                _settings["LoadAllFlag"] = (checkBoxCache.Checked ? "1" : "0");
                this.Session.LoadAllFlag = checkBoxCache.Checked;

                return base.ApplyChanges();
            }
            return false;
        }

        /// <summary>
        /// helper to get the right format/culture info for parsing and writing floating point
        /// </summary>
        private static System.IFormatProvider GetFloatFormatProvider()
        {
            // use English culture for number formatting:
            return CultureInfo.CreateSpecificCulture("en-us");
        }
        /// <summary>
        /// String to float conversion helper method
        /// without use of DataType - not possible, since the Session DLL is Framework only!
        /// The session parses the stored popup time factor with it at start.
        /// </summary>
        internal static bool String2Float(string s, out float f)
        {
            // NumberStyles.Float does not accept group separators, so "1,5" fails to parse under
            // this culture rather than reading as 15.
            return float.TryParse(s, NumberStyles.Float, GetFloatFormatProvider(), out f);
        }
        /// <summary>
        /// float to string conversion helper method
        /// without use of DataType - not possible, since the Session DLL is Framework only!
        /// </summary>
        private string Float2String(float f)
        {
            // Formats with the same culture used for parsing, so a stored value reads back
            // unchanged, e.g. 1.5f writes "1.5".
            return f.ToString(GetFloatFormatProvider());
        }

    } // class SettingsContentPreferences 
} // namespace Session.Settings
