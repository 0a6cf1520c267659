using System;
using System.Drawing;
using System.Windows.Forms;
using BaseUI.GUI;
using BaseGeneric.Settings;
using Session.PlugIns;
using BaseGeneric.Session;

namespace Session.Settings
{
    /// <summary>
    /// UserControl, usable for Preferences tab section (or something similar), that 
    /// provides certain additional public members to store the current settings to the
    /// actual registry object.
    /// </summary>
    public class SettingsContentBase : PlugInFriendlySettingsUserControl
    {
        private System.ComponentModel.IContainer components;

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
            this.SuspendLayout();
            // 
            // SettingsContentBase
            // 
            this.Name = "SettingsContentBase";
            this.Size = new System.Drawing.Size(256, 256);
            this.ResumeLayout(false);
        }

        protected BaseGeneric.Settings.Settings _settings;
        protected Session _session;

        /// <summary>
        /// Parameterless constructor with a null form; it leaves _settings and _session unset, so
        /// no settings member may be used on an instance built this way.
        /// </summary>
        private SettingsContentBase():
            base((PlugInFriendlySettingsForm)null)
        {
        }
        /// <summary>
        /// Both public paths share Init, so a panel may be owned by the form or nested inside
        /// another content panel and still get the same settings.
        /// </summary>
        protected SettingsContentBase(SettingsForm owner) : 
            base(owner)
        {
            Init(owner, owner.Settings);
        }
        protected SettingsContentBase(SettingsContentBase owner) : 
            base(owner)
        {
            Init(owner, owner.Settings);
        }
        /// <summary>
        /// base constructur independent of 
        /// SettingsForm as descendant of SettingsContentBase isn't required to be a form owned by SettingsForm.
        /// Derived from SettingsForm works as well.
        /// </summary>
        private void Init(ISettingsControl owner, BaseGeneric.Settings.Settings settings)
        {
            InitializeComponent();

            _settings = settings;
            // The owner's settings must carry a Session of this concrete type; any other type
            // makes this cast throw.
            _session = (Session)settings.Session;
            // Owner is assigned only after the designer layout is built, so overrides that read
            // Owner see a complete control.
            Owner = owner;
        }
        /// <summary>
        /// access method on common settings object as passed from SettingsControl
        /// </summary>
        public BaseGeneric.Settings.Settings Settings
        {
            get
            {
                return _settings;
            }
        }
        /// <summary>
        /// access method on common Session object as passed from SettingsControl
        /// </summary>
        public Session Session
        {
            get
            {
                return _session;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                ShowPopupBubbles();
            }
            SetPopupBubblesVisibility(Visible);
            base.OnVisibleChanged(e);
        }
        
    } // class SettingsContentBase 
} // namespace Session.Settings
