/*
 * Base form that keeps a list of extended child controls and coordinates popup bubbles across
 * them. Bubbles are queued with AddPopupBubble and moved into the open set when the form is shown.
 * Open bubbles are repositioned on move or resize, hidden or revealed on focus changes, and closed
 * when the form closes; each of these passes handles this form's bubbles first and then recurses
 * into every registered child. On first show the form can grow to the largest size increase a
 * child asks for while staying centred. InitUI and UpdateUI raise private events whose first
 * handlers are the overridable OnInitUI and OnUpdateUI hooks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows;
using BaseUI.Menu;


namespace BaseUI.GUI
{
    public class BaseForm : Form, IExtendedControl
    {
        #region data

        /// <summary>
        /// Children registered through AddExtendedChildControl; every size, bubble, show and close
        /// pass recurses into this list.
        /// </summary>
        private List<IExtendedControl> _extended_childs;
        /// <summary>
        /// Outer Size captured right after InitializeComponent; GetDesiredSizeAdjustment measures
        /// how far the current Size falls short of it.
        /// </summary>
        private Size _desired_size;
        private bool _auto_adjust_size;
        private CommandContainer _commands;
        /// <summary>
        /// Bubbles queued by AddPopupBubble and not yet shown, keyed by their properties object.
        /// </summary>
        private Dictionary<PopupBubbleProperties, IPopupBubble> _popup_bubbles;
        /// <summary>
        /// Bubbles already shown by ShowPopupBubbles; only these are repositioned, hidden, revealed
        /// or closed by the passes below.
        /// </summary>
        private Dictionary<PopupBubbleProperties, IPopupBubble> _open_bubbles;
        private bool _ignore_popup_bubbles;

        private System.ComponentModel.IContainer components;
        #endregion data

        #region construction

        public BaseForm()
        {
            // Runs before CaptureDesiredSize so the captured size is the one the designer code
            // sets.
            InitializeComponent();

            CaptureDesiredSize();
            _extended_childs = new List<IExtendedControl>();
            _commands = new CommandContainer();
            _popup_bubbles = new Dictionary<PopupBubbleProperties, IPopupBubble>();
            _open_bubbles = new Dictionary<PopupBubbleProperties, IPopupBubble>();
            _ignore_popup_bubbles = false;
            _auto_adjust_size = true;

            // Subscribed first, so the virtual hooks run before any handler added through
            // AfterInitUI or AfterUpdateUI, and the events have a handler when InitUI or UpdateUI
            // invoke them.
            _on_init_ui += new EventHandler(OnInitUI);
            _on_update_ui += new EventHandler(OnUpdateUI);
        }

        #endregion construction

        #region const access

        /// <summary>
        /// Hands out an enumerator over the live list, so a caller must finish enumerating before
        /// another child is added, or MoveNext throws.
        /// </summary>
        public List<IExtendedControl>.Enumerator ExtendedChilds
        {
            get { return _extended_childs.GetEnumerator(); }
        }

        public CommandContainer CommandContainer
        {
            get { return _commands; }
        }

        /// <summary>
        /// Returns the live queue, not a copy, so changes made through it affect what
        /// ShowPopupBubbles will show.
        /// </summary>
        public Dictionary<PopupBubbleProperties, IPopupBubble> PopupBubbles
        {
            get { return _popup_bubbles; }
        }

        public bool IgnorePopupBubbles
        {
            get { return _ignore_popup_bubbles; }
            set { _ignore_popup_bubbles = value; }
        }

        public bool AutoAdjustSize
        {
            get { return _auto_adjust_size; }
            set { _auto_adjust_size = value; }
        }

        #endregion const access

        #region events

        private event EventHandler _on_init_ui;
        private event EventHandler _on_update_ui;

        public event EventHandler AfterInitUI
        {
            add { _on_init_ui += value; }
            remove { _on_init_ui -= value; }
        }

        public event EventHandler AfterUpdateUI
        {
            add { _on_update_ui += value; }
            remove { _on_update_ui -= value; }
        }

        #endregion events

        #region IExtendedControl Members

        public virtual BaseForm GetTopLevelForm()
        {
            return this;
        }

        /// <summary>
        /// Grows the form by the largest width and the largest height any child reports, each axis
        /// taken separately. The result is never below zero because the running maximum starts at
        /// (0, 0), and this form's own shortfall from _desired_size is not included. Location moves
        /// by half the growth so the form stays centred: a child asking for (40, 20) shifts the
        /// form 20 left and 10 up and enlarges it by 40 by 20. Returns the growth that was applied.
        /// </summary>
        public virtual Size AdjustSizeToFitChilds()
        {
            Size size_adjustment = new Size(0, 0);
            Size child_size_adjustment;
            foreach (IExtendedControl extended_child in _extended_childs)
            {
                child_size_adjustment = extended_child.GetDesiredSizeAdjustment();

                size_adjustment.Width = Math.Max(size_adjustment.Width, child_size_adjustment.Width);
                size_adjustment.Height = Math.Max(size_adjustment.Height, child_size_adjustment.Height);
            }

            Location = new Point(Location.X - (size_adjustment.Width / 2), Location.Y - (size_adjustment.Height / 2));

            Size += size_adjustment;
            return size_adjustment;
        }

        /// <summary>
        /// Unlike AdjustSizeToFitChilds, this starts from the form's own shortfall, which can be
        /// negative: a desired 520 by 396 against a current 500 by 400 gives (20, -4) before the
        /// children are folded in with Math.Max per axis.
        /// </summary>
        public virtual Size GetDesiredSizeAdjustment()
        {
            Size size_adjustment = _desired_size - Size;
            Size child_size_adjustment;

            foreach (IExtendedControl extended_child in _extended_childs)
            {
                child_size_adjustment = extended_child.GetDesiredSizeAdjustment();
                size_adjustment.Width = Math.Max(size_adjustment.Width, child_size_adjustment.Width);
                size_adjustment.Height = Math.Max(size_adjustment.Height, child_size_adjustment.Height);
            }

            return size_adjustment;
        }

        /// <summary>
        /// Queues a bubble for the next ShowPopupBubbles and returns it, or returns null when the
        /// same properties object is already queued or open. Keys compare by reference, so a
        /// separately built properties object for the same target is accepted.
        /// </summary>
        public virtual IPopupBubble AddPopupBubble(PopupBubbleProperties popup_bubble_properties, int max_lifetime)
        {
            if (_popup_bubbles.ContainsKey(popup_bubble_properties) || _open_bubbles.ContainsKey(popup_bubble_properties))
                return null;

            PopupBubble new_popup_bubble = new PopupBubble(popup_bubble_properties, this, max_lifetime);
            _popup_bubbles.Add(popup_bubble_properties, new_popup_bubble);
            return new_popup_bubble;
        }

        /// <summary>
        /// Shows a bubble at once without entering either dictionary, so this form's reposition,
        /// visibility and close passes do not reach it; it still reports to this form when clicked
        /// or expired.
        /// </summary>
        public virtual IPopupBubble ShowPopupBubble(PopupBubbleProperties popup_bubble_properties, int max_lifetime)
        {
            PopupBubble new_popup_bubble = new PopupBubble(popup_bubble_properties, this, max_lifetime);
            new_popup_bubble.Show();
            return new_popup_bubble;
        }

        public virtual void ShowPopupBubbles()
        {
            if (!Visible) // prevent form from showing all popup bubbles on load event
                return;

            // While bubbles are ignored or globally switched off, queued bubbles stay queued and
            // the children are not visited either.
            if (_ignore_popup_bubbles)
                return;

            if (!PopupBubbleProperties.ShowPopupBubbles)
                return;

            // Each queued bubble is shown and moved to the open set. The queue is cleared only
            // after the loop, because a dictionary cannot change while its values are being
            // enumerated.
            foreach (IPopupBubble popup_bubble in _popup_bubbles.Values)
            {
                (popup_bubble as PopupBubble).Show();
                _open_bubbles.Add((popup_bubble as PopupBubble).Properties, popup_bubble);
            }
            _popup_bubbles.Clear();

            foreach (IExtendedControl extended_child in _extended_childs)
                extended_child.ShowPopupBubbles();
        }

        public virtual void AdjustPopupBubbles()
        {
            if (!Visible)
                return;

            // Only open bubbles are repositioned here; queued ones are placed when shown.
            foreach (IPopupBubble popup_bubble in _open_bubbles.Values)
                (popup_bubble as PopupBubble).Reposition();

            foreach (IExtendedControl extended_child in _extended_childs)
                extended_child.AdjustPopupBubbles();
        }

        public virtual void ClosePopupBubbles()
        {
            // A snapshot is needed because each Close goes through the bubble's click handler,
            // which calls EliminatePopupBubble and removes the entry from _open_bubbles in the
            // middle of the loop. Queued bubbles that were never shown stay in _popup_bubbles.
            List<IPopupBubble> open_popup_bubbles = new List<IPopupBubble>(_open_bubbles.Values);
            foreach (IPopupBubble popup_bubble in open_popup_bubbles)
                (popup_bubble as PopupBubble).Close();

            _open_bubbles.Clear();

            foreach (IExtendedControl extended_child in _extended_childs)
                extended_child.ClosePopupBubbles();
        }

        /// <summary>
        /// Called back by a bubble when it closes; it removes the key from both dictionaries, and
        /// removing a key that is not present does nothing.
        /// </summary>
        public virtual void EliminatePopupBubble(IPopupBubble popup_bubble)
        {
            _popup_bubbles.Remove(popup_bubble.Properties);
            _open_bubbles.Remove(popup_bubble.Properties);
        }

        /// <summary>
        /// Only open bubbles are toggled; queued ones have not been shown yet.
        /// </summary>
        public virtual void SetPopupBubblesVisibility(bool visible)
        {
            foreach (IPopupBubble popup_bubble in _open_bubbles.Values)
                (popup_bubble as PopupBubble).Visible = visible;

            foreach (IExtendedControl extended_child in _extended_childs)
                extended_child.SetPopupBubblesVisibility(visible);
        }

        public virtual void FlashAndFade(Control control, Color color)
        {
            // The instance is not stored here; the FlashAndFade registry and its timer keep it
            // running.
            new FlashAndFade(control, color);
        }

        #endregion IExtendedControl Members

        #region public

        public void InitUI()
        {
            _on_init_ui(this, new EventArgs());
        }

        public void UpdateUI()
        {
            _on_update_ui(this, new EventArgs());
        }

        #endregion public

        #region internal

        internal void AddExtendedChildControl(IExtendedControl extended_control)
        {
            _extended_childs.Add(extended_control);
        }

        /// <summary>
        /// Makes the current outer size the baseline that GetDesiredSizeAdjustment compares
        /// against.
        /// </summary>
        public Size CaptureDesiredSize()
        {
            _desired_size = Size;
            return _desired_size;
        }

        #endregion internal

        #region protected

        protected virtual void OnInitUI(object sender, EventArgs e) { }
        protected virtual void OnUpdateUI(object sender, EventArgs e) { }

        /// <summary>
        /// Resizing happens before base.OnShown so Shown handlers see the final size. Bubbles are
        /// shown last, once Visible is true, so the guard in ShowPopupBubbles lets them through.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            if (_auto_adjust_size)
                AdjustSizeToFitChilds();

            base.OnShown(e);

            foreach (IExtendedControl extended_child in _extended_childs)
            {
                // Only children that are BaseUserControl receive the notification; other
                // IExtendedControl children are skipped.
                BaseUserControl base_user_control = extended_child as BaseUserControl;
                if (base_user_control != null)
                    base_user_control.OnTopLevelFormShown();
            }

            ShowPopupBubbles();
        }

        protected override void OnClosed(EventArgs e)
        {
            // Bubbles close before children are notified and before the base Closed event is
            // raised.
            ClosePopupBubbles();

            foreach (IExtendedControl extended_child in _extended_childs)
            {
                BaseUserControl base_user_control = extended_child as BaseUserControl;
                if (base_user_control != null)
                    base_user_control.OnTopLevelFormClosed();
            }

            base.OnClosed(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Runs after the base handler, so bubbles are placed against their targets' updated
            // screen positions.
            AdjustPopupBubbles();
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            AdjustPopupBubbles();
        }

        protected override void OnActivated(EventArgs e)
        {
            // The visibility passed down is the result of Utils.SameHierarchyBranch for this form
            // and the focused control of the active form, or null when no form is active. The same
            // call runs on deactivate and on gaining or losing focus.
            SetPopupBubblesVisibility(Utils.SameHierarchyBranch(this, Form.ActiveForm == null ? null : Form.ActiveForm.ActiveControl));
            base.OnActivated(e);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            SetPopupBubblesVisibility(Utils.SameHierarchyBranch(this, Form.ActiveForm == null ? null : Form.ActiveForm.ActiveControl));
            base.OnDeactivate(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            SetPopupBubblesVisibility(Utils.SameHierarchyBranch(this, Form.ActiveForm == null ? null : Form.ActiveForm.ActiveControl));
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            SetPopupBubblesVisibility(Utils.SameHierarchyBranch(this, Form.ActiveForm == null ? null : Form.ActiveForm.ActiveControl));
            base.OnLostFocus(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion protected

        #region designer gen

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 357);
            this.Name = "BaseForm";
            this.Text = "BaseForm";
            this.ResumeLayout(false);
        }

        #endregion designer gen
    }
}
