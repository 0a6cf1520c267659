using BaseUI.Menu;

using H2Toolset.DatabaseExplorer;
using H2Toolset.PlugIns;



using System.Windows.Forms;

using PlugIns;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Model;
using Session.PlugIns;

namespace CalculatingTool.BaseClasses
{
	/// <summary>
	/// Dies ist die Basisklasse für alle H2-Plug-Ins.
	/// </summary>
	public abstract class PlugInBase : GenericPlugIn
	{
		//Das Me, Myself and I-Objekt identifiziert den DatabaseExplorer-Menüeintrag und identifiziert
		//diese Plug-In gegenüber anderen Plug-Ins
		private const string ME_MYSELF_AND_I = "Me, Myself and I --";

		//Für den schnellen Zugriff auf den DatabaseExplorer-Menüeintrag der aktuellen Instanz zeigt die
		//folgende Member-Variable auf diese Menüeintrag.
		private MenuItem _model_menu_item;

		//Für den schnellen Zugriff auf das Model der aktuellen Instanz zeigt die folgende member-Variable
		//auf dieses Model.
		private IModel _model;

		//Der Konstruktor kann nicht außerhalb der Assembly instanziiert werden
		internal PlugInBase() { }

		/// <summary>
		/// Eine einfache Möglichkeit zur objektübergreifenden Identifizierung.
		/// </summary>
		protected object MeMyselfAndI
		{
			get { return ME_MYSELF_AND_I; }
		}
		public override Version Version
		{
			get { return new Version("1.0"); }
		}

		public override string Author
		{
			get { return "Jane Doe, John Roe, Max Muster"; }
		}

		public override string Description
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Das MenuItem für da DatabaseExplorer-Menü.
		/// </summary>
		protected MenuItem ModelMenuItem
		{
			get { return _model_menu_item; }
		}

		/// <summary>
		/// Zugriff auf das Model.
		/// </summary>
		protected IModel Model
		{
			get { return _model; }
		}

		/// <summary>
		/// Intern einzusetzen.
		/// </summary>
		/// <param name="host">Das Host-Objekt.</param>
		/// <returns>True, wenn Init(IHost) erfolgreich war,
		/// sonst false.</returns>
		public override bool Init(PlugIns.Interfaces.IHost host)
		{
			if (!base.Init(host)) return false;
			// Init succeeds only if both the base initialisation and AfterInit succeed; AfterInit
			// never runs when the base fails.
			return AfterInit();
		}

		public override bool ShutDown()
		{
			// The order is the reverse of Init: the subclass hook runs first, and a false result
			// stops the base shutdown.
			if(!BeforeShutDown()) return false;
			return base.ShutDown();
		}

		protected virtual bool AfterInit()
		{
			// A missing host counts as a failed start, so Init returns false.
			if (Host == null) return false;
			return true;
		}

		protected virtual bool BeforeShutDown()
		{
			if (Host == null) return false;
			return true;
		}


		/// <summary>
		/// The model and menu item fields are overwritten on every popup, so they always refer to
		/// the last node opened.
		/// </summary>
		protected override void OnDatabaseExplorerContextMenuPopup(DatabaseExplorer db_explorer, PlugInFriendlyContextMenu context_menu)
		{
			//Das ausgewählte TreeNode ermitteln
			TreeNode node = db_explorer.TreeView.SelectedNode;

			//Das Objekt ermitteln
			IModel model = node.Tag as IModel;
			// Nodes whose tag is not a model get no menu entry, and the cached fields keep their
			// previous values.
			if (model == null) return;

			//Nach dem Menüeintrag suchen
			MenuItem mi = BaseUI.Menu.Utils.FindMenuItemByTag(context_menu.MenuItems, ME_MYSELF_AND_I, false);

			//Falls der Menüeintrag noch nicht vorhanden ist, wird dieser erstellt
			if (mi == null)
			{
				// The tag is the identity string, so the lookup above finds this entry again and
				// repeated popups on the same menu do not add duplicates.
				mi = new MenuItem("Preisfindung");
				mi.Tag = ME_MYSELF_AND_I;
				context_menu.AddSeparator();
				context_menu.MenuItems.Add(mi);
			}

			_model_menu_item = mi;
			_model = model;
		}
	}
}
