/*
 * Provides a settings panel that sits inside a settings form or inside another settings panel. It
 * passes change notices up its owner chain and hands Apply, OK and Cancel clicks to its owner.
 * IdentifyMonitoredControls walks every child control and hooks the change events of radio
 * buttons, check boxes, text boxes and combo boxes to OnChange. It records each control with its
 * delegate so IgnoreMonitoring can unhook exactly that delegate later. On every change, OnChange
 * notifies the owner first and then refreshes this panel through UpdateUI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BaseUI.Menu;

namespace BaseUI.GUI
{
    public class BaseSettingsUserControl :BaseUI.GUI.BaseUserControl, ISettingsControl
    {
        /// <summary>
        /// The base constructor registers this panel as an extended child of the form, and
        /// OnConstruct stores the same form as the settings owner.
        /// </summary>
        public BaseSettingsUserControl(BaseSettingsForm owner) :base(owner)
        {
            this.OnConstruct(owner);
        }
        /// <summary>
        /// The same object becomes both the extended parent and the settings owner. Changing Owner
        /// later redirects only change notices and button clicks, not the extended parent link.
        /// </summary>
        public BaseSettingsUserControl(BaseSettingsUserControl owner) :base(owner)
        {
            this.OnConstruct(owner);
        }
        /// <summary>
        /// The monitoring dictionary only exists after this runs, so IdentifyMonitoredControls and
        /// IgnoreMonitoring need an instance built by one of the public constructors.
        /// </summary>
        private void OnConstruct(ISettingsControl owner)
        {
            this._owner = owner;
            this._monitored_controls = new Dictionary<Control, System.EventHandler>();
        }
        public ISettingsControl Owner
        {
            get
            {
                return this._owner;
            }
            set
            {
                this._owner = value;
            }
        }
        /// <summary>
        /// The owner runs before this panel's own UpdateUI. For an inner panel inside an outer
        /// panel, the outer panel's OnChange (and through it the outer panel's owner) completes and
        /// refreshes the outer UI before the inner UI refreshes.
        /// </summary>
        public virtual void OnChange()
        {
            if(this._owner != null)
            {
                this._owner.OnChange();
            }
            this.UpdateUI();
        }

        #region BaseUserControl overrides

        /// <summary>
        /// Left empty for derived panels to override. InitUI and UpdateUI reach these overrides
        /// through the events the base constructor subscribes.
        /// </summary>
        protected override void OnInitUI(object sender, System.EventArgs e)
        {
        }
        protected override void OnUpdateUI(object sender, EventArgs e)
        {
        }

        #endregion
        #region ISettingsControl implementation

        /// <summary>
        /// Default validation accepts every input; derived panels override this to check their
        /// constraints.
        /// </summary>
        public virtual bool ValidInput()
        {
            return true;
        }
        /// <summary>
        /// Refreshes the UI and reports success. An override that stores settings decides the
        /// return value itself.
        /// </summary>
        public virtual bool ApplyChanges()
        {
            this.UpdateUI();
            return true;
        }
        /// <summary>
        /// Each nested panel passes the click one level up until an owner that is not a
        /// BaseSettingsUserControl handles it. Owner must not be null here, or the call throws
        /// NullReferenceException.
        /// </summary>
        public virtual bool ClickApplyButton()
        {
            return this.Owner.ClickApplyButton();
        }
        public virtual bool ClickOkButton()
        {
            return this.Owner.ClickOkButton();
        }
        public virtual bool ClickCancelButton()
        {
            return this.Owner.ClickCancelButton();
        }

        #endregion
        #region event monitoring

        /// <summary>
        /// A null type list means every supported control type is monitored.
        /// </summary>
        public virtual void IdentifyMonitoredControls()
        {
            this.IdentifyMonitoredControls((List<System.Type>)null);
        }
        /// <summary>
        /// Types are matched by exact runtime type through List.Contains, so a subclass of TextBox
        /// is skipped unless its own type is listed. Controls already in the dictionary are
        /// skipped, so a repeated call only hooks children added since the last call.
        /// </summary>
        public virtual void IdentifyMonitoredControls(List<System.Type> monitored_types)
        {
            List<Control> childs = BaseUI.GUI.Utils.GetAllChildControlsRecursive(this);
            for(int c = 0; c < childs.Count; ++c)
            {
                Control control = childs[c];
                if(!this._monitored_controls.ContainsKey(control))
                {
                    if(monitored_types == null || monitored_types.Contains(control.GetType()))
                    {
                        // One delegate per control is kept so the identical instance can later be
                        // unsubscribed.
                        EventHandler event_handler = new EventHandler(this.OnChange);
                        RadioButton radio_button = control as RadioButton;
                        CheckBox check_box = control as CheckBox;
                        TextBox text_box = control as TextBox;
                        ComboBox combo_box = control as ComboBox;
                        if(radio_button != null)
                        {
                            radio_button.CheckedChanged += event_handler;
                        }
                        else if(check_box != null)
                        {
                            check_box.CheckedChanged += event_handler;
                        }
                        else if(text_box != null)
                        {
                            text_box.TextChanged += event_handler;
                        }
                        else if(combo_box != null)
                        {
                            combo_box.TextChanged += event_handler;
                        }
                        else
                        {
                            // Unsupported control types are neither hooked nor recorded, so later
                            // calls examine them again.
                            continue;
                        }
                        this._monitored_controls.Add(control, event_handler);
                    }
                }
            }
        }
        /// <summary>
        /// Null or unmonitored controls are ignored. After removal the control is no longer a key,
        /// so a later IdentifyMonitoredControls call hooks it again.
        /// </summary>
        public virtual void IgnoreMonitoring(Control control)
        {
            if(control == null)
            {
                return;
            }
            EventHandler event_handler = null;
            if(!this._monitored_controls.TryGetValue(control, out event_handler))
            {
                return;
            }
            RadioButton radio_button = control as RadioButton;
            CheckBox check_box = control as CheckBox;
            TextBox text_box = control as TextBox;
            ComboBox combo_box = control as ComboBox;
            if(radio_button != null)
            {
                radio_button.CheckedChanged -= event_handler;
            }
            else if(check_box != null)
            {
                check_box.CheckedChanged -= event_handler;
            }
            else if(text_box != null)
            {
                text_box.TextChanged -= event_handler;
            }
            else if(combo_box != null)
            {
                combo_box.TextChanged -= event_handler;
            }
            this._monitored_controls.Remove(control);
        }
        /// <summary>
        /// Enumerates the live key collection. Calling IdentifyMonitoredControls or
        /// IgnoreMonitoring while enumerating makes the next MoveNext throw
        /// InvalidOperationException.
        /// </summary>
        public IEnumerator<Control> GetMonitoredControls()
        {
            return this._monitored_controls.Keys.GetEnumerator();
        }

        #endregion
        /// <summary>
        /// Reachable only inside this class. It resizes to 512 by 384 and recaptures that as the
        /// desired size, replacing the 256 by 256 set by the base constructor. The public
        /// constructors do not pass through here and keep the base size.
        /// </summary>
        private BaseSettingsUserControl() :base()
        {
            this.InitializeComponent();
            this.CaptureDesiredSize();
        }
        /// <summary>
        /// Module sets every settings change to 'OnChange'. In each settings
        /// dialog, the settings are checked for respective contraints and marked
        /// as valid or invalid settings that way.
        /// </summary>
        private void OnChange(Object sender, EventArgs e)
        {
            // Adapts the EventHandler signature of the control events to the parameterless
            // OnChange; the sender and event data are discarded.
            this.OnChange();
        }
        private ISettingsControl _owner;
        /// <summary>
        /// Maps each hooked control to the exact delegate attached to it.
        /// </summary>
        private System.Collections.Generic.Dictionary<Control, System.EventHandler> _monitored_controls;

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseSettingsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BaseSettingsContent";
            this.Size = new System.Drawing.Size(512, 384);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
