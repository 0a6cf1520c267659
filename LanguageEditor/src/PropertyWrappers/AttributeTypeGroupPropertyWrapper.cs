/*
 * Exposes an attribute type group to a property grid, using System.ComponentModel attributes for
 * grouping and read-only marks. Each editable property writes through to the wrapped object and
 * then calls FlushAndNotify; the others only read.
 */
using System.ComponentModel;
using System.Drawing;
using Session;
using BaseGeneric.Utils;
using BaseUI.GUI;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;

namespace LanguageEditor.PropertyWrappers {
	/// <summary>
	/// DefaultProperty makes Name the property a property grid selects first.
	/// </summary>
	[DefaultProperty("Name")]
	internal sealed class AttributeTypeGroupPropertyWrapper : PropertyWrapper<IAttributeTypeGroup> {
		public AttributeTypeGroupPropertyWrapper(IAttributeTypeGroup atg) : base(atg) {}		
				
		#region	Properties
		[ReadOnly(true), Category("Datenbankinformationen")]
		public int ID {
			get {return (Obj as IInducible).ID;}
		}

		[Category("Allgemeine Einstellungen")]
		public string Name {
			get {return (Obj as INameable).Name;}
			// Every setter keeps the same order: assign on the wrapped object, then call
			// FlushAndNotify, so each single edit gets its own flush.
			set {
				(Obj as INameable).Name = value;
				(Obj as IFlushable).FlushAndNotify();
			}
		}

		[Category("Allgemeine Einstellungen")]
		public System.Drawing.Image Image {
			// The image is held as bytes; it is converted on every read and back on every write.
			get {return BaseGeneric.Utils.Image.FromBytes((Obj as IAttributeTypeGroup_Data).Image);}
			set {
				(Obj as IAttributeTypeGroup_Data).Image = BaseGeneric.Utils.Image.ToBytes(value);
				(Obj as IFlushable).FlushAndNotify();
			}
		}

		[Category("Allgemeine Einstellungen")]
		public string Description {
			get {return (Obj as IAttributeTypeGroup_Data).Description;}
			set {
				(Obj as IAttributeTypeGroup_Data).Description = value;
				(Obj as IFlushable).FlushAndNotify();
			}
		}

		[ReadOnly(true), Category("Zusatzinformationen")]
		public string RefModel {
			// Only the referenced model's name is shown, so the reference itself cannot be changed
			// here.
			get {return ((Obj as IAttributeTypeGroup_Data).RefModel as INameable).Name;}
		}

		[Category("Zusatzinformationen"), ReadOnly(true)]
		public string Language {
			get {return ((Obj as IAttributeTypeGroup_Data).Language as INameable).Name;}
		}
		#endregion
	}
}
