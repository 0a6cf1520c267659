/*
 * Binds an object occurrence to a property grid. Read-only properties show its ID, element order,
 * and the names of its referenced model, language and model. Assign works only with the extended
 * grid. It replaces the grid's custom items with a Name entry taken from the object definition,
 * plus one item per attribute. Enumeration attributes also get a list of choices.
 */
namespace ModelEditor.PropertyWrappers
{
	using System.Collections;
	using System.Windows.Forms;
	using System.ComponentModel;
	using BaseUI.GUI;
	using RemoteObjects.ObjectTree.Model;
	using RemoteObjects.ObjectTree.Language;
	using PropertyGridEx;

	/// <summary>
	/// This property wrapper is used to link the property grid to the object occurrence.
	/// </summary>
	[DefaultProperty("Name")]
	internal sealed class ObjectOccurrencePropertyWrapper : PropertyWrapper<IObjectOccurrence>
	{
		public ObjectOccurrencePropertyWrapper(IObjectOccurrence oo) : base(oo)
		{
		}

		[ReadOnly(true)]
		[Category("Datenbankinformationen")]
		public int ID
		{
			get { return Obj.ID; }
		}

		[ReadOnly(true)]
		[Category("Spezifische Informationen")]
		public int Index
		{
			get { return Obj.ElementOrder; }
		}

		[Category("Zusatzinformationen")]
		[ReadOnly(true)]
		public string RefModel
		{
			// Reads the name through RefModel, so a null RefModel throws NullReferenceException
			// here.
			get { return Obj.RefModel.Name; }
		}

		[Category("Zusatzinformationen")]
		[ReadOnly(true)]
		public string Language
		{
			get { return Obj.Language.Name; }
		}

		[ReadOnly(true)]
		[Category("Zusatzinformationen")]
		public string Model
		{
			get { return Obj.Model.Name; }
		}

		/// <summary>
		/// Assign this property wrapper to the connected property grid.
		/// </summary>
		/// <param name="property_grid">The property grid that shall be assigned</param>
		/// <returns>True if assignment succeeded</returns>
		public override bool Assign(PropertyGrid property_grid)
		{
			global::PropertyGridEx.PropertyGridEx property_grid_ex = property_grid as global::PropertyGridEx.PropertyGridEx;

			// A plain PropertyGrid is left untouched, and Assign reports false.
			if (property_grid_ex == null) {
				return false;
			}

			property_grid_ex.ShowCustomProperties = true;
			// Clearing first removes the items of any occurrence that was shown before.
			property_grid_ex.Item.Clear();

			// The third argument is true only when the occurrence has a defining occurrence.
			property_grid_ex.Item.Add("Name", Obj.ObjectDefinition.Name, Obj.DefiningOccurrence != null, "Allgemeine Einstellungen", "", true);

			foreach (IAttribute attribute in Obj.Attributes) {
				CustomProperty property = new CustomProperty(attribute.Name, attribute.Value, true, "Attribute", attribute.AttributeType.Description, true);

				// For enumerations, the choices start with an empty entry followed by the allowed
				// values. For example, values A and B give "", A, B.
				if (attribute.AttributeType.Type == RemoteObjects.ObjectTree.Language.ValueType.Enumeration) {
					ArrayList choices = new ArrayList();
					choices.Add("");

					foreach (string pair in attribute.AttributeType.Values) {
						choices.Add(pair);
					}

					property.Choices = new CustomChoices(choices);
				}

				property_grid_ex.Item.Add(property);
			}

			// Redraws the grid so the rebuilt items become visible.
			property_grid_ex.Refresh();

			return true;
		}
	}
}
