/*
 * Wraps an IConfigParamValueOntology for display in a property grid. The grid shows its ID and the
 * names of its RefModel and its two linked config param values as read-only text, grouped under
 * the German category headings. Description is the only editable property. Each edit is written to
 * the wrapped object and flushed at once.
 */
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;

using RemoteObjects;

using BaseUI.GUI;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;

namespace Configuration.ConfigParamEditor.PropertyWrappers
{
	sealed class ConfigParamValueOntologyPropertyWrapper : PropertyWrapper<IConfigParamValueOntology>
	{
		public ConfigParamValueOntologyPropertyWrapper(IConfigParamValueOntology cpvo) : base(cpvo)
		{
		}


		#region Section: Properties

		#region Category: Datenbankinformationen
		[Category("Datenbankinformationen")]
		[ReadOnly(true)]
		public int ID
		{
			get { return Obj.ID; }
		}
		#endregion

		#region Category: Allgemeine Einstellungen
		[Category("Allgemeine Einstellungen")]
		public string Description
		{
			get { return Obj.Description; }
			// Flushes on every assignment, so each edit in the grid is persisted on its own.
			set { Obj.Description = value; Obj.Flush(); }
		}
		#endregion

		#region Category: Zusatzinformationen
		[Category("Zusatzinformationen")]
		[ReadOnly(true)]
		public string RefModel
		{
			// Returns only the referenced model's Name, so the grid shows a plain string rather
			// than an expandable object.
			get { return Obj.RefModel.Name; }
		}

		[Category("Zusatzinformationen")]
		[ReadOnly(true)]
		public string ConfigParamValue1
		{
			get { return Obj.ConfigParamValue1.Name; }
		}

		[Category("Zusatzinformationen")]
		[ReadOnly(true)]
		public string ConfigParamValue2
		{
			get { return Obj.ConfigParamValue2.Name; }
		}
		#endregion
		#endregion
	}
}
