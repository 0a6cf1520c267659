using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BaseUI.Menu;

namespace BaseUI.GUI
{
    /// <summary>
    /// BaseUserControl is a base class that implements the most common
    /// user actions. It is therefore derived from System.Windows.Forms.UserControl,
    /// not from BaseUI.BaseForm. This is so to allow for using services of the MS VS
    /// Designer and specially, for making and model of BaseSettingsUserControl very
    /// similar to what MS .NET seems to do with its UserControl and the Dialog UI elements.
    /// </summary>
    public class BaseUserControl : System.Windows.Forms.UserControl, IExtendedControl, IExtendedUserControl
    {
        /// <summary>
        /// Designer container, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// BaseUserControl derived classes are now able to be nested to arbitrarily depth. This is
        /// because each instance can be used as a parent to many childs.
        /// </summary>
        private IExtendedControl _extended_parent;
        /// <summary>
        /// Filled by child constructors through AddExtendedChildControl; sizing, bubble and
        /// notification calls walk this list.
        /// </summary>
        private List<IExtendedControl> _extended_childs;
        /// returns the preferred size
        /// while it might later be shrinked -- it will never grow bigger
        /// than this size, unless the user changes it by applying a new setting.
        private System.Drawing.Size _desired_size;
        /// <summary>
        /// Every BaseUserControl has an associated CommandContainer.
        /// </summary>
        private BaseUI.Menu.CommandContainer _commands;
        /// <summary>
        /// Holds a key-value pair of a key of a PopupBubbleProperties object
        /// and the IPopupBubble associated with it. These bubbles are not displayed yet.
        /// </summary>
        private Dictionary<PopupBubbleProperties, IPopupBubble> _popup_bubbles;
        /// <summary>
        /// Every popup bubble that has been shown is housed herein.
        /// 'ShowPopupBubbles' puts them in, while 'ClosePopupBubbles' clears the list.
        /// 'AddPopupBubble' inserts a popup_bubble into the _popup_bubbles,
        /// and not into _open_bubbles, since they are not displayed.
        /// </summary>
        private Dictionary<PopupBubbleProperties, IPopupBubble> _open_bubbles;
        /// <summary>
        /// This flag is checked by 'ShowPopupBubbles()'. It can be used to suppress
        /// the showing of any popup bubbles.
        /// </summary>
        private bool _ignore_popup_bubbles;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// The default 256x256 size set here is what CaptureDesiredSize records as the desired
        /// size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BaseContent";
            this.Size = new System.Drawing.Size(256, 256);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Adjust size of control to size of childs
        /// </summary>
        public virtual System.Drawing.Size AdjustSizeToFitChilds()
        {
            // adjust to the size of BaseContent controls
            System.Drawing.Size size_adjustment = new System.Drawing.Size(0, 0);
            // Takes the largest width and height need of all children independently and grows this
            // control by that much; this control's own desired size is not counted here.
            System.Drawing.Size child_size_adjustment;
            foreach(IExtendedControl child in this._extended_childs)
            {
                child_size_adjustment = child.GetDesiredSizeAdjustment();
                size_adjustment.Width = Math.Max(size_adjustment.Width, child_size_adjustment.Width);
                size_adjustment.Height = Math.Max(size_adjustment.Height, child_size_adjustment.Height);
            }
            // Example: children wanting (+10,0) and (0,+20) grow a 256x256 control to 266x276.
            this.Size = this.Size + size_adjustment;
            return size_adjustment;
        }
        /// <summary>
        /// Desired size adjustment is the maximum of the own adjustment and those of all childs.
        /// </summary>
        public virtual System.Drawing.Size GetDesiredSizeAdjustment()
        {
            // Can be negative when the control is larger than desired; children may raise it, but
            // a negative result is never clamped to zero.
            System.Drawing.Size size_adjustment = this._desired_size - this.Size;
            System.Drawing.Size child_size_adjustment;
            foreach(IExtendedControl child in this._extended_childs)
            {
                child_size_adjustment = child.GetDesiredSizeAdjustment();
                size_adjustment.Width = Math.Max(size_adjustment.Width, child_size_adjustment.Width);
                size_adjustment.Height = Math.Max(size_adjustment.Height, child_size_adjustment.Height);
            }
            return size_adjustment;
        }
        public virtual IPopupBubble AddPopupBubble(PopupBubbleProperties popup_bubble_properties, int max_lifetime)
        {
            // A properties key that is already pending or open is refused and returns null;
            // callers must handle null.
            if(this._popup_bubbles.ContainsKey(popup_bubble_properties) || this._open_bubbles.ContainsKey(popup_bubble_properties))
            {
                return null;
            }
            PopupBubble popup_instance = new PopupBubble(popup_bubble_properties, this, max_lifetime);
            this._popup_bubbles.Add(popup_bubble_properties, popup_instance);
            return popup_instance;
        }
        public virtual IPopupBubble ShowPopupBubble(PopupBubbleProperties popup_bubble_properties, int max_lifetime)
        {
            // Shows at once and is not tracked, so ClosePopupBubbles and AdjustPopupBubbles never
            // reach it.
            PopupBubble popup_instance = new PopupBubble(popup_bubble_properties, this, max_lifetime);
            popup_instance.Show();
            return popup_instance;
        }
        public virtual void ShowPopupBubbles()
        {
            // When hidden, pending bubbles stay queued and children are skipped too, so a later
            // call can still show them.
            if(!this.Visible)
            {
                return;
            }
            if(this._ignore_popup_bubbles)
            {
                return;
            }
            // Global switch on PopupBubbleProperties that suppresses bubbles in every control.
            if(!PopupBubbleProperties.ShowPopupBubbles)
            {
                return;
            }
            foreach(IPopupBubble popup_bubble_instance in this._popup_bubbles.Values)
            {
                (popup_bubble_instance as PopupBubble).Show();
                // Add throws if the key is already open; AddPopupBubble keeps a key from being
                // both pending and open.
                this._open_bubbles.Add((popup_bubble_instance as PopupBubble).Properties, popup_bubble_instance);
            }
            // Cleared after the loop, since the dictionary cannot change while it is enumerated.
            this._popup_bubbles.Clear();
            foreach(IExtendedControl child in this._extended_childs)
            {
                child.ShowPopupBubbles();
            }
        }
        /// <summary>
        /// Moves open bubbles, for example after this control moved or resized; hidden controls and
        /// their children are skipped.
        /// </summary>
        public virtual void AdjustPopupBubbles()
        {
            if(!this.Visible)
            {
                return;
            }
            foreach(IPopupBubble popup_bubble_instance in this._open_bubbles.Values)
            {
                (popup_bubble_instance as PopupBubble).Reposition();
            }
            foreach(IExtendedControl child in this._extended_childs)
            {
                child.AdjustPopupBubbles();
            }
        }
        public virtual void ClosePopupBubbles()
        {
            // Iterate over a copy of the open bubbles
            List<IPopupBubble> open_bubbles = new List<IPopupBubble>(this._open_bubbles.Values);
            // Close may call EliminatePopupBubble and change _open_bubbles, so the loop runs over
            // a copy.
            foreach(IPopupBubble popup_bubble_instance in open_bubbles)
            {
                (popup_bubble_instance as PopupBubble).Close();
            }
            this._open_bubbles.Clear();
            foreach(IExtendedControl child in this._extended_childs)
            {
                child.ClosePopupBubbles();
            }
        }
        /// <summary>
        /// Forgets a bubble whether it is pending or open; an unknown key is ignored.
        /// </summary>
        public virtual void EliminatePopupBubble(IPopupBubble popup_bubble)
        {
            this._popup_bubbles.Remove(popup_bubble.Properties);
            this._open_bubbles.Remove(popup_bubble.Properties);
        }

