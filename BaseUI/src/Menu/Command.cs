/*
 * Binds a parameterless handler to any number of menu items, toolbar items and controls, and runs
 * it on click or on a matching key press. Register records a GUI item so that later changes to
 * Enabled, Visible and Checked are pushed to it. Adopt only copies the current state once and
 * hooks the click. Every path ends in Execute, which does nothing while the command is disabled or
 * has no handler. Hot keys work through AttachHotKey, which hooks a control's KeyDown to a stored
 * delegate that compares the pressed key data with HotKey.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace BaseUI.Menu
{
    // Define the delegate for the Command Handler
    public delegate void CommandHandler();

    /// <summary>
    /// Every constructor sets the same defaults for any argument it does not take: empty category,
    /// null text (so Text shows Label), enabled, visible, unchecked, no hot key, and an empty item
    /// list.
    /// </summary>
    public class Command
    {
        /// <summary>
        /// identification name of command
        /// renaming clashes with binding between command and gui items
        /// </summary>
        private string _label;
        /// <summary>
        /// category name of command
        /// used for further classification
        /// </summary>
        private string _category;
        /// <summary>
        /// execution handler - triggered on gui item click(s)
        /// </summary>
        private event CommandHandler _handler;
        /// <summary>
        /// text displayed on toolbar button
        /// if set to null: label will be displayed
        /// </summary>
        private string _text;
        /// <summary>
        /// flags whether command can be used or not - this status will be distributed to all registered gui items
        /// </summary>
        private bool _enabled;
        /// <summary>
        /// flags whether command can be seen or not - this status will be distributed to all registered gui items
        /// </summary>
        private bool _visible;
        /// <summary>
        /// check status of command - only used with a special GUI element types:
        /// MenuItem;ToolStripButton;ToolStripMenuItem
        /// </summary>
        private bool _checked;
        /// <summary>
        /// collection of bound GUI items
        /// </summary>
        private ArrayList _gui_items;
        /// <summary>
        /// key code that triggers your command
        /// </summary>
        private Keys _hot_key;
        /// <summary>
        /// need to register toolstripmenuitems and toolstripbuttons as keydown event
        /// handlers to main application form
        /// </summary>
        private KeyEventHandler _key_event_handler;
        /// <summary>
        /// Constructor
        /// shortcuts to register to a command
        /// </summary>
        public Command(string label, CommandHandler handler)
        {
            this._label     = label;
            this._category  = "";
            // Adding a null handler leaves _handler null, so Execute then returns without doing
            // anything.
            this._handler  += handler;
            this._text      = null;
            this._enabled   = true;
            this._visible   = true;
            this._checked   = false;
            this._gui_items = new System.Collections.ArrayList();
            this._hot_key   = Keys.None;
            // One delegate per instance, bound to the private KeyEventArgs overload of Execute, is
            // shared by AttachHotKey and DetachHotKey.
            this._key_event_handler = new System.Windows.Forms.KeyEventHandler(Execute);
        }
        /// <summary>
        /// A command built with enabled false ignores every click, hot key and direct Execute call
        /// until Enabled is set to true.
        /// </summary>
        public Command(string label, CommandHandler handler, bool enabled, bool visible)
        {
            this._label     = label;
            this._category  = "";
            this._handler  += handler;
            this._text      = null;
            this._enabled   = enabled;
            this._visible   = visible;
            this._checked   = false;
            this._gui_items = new System.Collections.ArrayList();
            this._hot_key   = Keys.None;
            this._key_event_handler = new System.Windows.Forms.KeyEventHandler(Execute);
        }

        /// <summary>
        /// Passing null as text still makes Text fall back to Label.
        /// </summary>
        public Command(string label, CommandHandler handler, string text)
        {
            this._label     = label;
            this._category  = "";
            this._handler  += handler;
            this._text      = text;
            this._enabled   = true;
            this._visible   = true;
            this._checked   = false;
            this._gui_items = new System.Collections.ArrayList();
            this._hot_key   = Keys.None;
            this._key_event_handler = new System.Windows.Forms.KeyEventHandler(Execute);
        }
        public Command(string label, CommandHandler handler, string text, bool enabled, bool visible)
        {
            this._label     = label;
            this._category  = "";
            this._handler  += handler;
            this._text      = text;
            this._enabled   = enabled;
            this._visible   = visible;
            this._checked   = false;
            this._gui_items = new System.Collections.ArrayList();
            this._hot_key   = Keys.None;
            this._key_event_handler = new System.Windows.Forms.KeyEventHandler(Execute);
        }

        /// <summary>
        /// Category is only stored and returned through Category; nothing in this class reads it.
        /// </summary>
        public Command(string label, string category, CommandHandler handler)
        {
            this._label     = label;
            this._category  = category;
            this._handler  += handler;
            this._text      = null;
            this._enabled   = true;
            this._visible   = true;
            this._checked   = false;
            this._gui_items = new System.Collections.ArrayList();
            this._hot_key   = Keys.None;
            this._key_event_handler = new System.Windows.Forms.KeyEventHandler(Execute);
        }
        public Command(string label, string category, CommandHandler handler, bool enabled, bool visible)
        {
            this._label     = label;
            this._category  = category;
            this._handler  += handler;
            this._text      = null;
            this._enabled   = enabled;
            this._visible   = visible;
            this._checked   = false;
            this._gui_items = new System.Collections.ArrayList();
            this._hot_key   = Keys.None;
            this._key_event_handler = new System.Windows.Forms.KeyEventHandler(Execute);
        }

        public Command(string label, string category, CommandHandler handler, string text)
        {
            this._label     = label;
            this._category  = category;
            this._handler  += handler;
            this._text      = text;
            this._enabled   = true;
            this._visible   = true;
            this._checked   = false;
            this._gui_items = new System.Collections.ArrayList();
            this._hot_key   = Keys.None;
            this._key_event_handler = new System.Windows.Forms.KeyEventHandler(Execute);
        }
        public Command(string label, string category, CommandHandler handler, string text, bool enabled, bool visible)
        {
            this._label     = label;
            this._category  = category;
            this._handler  += handler;
            this._text      = text;
            this._enabled   = enabled;
            this._visible   = visible;
            this._checked   = false;
            this._gui_items = new System.Collections.ArrayList();
            this._hot_key   = Keys.None;
            this._key_event_handler = new System.Windows.Forms.KeyEventHandler(Execute);
        }

        /// <summary>
        /// The hot key has no effect until AttachHotKey has hooked at least one control.
        /// </summary>
        public Command(string label, CommandHandler handler, Keys hot_key)
        {
            this._label     = label;
            this._category  = "";
            this._handler  += handler;
            this._text      = null;
            this._enabled   = true;
            this._visible   = true;
            this._checked   = false;
            this._gui_items = new System.Collections.ArrayList();
            this._hot_key   = hot_key;
            this._key_event_handler = new System.Windows.Forms.KeyEventHandler(Execute);
        }
        public Command(string label, CommandHandler handler, Keys hot_key, bool enabled, bool visible)
        {
            this._label     = label;
            this._category  = "";
            this._handler  += handler;
            this._text      = null;
            this._enabled   = enabled;
            this._visible   = visible;
            this._checked   = false;
            this._gui_items = new System.Collections.ArrayList();
            this._hot_key   = hot_key;
            this._key_event_handler = new System.Windows.Forms.KeyEventHandler(Execute);
        }

        public Command(string label, CommandHandler handler, string text, Keys hot_key)
        {
            this._label     = label;
            this._category  = "";
            this._handler  += handler;
            this._text      = text;
            this._enabled   = true;
            this._visible   = true;
            this._checked   = false;
            this._gui_items = new System.Collections.ArrayList();
            this._hot_key   = hot_key;
            this._key_event_handler = new System.Windows.Forms.KeyEventHandler(Execute);
        }
        public Command(string label, CommandHandler handler, string text, Keys hot_key, bool enabled, bool visible)
        {
            this._label     = label;
            this._category  = "";
            this._handler  += handler;
            this._text      = text;
            this._enabled   = enabled;
            this._visible   = visible;
            this._checked   = false;
            this._gui_items = new System.Collections.ArrayList();
            this._hot_key   = hot_key;
            this._key_event_handler = new System.Windows.Forms.KeyEventHandler(Execute);
        }

        public Command(string label, string category, CommandHandler handler, Keys hot_key)
        {
            this._label     = label;
            this._category  = category;
            this._handler  += handler;
            this._text      = null;
            this._enabled   = true;
            this._visible   = true;
            this._checked   = false;
            this._gui_items = new System.Collections.ArrayList();
            this._hot_key   = hot_key;
            this._key_event_handler = new System.Windows.Forms.KeyEventHandler(Execute);
        }
        public Command(string label, string category, CommandHandler handler, Keys hot_key, bool enabled, bool visible)
        {
            this._label     = label;
            this._category  = category;
            this._handler  += handler;
            this._text      = null;
            this._enabled   = enabled;
            this._visible   = visible;
            this._checked   = false;
            this._gui_items = new System.Collections.ArrayList();
            this._hot_key   = hot_key;
            this._key_event_handler = new System.Windows.Forms.KeyEventHandler(Execute);
        }

        public Command(string label, string category, CommandHandler handler, string text, Keys hot_key)
        {
            this._label     = label;
            this._category  = category;
            this._handler  += handler;
            this._text      = text;
            this._enabled   = true;
            this._visible   = true;
            this._checked   = false;
            this._gui_items = new System.Collections.ArrayList();
            this._hot_key   = hot_key;
            this._key_event_handler = new System.Windows.Forms.KeyEventHandler(Execute);
        }
        public Command(string label, string category, CommandHandler handler, string text, Keys hot_key, bool enabled, bool visible)
        {
            this._label     = label;
            this._category  = category;
            this._handler  += handler;
            this._text      = text;
            this._enabled   = enabled;
            this._visible   = visible;
            this._checked   = false;
            this._gui_items = new System.Collections.ArrayList();
            this._hot_key   = hot_key;
            this._key_event_handler = new System.Windows.Forms.KeyEventHandler(Execute);
        }

        /// <summary>
        /// Label is fixed at construction; it has no setter.
        /// </summary>
        public string Label
        {
            get
            {
                return this._label;
            }
        }
        public string Category
        {
            get
            {
                return this._category;
            }
        }
        /// <summary>
        /// Text used for displaying the command in other GUI contexts, such as tooltips,
        /// help messages etc (defaults to 'label' if not set)
        /// </summary>
        public string Text
        {
            get
            {
                // Only null falls back to Label; an empty string is returned as it is.
                if(this._text == null)
                {
                    return this.Label;
                }
                return this._text;
            }
        }
        public bool Enabled
        {
            get
            {
                return this._enabled;
            }
            set
            {
                // An unchanged value returns before the loop, so assigning the current value does
                // not re-push it to items whose state was changed directly.
                if(value == this._enabled)
                {
                    return;
                }
                this._enabled = value;
                // Only items added through Register are in this list; items that were only adopted
                // are not updated.
                foreach(Object gui_item in this._gui_items)
                {
                    // Control, MenuItem and ToolStripItem are separate hierarchies, so at most one
                    // of these branches applies to any item.
                    if(gui_item is Control)
                    {
                        (gui_item as Control).Enabled = this._enabled;
                    }
                    if(gui_item is MenuItem)
                    {
                        (gui_item as MenuItem).Enabled = this._enabled;
                    }
                    else if(gui_item is ToolStripItem)
                    {
                        (gui_item as ToolStripItem).Enabled = this._enabled;
                    }
                }
            }
        }
        public bool Visible
        {
            get
            {
                return this._visible;
            }
            set
            {
                if(value == this._visible)
                {
                    return;
                }
                this._visible = value;
                // Visibility is forwarded the same way as Enabled, only to registered items.
                foreach(Object gui_item in this._gui_items)
                {
                    if(gui_item is Control)
                    {
                        (gui_item as Control).Visible = this._visible;
                    }
                    if(gui_item is MenuItem)
                    {
                        (gui_item as MenuItem).Visible = this._visible;
                    }
                    else if(gui_item is ToolStripItem)
                    {
                        (gui_item as ToolStripItem).Visible = this._visible;
                    }
                }
            }
        }
        public bool Checked
        {
            get
            {
                return this._checked;
            }
            set
            {
                if(value == this._checked)
                {
                    return;
                }
                this._checked = value;
                foreach(Object gui_item in this._gui_items)
                {
                    // Only MenuItem, ToolStripButton and ToolStripMenuItem receive the checked
                    // state; other registered items keep their own.
                    if(gui_item is MenuItem)
                    {
                        (gui_item as MenuItem).Checked = this._checked;
                    }
                    else if(gui_item is ToolStripButton)
                    {
                        (gui_item as ToolStripButton).Checked = this._checked;
                    }
                    else if(gui_item is ToolStripMenuItem)
                    {
                        (gui_item as ToolStripMenuItem).Checked = this._checked;
                    }
                }
            }
        }
        public Keys HotKey
        {
            get
            {
                return this._hot_key;
            }
            set
            {
                // Only the value is stored. The KeyDown handler reads _hot_key on every key press,
                // so controls already attached use a new key at once.
                if(value == this._hot_key)
                {
                    return;
                }
                this._hot_key = value;
            }
        }
        /// <summary>
        /// Runs the command in code with the command itself as sender.
        /// </summary>
        public void Execute()
        {
            this.Execute(this, new System.EventArgs());
        }
        /// <summary>
        /// This is the click handler for every bound item. The enabled check comes first, so a
        /// disabled command ignores clicks, hot keys and direct calls alike.
        /// </summary>
        public void Execute(Object sender, EventArgs e)
        {
            if(!this._enabled)
            {
                return;
            }
            // _handler is null when the constructor received a null handler.
            if(this._handler == null)
            {
                return;
            }
            this._handler.Invoke();
        }
        /// <summary>
        /// Once a GUI element is accepted by a command, status changes
        /// like enable/disable, check/uncheck are forwarded to it automagically
        /// </summary>
        public void Adopt(Control gui_item)
        {
            // The state is copied once and the item is not tracked. Later changes to Enabled or
            // Visible do not reach it, and Unregister finds nothing to remove. Adopting the same
            // item twice subscribes twice, so one click runs the handler twice.
            gui_item.Enabled = this._enabled;
            gui_item.Visible = this._visible;
            gui_item.Click += new System.EventHandler(this.Execute);
        }
        public void Adopt(MenuItem gui_item)
        {
            gui_item.Enabled = this._enabled;
            gui_item.Visible = this._visible;
            // MenuItem also takes the checked state, unlike plain Control and ToolStripItem.
            gui_item.Checked = this._checked;
            gui_item.Click += new System.EventHandler(this.Execute);
        }
        public void Adopt(ToolStripItem gui_item)
        {
            // The overload is chosen by the compile-time type of the argument. A ToolStripButton
            // held in a ToolStripItem variable lands here and does not get the checked state.
            gui_item.Enabled = this._enabled;
            gui_item.Visible = this._visible;
            gui_item.Click += new System.EventHandler(this.Execute);
        }
        public void Adopt(ToolStripButton gui_item)
        {
            gui_item.Enabled = this._enabled;
            gui_item.Visible = this._visible;
            gui_item.Checked = this._checked;
            gui_item.Click += new System.EventHandler(this.Execute);
        }
        public void Adopt(ToolStripSplitButton gui_item)
        {
            gui_item.Enabled = this._enabled;
            gui_item.Visible = this._visible;
            // ButtonClick fires only for the button part of a split button, so opening its
            // drop-down does not run the command.
            gui_item.ButtonClick += new System.EventHandler(this.Execute);
        }
        public void Adopt(ToolStripMenuItem gui_item)
        {
            gui_item.Enabled = this._enabled;
            gui_item.Visible = this._visible;
            gui_item.Checked = this._checked;
            gui_item.Click += new System.EventHandler(this.Execute);
        }
        /// <summary>
        /// Similar to 'Adopt', but will also keep track of GUI element
        /// </summary>
        public void Register(Control gui_item)
        {
            // The state is pushed on every call, but Click is subscribed only when AddItem reports
            // a new item, so registering the same item twice still runs the command once per
            // click.
            gui_item.Enabled = this._enabled;
            gui_item.Visible = this._visible;
            if(this.AddItem(gui_item))
            {
                gui_item.Click += new System.EventHandler(this.Execute);
            }
        }
        public void Register(MenuItem gui_item)
        {
            gui_item.Enabled = this._enabled;
            gui_item.Visible = this._visible;
            // The checked state is copied at registration; later changes arrive through the
            // Checked setter's loop.
            gui_item.Checked = this._checked;
            if(this.AddItem(gui_item))
            {
                gui_item.Click += new System.EventHandler(this.Execute);
            }
        }
        public void Register(ToolStripItem gui_item)
        {
            gui_item.Enabled = this._enabled;
            gui_item.Visible = this._visible;
            // Reached for ToolStrip items whose compile-time type has no narrower overload. Such
            // items are tracked, but their checked state is not copied here.
            if(this.AddItem(gui_item))
            {
                gui_item.Click += new System.EventHandler(this.Execute);
            }
        }
        public void Register(ToolStripButton gui_item)
        {
            gui_item.Enabled = this._enabled;
            gui_item.Visible = this._visible;
            gui_item.Checked = this._checked;
            if(this.AddItem(gui_item))
            {
                gui_item.Click += new System.EventHandler(this.Execute);
            }
        }
        public void Register(ToolStripSplitButton gui_item)
        {
            gui_item.Enabled = this._enabled;
            gui_item.Visible = this._visible;
            if(this.AddItem(gui_item))
            {
                // This matches the ButtonClick branch in Unregister(ToolStripItem), which removes
                // this subscription.
                gui_item.ButtonClick += new System.EventHandler(this.Execute);
            }
        }
        public void Register(ToolStripMenuItem gui_item)
        {
            gui_item.Enabled = this._enabled;
            gui_item.Visible = this._visible;
            gui_item.Checked = this._checked;
            if(this.AddItem(gui_item))
            {
                gui_item.Click += new System.EventHandler(this.Execute);
            }
        }
        /// <summary>
        /// Remove GUI element from the list of bound GUI elements
        /// </summary>
        public void Unregister(Control gui_item)
        {
            // Unregister stops state forwarding and detaches the Click handler added at Register.
            if(this.RemoveItem(gui_item))
            {
                // A new delegate with the same target and method compares equal to the one added
                // by Register, so this removes it.
                gui_item.Click -= new System.EventHandler(this.Execute);
            }
        }
        public void Unregister(MenuItem gui_item)
        {
            // An item that was only adopted is not in the list, so its Click subscription stays in
            // place.
            if(this.RemoveItem(gui_item))
            {
                gui_item.Click -= new System.EventHandler(this.Execute);
            }
        }
        public void Unregister(ToolStripItem gui_item)
        {
            if(this.RemoveItem(gui_item))
            {
                // No narrower Unregister overload exists, so ToolStripButton, ToolStripMenuItem
                // and ToolStripSplitButton all arrive here. The split button is checked for so
                // that its ButtonClick subscription is removed.
                if(gui_item is ToolStripSplitButton)
                    (gui_item as ToolStripSplitButton).ButtonClick -= new System.EventHandler(this.Execute);
                else
                    gui_item.Click -= new System.EventHandler(this.Execute);
            }
        }
        /// <summary>
        /// Attach hot key to given control
        /// control must lead main form - otherwise hotkey bindings will not
        /// work
        /// </summary>
        public void AttachHotKey(Control control)
        {
            // Each call adds another subscription, so attaching to the same control twice runs the
            // command twice per matching key; each DetachHotKey call removes one.
            control.KeyDown += this._key_event_handler;
        }
        public void DetachHotKey(Control control)
        {
            control.KeyDown -= this._key_event_handler;
        }
        private void Execute(Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyData carries the modifier keys. Ctrl+S arrives as Keys.Control | Keys.S, so
            // HotKey must be set to that combination, and a plain Keys.S does not match it.
            if(e.KeyData != this._hot_key)
            {
                return;
            }
            // Goes through the public Execute so the enabled and null-handler checks apply.
            // e.Handled is left unchanged.
            this.Execute(this, new System.EventArgs());
        }
        /// <summary>
        /// Add item to list if unique, everything else is handled by the public methods 'Register'
        /// as they might differ
        /// </summary>
        private bool AddItem(Object gui_item)
        {
            // ArrayList.Contains compares with Equals, which for controls and menu items is
            // reference identity unless overridden.
            if(this._gui_items.Contains(gui_item))
            {
                return false;
            }
            this._gui_items.Add(gui_item);
            return true;
        }
        /// <summary>
        /// Remove item from list, everything else is handled by the public methods 'Unregister'
        /// as they might differ
        /// </summary>
        private bool RemoveItem(Object gui_item)
        {
            if(!this._gui_items.Contains(gui_item))
            {
                return false;
            }
            // Remove deletes only the first match, which is enough because AddItem never stores
            // duplicates.
            this._gui_items.Remove(gui_item);
            return true;
        }
    }
}
