/*
 * Extends the WinForms context menu with an optional owning IExtendedControl and helper methods
 * that create menu items, optionally attach them to a Command, and append them either at the top
 * level or under a given parent item. Each add method except AddSeparator returns the item it
 * added, so callers can build nested submenus by passing that item back in as parent_item. Before
 * the menu shows, OnPopup gives subclasses a chance to reorder items through the overridable
 * RearrangeMenuItems. The owner is set only by a constructor and is read-only afterwards.
 */
using System;
using System.Windows.Forms;

using BaseUI.GUI;

namespace BaseUI {
    namespace Menu {
        // ***************************************************************************
        // * ContextMenu
        // ***************************************************************************
        public class ContextMenu : System.Windows.Forms.ContextMenu
        {
            // ***************************************************************************
            // Member variables
            // ***************************************************************************

            private IExtendedControl _owner;


            // ***************************************************************************
            // Construction
            // ***************************************************************************

            // *************************************************
            // * ContextMenu
            // *************************************************
            public ContextMenu () : base() {
                // Constructors without an owner leave Owner null, so code that reads Owner must
                // allow for a menu with no owning control.
                _owner = null;
            } // ContextMenu


            // *************************************************
            // * ContextMenu
            // *************************************************
            public ContextMenu (MenuItem[] menu_items) : base(menu_items) {
                // menu_items is passed to the base constructor, which fills MenuItems before
                // _owner is assigned here.
                _owner = null;
            } // ContextMenu


            // *************************************************
            // * ContextMenu
            // *************************************************
            public ContextMenu (IExtendedControl owner) : base() {
                // The owner is only stored and is never called by this class; other code reaches
                // it through the read-only Owner property.
                _owner = owner;
            } // ContextMenu


            // *************************************************
            // * ContextMenu
            // *************************************************
            public ContextMenu (IExtendedControl owner, MenuItem[] menu_items) : base(menu_items) {
                _owner = owner;
            } // ContextMenu


            // ***************************************************************************
            // Properties
            // ***************************************************************************

            // *************************************************
            // * Owner
            // *************************************************
            public IExtendedControl Owner {
                get {
                    // There is no setter, and _owner is private and assigned only in the
                    // constructors, so the owner stays fixed for the menu's lifetime.
                    return _owner;
                }
            } // Owner


            // ***************************************************************************
            // Protected methods
            // ***************************************************************************

            // *************************************************
            // * OnPopup
            // *************************************************
            protected override void OnPopup (EventArgs e) {
                // RearrangeMenuItems runs before base.OnPopup so that any reordering is in place
                // before Popup event handlers run and the menu is displayed.
                RearrangeMenuItems();
                base.OnPopup (e);
            } // OnPopup
            
            // ***************************************************************************
            // Public methods
            // ***************************************************************************

            // *************************************************
            // * RearrangeMenuItems
            // *************************************************
            public virtual void RearrangeMenuItems () {}
            
            
            // *************************************************
            // * AddCommandItem
            // *************************************************
            public MenuItem AddCommandItem (Command command) {
                // The caption is read from command.Text at the moment of the call, and a null
                // command throws here before anything is added. Adopt is called before the item
                // joins MenuItems, so the command has the item before the menu holds it.
                MenuItem item = new MenuItem(command.Text);
                command.Adopt(item);

                // The new item is appended at the end of the top-level list.
                this.MenuItems.Add(item);
                
                return item;
            } // AddCommandItem

            
            // *************************************************
            // * AddCommandItem
            // *************************************************
            public MenuItem AddCommandItem (Command command, string caption) {
                // This works like the one-argument form, but the given caption replaces
                // command.Text as the item's caption.
                MenuItem item = new MenuItem(caption);
                command.Adopt(item);

                this.MenuItems.Add(item);
                
                return item;
            } // AddCommandItem
            
            
            // *************************************************
            // * AddCommandItem
            // *************************************************
            public MenuItem AddCommandItem (MenuItem parent_item, Command command) {
                // The item is added under parent_item rather than at the menu root, which creates
                // or extends that item's submenu. Nothing checks that parent_item belongs to this
                // menu.
                MenuItem item = new MenuItem(command.Text);
                command.Adopt(item);

                parent_item.MenuItems.Add(item);
                
                return item;
            } // AddCommandItem


            // *************************************************
            // * AddCommandItem
            // *************************************************
            public MenuItem AddCommandItem (MenuItem parent_item, Command command, string caption) {
                // This combines the caption override with placement under a parent item.
                MenuItem item = new MenuItem(caption);
                command.Adopt(item);

                parent_item.MenuItems.Add(item);
                
                return item;
            } // AddCommandItem
            

            // *************************************************
            // * AddMenuItem
            // *************************************************
            public MenuItem AddMenuItem (string caption) {
                // A plain item gets no Command, so the caller must wire up its Click handling.
                MenuItem item = new MenuItem(caption);
                MenuItems.Add(item);

                return item;
            } // AddMenuItem


            // *************************************************
            // * AddMenuItem
            // *************************************************
            public MenuItem AddMenuItem (MenuItem menu_item) {
                // The given item is added unchanged and returned, which allows calls to be
                // chained.
                MenuItems.Add(menu_item);

                return menu_item;
            } // AddMenuItem


            // *************************************************
            // * AddMenuItem
            // *************************************************
            public MenuItem AddMenuItem (MenuItem parent_item, string caption) {
                MenuItem item = new MenuItem(caption);
                // The new captioned item goes into parent_item's submenu and is returned for
                // further nesting.
                parent_item.MenuItems.Add(item);

                return item;
            } // AddMenuItem


            // *************************************************
            // * AddMenuItem
            // *************************************************
            public MenuItem AddMenuItem (MenuItem parent_item, MenuItem menu_item) {
                // The given item is added unchanged under parent_item and returned.
                parent_item.MenuItems.Add(menu_item);

                return menu_item;
            } // AddMenuItem


            // *************************************************
            // * AddSeparator
            // *************************************************
            public void AddSeparator () {
                // A caption of a single hyphen is the WinForms convention for a separator line.
                // MenuItemImageProvider.IsSeparator checks for the same text to give the item
                // separator height and draw it as a line.
                MenuItems.Add(new MenuItem("-"));
            } // AddSeparator


            // *************************************************
            // * AddSeparator
            // *************************************************
            public void AddSeparator (MenuItem parent_item) {
                // This adds the same hyphen-captioned separator inside parent_item's submenu.
                parent_item.MenuItems.Add(new MenuItem("-"));
            } // AddSeparator
        }
    }
}
