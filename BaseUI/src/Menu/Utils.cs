using System;
using System.Windows.Forms;

namespace BaseUI.Menu
{
    public static class Utils
    {
        /// <summary>
        /// Finds menu item in contextmenu, or simple menu, respectively: whenever
        /// a collection of MenuItems is passed. If searchAllChildren is false, then
        /// search will not descend the submenu hierarchy.
        /// </summary>
        public static System.Windows.Forms.MenuItem FindMenuItemByTag(System.Windows.Forms.Menu.MenuItemCollection items, object tag, bool searchAllChildren)
        {
		    // Searches the given level first and only then descends, so a match nearer the top
		    // wins over a deeper one.
		    System.Windows.Forms.MenuItem found;
		    foreach(System.Windows.Forms.MenuItem item in items)
		    {
			    // Tags are compared by reference, so an equal but separate object such as a boxed
			    // number or a new string does not match.
			    if(item.Tag == tag)
			    {
				    return item;
			    }
		    }
		    if(!searchAllChildren)
		    {
				return null;
		    }
		    foreach(System.Windows.Forms.MenuItem item in items)
		    {
			    found = BaseUI.Menu.Utils.FindMenuItemByTag(item.MenuItems, tag, true);
			    if(found != null)
			    {
				    return found;
			    }
		    }
		    return null;
        }
        /// <summary>
        /// Finds toolbar item in a collection of ToolStripItems. If searchAllChildren
        /// is false, then search will not descend the dropdown menu hierarchy.
        /// </summary>
        public static ToolStripItem FindToolStripItemByTag(ToolStripItemCollection items, Object tag, bool searchAllChildren)
        {
		    ToolStripItem found;
		    foreach(ToolStripItem item in items)
		    {
			    if(item.Tag == tag)
			    {
				    return item;
			    }
		    }
		    if(!searchAllChildren)
		    {
				return null;
		    }
		    foreach(ToolStripItem item in items)
		    {
			    // Only ToolStripMenuItem drop-downs are searched; items in split or drop-down
			    // buttons are not reached.
			    if(item is ToolStripMenuItem)
			    {
				    found = BaseUI.Menu.Utils.FindToolStripItemByTag((item as ToolStripMenuItem).DropDownItems, tag, true);
				    if(found != null)
				    {
					    return found;
				    }
			    }
		    }
		    return null;
        }
    }
}
