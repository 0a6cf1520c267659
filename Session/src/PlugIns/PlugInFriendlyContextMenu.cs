/*
 * Context menu subclass that adds no behaviour of its own: each of its four constructors passes
 * its arguments straight to the matching BaseUI ContextMenu constructor.
 */
using System.Windows.Forms;
using PlugIns.Interfaces;
using BaseUI.GUI;
using BaseUI.Menu;

namespace Session.PlugIns
{
	public class PlugInFriendlyContextMenu : BaseUI.Menu.ContextMenu
	{
		public PlugInFriendlyContextMenu()
		{
		}
		public PlugInFriendlyContextMenu(MenuItem[] menu_items)
			:
			base(menu_items)
		{
		}
		public PlugInFriendlyContextMenu(IExtendedControl owner)
			:
			base(owner)
		{
		}
		public PlugInFriendlyContextMenu(
			IExtendedControl owner, 
			MenuItem[] menu_items)
			:
			base(
			owner,
			menu_items)
		{
		}
	}
}
