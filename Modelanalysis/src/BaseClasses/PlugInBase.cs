/*
 * Provides a base plug-in that hooks into the host's lifecycle and into the database explorer's
 * context menu. When that menu opens over a tree node whose Tag is a model, it finds or creates
 * one "Modellanalyse" submenu, marked by a constant tag. It stores that submenu and the model so
 * derived classes can read them through ModelMenuItem and Model. Init runs the host's own setup
 * before AfterInit, and ShutDown runs BeforeShutDown before the host's teardown. A derived popup
 * handler must call this one first so that ModelMenuItem is filled.
 */
#region Using

using System;
using System.Windows.Forms;

using BaseUI;
using BaseUI.GUI;

using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;

#endregion

namespace Modelanalysis.BaseClasses
{
    public abstract class PlugInBase : H2Toolset.PlugIns.GenericPlugIn
    {
        /// <summary>
        /// Tag value that marks the shared submenu so the popup handler can find it again;
        /// MeMyselfAndI hands the same object to derived classes.
        /// </summary>
        private const string _Me_Myself_and_I = "Me, Myself and I --";

        /// <summary>
        /// Both fields stay null until the menu first opens over a model node; later popups over
        /// other nodes return early and leave them as they are.
        /// </summary>
        private MenuItem _model_menu_item = null;
        private IModel _model = null;

        internal PlugInBase()
        {
        }

        protected object MeMyselfAndI
        {
            get
            {
                return _Me_Myself_and_I;
            }
        }

        public override PlugIns.Version Version
        {
            get
            {
                return new PlugIns.Version("1.0");
            }
        }

        public override string Author
        {
            get
            {
                return "Jan Beispiel, Lena Muster, Tom Vorlage";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        protected MenuItem ModelMenuItem
        {
            get
            {
                return _model_menu_item;
            }
        }

        protected IModel Model
        {
            get
            {
                return _model;
            }
        }

        #region Operations

        public override bool Init(PlugIns.Interfaces.IHost host)
        {
            // A failed host init stops here, so AfterInit never runs without a host.
            if (!base.Init(host))
                return false;

            return this.AfterInit();
        }

        public override bool ShutDown()
        {
            // A derived BeforeShutDown that returns false cancels the shutdown before the base is
            // told.
            if (!this.BeforeShutDown())
                return false;

            return base.ShutDown();
        }

        /// <summary>
        /// Returns false without a host, which makes Init fail; derived overrides can add their own
        /// setup here.
        /// </summary>
        protected virtual bool AfterInit()
        {
            if (this.Host == null)
                return false;

            return true;
        }

        protected virtual bool BeforeShutDown()
        {
            if (this.Host == null)
                return false;

            return true;
        }

        protected override void OnDatabaseExplorerContextMenuPopup(H2Toolset.DatabaseExplorer.DatabaseExplorer db_explorer, Session.PlugIns.PlugInFriendlyContextMenu context_menu)
        {
            TreeNode selected = db_explorer.TreeView.SelectedNode;
            IModel model = selected.Tag as IModel;

            if (model == null)
                return;

            // Looks for an item that already carries the tag, so a menu that already holds the
            // submenu does not get a second one.
            MenuItem image_item = BaseUI.Menu.Utils.FindMenuItemByTag(context_menu.MenuItems, _Me_Myself_and_I, false);

            if (image_item == null)
            {
                image_item = new MenuItem("Modellanalyse");
                image_item.Tag = _Me_Myself_and_I;

                context_menu.AddSeparator();
                context_menu.MenuItems.Add(image_item);
            }

            // Reused or new, the item and the model are remembered for derived handlers that run
            // after this method.
            _model_menu_item = image_item;
            _model = model;
        }

        #endregion
    }
}
