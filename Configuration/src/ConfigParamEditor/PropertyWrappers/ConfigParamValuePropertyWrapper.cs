/*
 * Wraps an IConfigParamValue for a property grid. Name, Mnemonic, Description and Image are
 * editable under "Allgemeine Einstellungen". Each setter assigns the value to the wrapped object
 * and flushes it right away, so every change is persisted separately. ID and the names of the
 * referenced model and the owning config param are read-only.
 */
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;

using RemoteObjects;

using BaseUI.GUI;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;

namespace Configuration.ConfigParamEditor.PropertyWrappers
{
	sealed class ConfigParamValuePropertyWrapper : PropertyWrapper<IConfigParamValue>
	{
		public ConfigParamValuePropertyWrapper(IConfigParamValue cpv) : base(cpv)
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
		public string Name
		{
			get { return Obj.Name; }
			set { Obj.Name = value; Obj.Flush(); }
		}

		[Category("Allgemeine Einstellungen")]
		public string Mnemonic
		{
			get { return Obj.Mnemonic; }
			set { Obj.Mnemonic = value; Obj.Flush(); }
		}

		[Category("Allgemeine Einstellungen")]
		public string Description
		{
			get { return Obj.Description; }
			set { Obj.Description = value; Obj.Flush(); }
		}

		[Category("Allgemeine Einstellungen")]
		public Image Image
		{
			get { return Obj.Image; }
			// Like the string setters, this assigns the image and then flushes.
			set { Obj.Image = value; Obj.Flush(); }
		}
		#endregion

		#region Category: Zusatzinformationen
		[Category("Zusatzinformationen")]
		[ReadOnly(true)]
		public string RefModel
		{
			get { return Obj.RefModel.Name; }
		}

		[Category("Zusatzinformationen")]
		[ReadOnly(true)]
		public string ConfigParam
		{
			// Returns only the owning parameter's Name, so the grid shows a label rather than
			// expanding the object.
			get { return Obj.ConfigParam.Name; }
		}
		#endregion
		#endregion
	}
}