        public virtual void SetPopupBubblesVisibility(bool visible)
        {
            // Only hides or shows open bubbles; pending ones are untouched.
            foreach(IPopupBubble popup_bubble_instance in this._open_bubbles.Values)
            {
                (popup_bubble_instance as PopupBubble).Visible = visible;
            }
            foreach(IExtendedControl child in this._extended_childs)
            {
                child.SetPopupBubblesVisibility(visible);
            }
        }
        /// <summary>
        /// Flashes the target control and fades back from the specified
        /// background color into whatever its parent's background color
        /// is set.
        /// </summary>
        public virtual void FlashAndFade(Control control, Color color)
        {
            // The instance is not kept; the effect is assumed to run by itself once constructed.
            FlashAndFade f = new FlashAndFade(control, color);
        }
        /// <summary>
        /// Propagates the notification to all child BaseUserControls.
        /// </summary>
        protected internal virtual void OnTopLevelFormShown()
        {
            // Only children that are BaseUserControls are notified; other IExtendedControl
            // children are skipped.
            BaseUserControl base_content;
            foreach(IExtendedControl child in this._extended_childs)
            {
                base_content = child as BaseUserControl;
                if(base_content != null)
                {
                    base_content.OnTopLevelFormShown();
                }
            }
        }
        /// <summary>
        /// Propagates the notification to all child BaseUserControls.
        /// </summary>
        protected internal virtual void OnTopLevelFormClosed()
        {
            BaseUserControl base_content;
            foreach(IExtendedControl child in this._extended_childs)
            {
                base_content = child as BaseUserControl;
                if(base_content != null)
                {
                    base_content.OnTopLevelFormClosed();
                }
            }
        }

        /// <summary>
        /// Method that propagates the call to the event handler
        /// </summary>
        public void InitUI()
        {
            // Never null, since the constructor subscribes OnInitUI; subscribers added through
            // AfterInitUI run after it.
            this._on_init_ui.Invoke(this, new EventArgs());
        }
        /// <summary>
        /// Method that propagates the call to the event handler
        /// </summary>
        public void UpdateUI()
        {
            // Runs OnUpdateUI first, then AfterUpdateUI subscribers in the order they were added.
            this._on_update_ui.Invoke(this, new EventArgs());
        }

        #region private members

        private event System.EventHandler _on_init_ui;
        private event System.EventHandler _on_update_ui;

        #endregion
        /// <summary>
        /// only classes of this assembly are allowed to instantiate
        /// </summary>
        internal BaseUserControl()
        {
            this.InitializeComponent();
            // Captures the designer size before anything else can resize the control.
            this.CaptureDesiredSize();
            this._extended_parent = null;
            this._extended_childs = new List<IExtendedControl>();
            this._commands = new CommandContainer();
            this._popup_bubbles = new Dictionary<PopupBubbleProperties,IPopupBubble>();
            this._open_bubbles = new Dictionary<PopupBubbleProperties, IPopupBubble>();
            this._ignore_popup_bubbles = false;
            // registering event handlers
            this._on_init_ui    += new System.EventHandler(this.OnInitUI);
            // Registered first so the overridable handler always runs before outside subscribers.
            this._on_update_ui  += new System.EventHandler(this.OnUpdateUI);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public BaseUserControl(BaseForm extended_parent) :this()
        {
            // A null parent gives a root control; GetTopLevelForm on it then throws, because
            // _extended_parent stays null.
            if(extended_parent != null)
            {
                this._extended_parent = extended_parent;
                // list of child BaseUserControls
                extended_parent.AddExtendedChildControl(this);
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public BaseUserControl(BaseUserControl extended_parent) :this()
        {
            if(extended_parent != null)
            {
                this._extended_parent = extended_parent;
                // list of child BaseUserControls
                extended_parent.AddExtendedChildControl(this);
            }
        }
        public IExtendedControl ExtendedParent
        {
            get
            {
                return this._extended_parent;
            }
        }
        /// <summary>
        /// Returns a struct enumerator; it becomes invalid if a child is added while it is in use.
        /// </summary>
        public List<IExtendedControl>.Enumerator ExtendedChilds
        {
            get
            {
                return this._extended_childs.GetEnumerator();
            }
        }
        public BaseUI.Menu.CommandContainer CommandContainer
        {
            get
            {
                return this._commands;
            }
        }
        /// <summary>
        /// The live pending dictionary is returned, so callers can change it directly.
        /// </summary>
        public Dictionary<PopupBubbleProperties, IPopupBubble> PopupBubbles
        {
            get
            {
                return this._popup_bubbles;
            }
        }
        public bool IgnorePopupBubbles
        {
            get
            {
                return this._ignore_popup_bubbles;
            }
            set
            {
                this._ignore_popup_bubbles = value;
            }
        }

        public event System.EventHandler AfterInitUI
        {
            add
            {
                this._on_init_ui += value;
            }
            remove
            {
                this._on_init_ui -= value;
            }
        }
        public event System.EventHandler AfterUpdateUI
        {
            add
            {
                this._on_update_ui += value;
            }
            remove
            {
                this._on_update_ui -= value;
            }
        }

        /// <summary>
        /// Looks up the root of the inheritance hierarchy and returns that
        /// parent control that is of type BaseForm.
        /// </summary>
        public virtual BaseForm GetTopLevelForm()
        {
            // Walks up the parent chain; this relies on the root being a BaseForm that answers
            // with itself.
            return this._extended_parent.GetTopLevelForm();
        }
        internal void AddExtendedChildControl(IExtendedControl extended_control)
        {
            this._extended_childs.Add(extended_control);
        }
        /// <summary>
        /// This method is called when constructing this object.
        /// It captures the current size as the desired size.
        /// </summary>
        public System.Drawing.Size CaptureDesiredSize()
        {
            // Later AdjustSizeToFitChilds calls compare against this value, so calling it again
            // after a resize changes what counts as desired.
            this._desired_size = this.Size;
            return this._desired_size;
        }
        protected virtual void OnInitUI(object sender, EventArgs e)
        {
        }
        protected virtual void OnUpdateUI(object sender, EventArgs e)
        {
        }
    }
}
