// PropertyGridEx: a property grid that shows a list of custom (dynamic) properties, with only the
// members the model editor calls (ObjectOccurrencePropertyWrapper). Own code; the control library
// the files name is not served by a package registry.
namespace PropertyGridEx
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// A PropertyGrid that, with ShowCustomProperties set, shows the properties of its Item list.
	/// </summary>
	public class PropertyGridEx : PropertyGrid
	{
		/// <summary>
		/// This list is never replaced. Callers fill the instance returned by Item in place.
		/// </summary>
		private CustomPropertyCollection _items = new CustomPropertyCollection();

		public CustomPropertyCollection Item
		{
			get { return _items; }
		}

		public bool ShowCustomProperties
		{
			get { return SelectedObject == _items; }
			// Setting false clears the selection, even if some other object was selected.
			set { SelectedObject = value ? _items : null; }
		}

		public override void Refresh()
		{
			if (SelectedObject == _items) {
				// Reassigning the same list makes the grid read GetProperties again. This is how
				// items added after selection become visible.
				SelectedObject = _items;
			}
			base.Refresh();
		}
	}

	/// <summary>
	/// One property of the grid: name, value, category, description, read-only and visible flags,
	/// and optional drop-down choices.
	/// </summary>
	public class CustomProperty
	{
		private string _name;
		private object _value;
		private bool _read_only;
		private string _category;
		private string _description;
		private bool _visible;
		private CustomChoices _choices;

		public CustomProperty(string name, object value, bool readOnly, string category, string description, bool visible)
		{
			_name = name;
			_value = value;
			_read_only = readOnly;
			_category = category;
			_description = description;
			_visible = visible;
		}

		public string Name { get { return _name; } }
		public object Value { get { return _value; } set { _value = value; } }
		public bool IsReadOnly { get { return _read_only; } }
		public string Category { get { return _category; } }
		public string Description { get { return _description; } }
		public bool Visible { get { return _visible; } }

		public CustomChoices Choices
		{
			get { return _choices; }
			set { _choices = value; }
		}
	}

	/// <summary>
	/// The values offered in a property's drop-down list.
	/// </summary>
	public class CustomChoices : ArrayList
	{
		public CustomChoices(ArrayList choices)
		{
			// The choices are copied, so later changes to the passed list are not shown. A null
			// list throws.
			AddRange(choices);
		}
	}

	/// <summary>
	/// The grid's item list; the grid shows it through its type descriptor.
	/// </summary>
	public class CustomPropertyCollection : CollectionBase, ICustomTypeDescriptor
	{
		public CustomProperty this[int index]
		{
			get { return (CustomProperty)List[index]; }
		}

		public int Add(CustomProperty property)
		{
			return List.Add(property);
		}

		public int Add(string name, object value, bool readOnly, string category, string description, bool visible)
		{
			return Add(new CustomProperty(name, value, readOnly, category, description, visible));
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			ArrayList descriptors = new ArrayList();
			foreach (CustomProperty property in List) {
				// Hidden items stay in the list but get no descriptor, so the grid leaves them
				// out.
				if (property.Visible) {
					descriptors.Add(new CustomPropertyDescriptor(property));
				}
			}
			// An empty or fully hidden list yields an empty grid.
			return new PropertyDescriptorCollection((PropertyDescriptor[])descriptors.ToArray(typeof(PropertyDescriptor)));
		}

		public PropertyDescriptorCollection GetProperties() { return GetProperties(null); }
		public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
		public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		public PropertyDescriptor GetDefaultProperty() { return null; }
		public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
		public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		/// <summary>
		/// The grid passes this collection as the component. The descriptors ignore it and read
		/// their own CustomProperty.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
	}

	internal class CustomPropertyDescriptor : PropertyDescriptor
	{
		private CustomProperty _property;

		public CustomPropertyDescriptor(CustomProperty property)
			: base(property.Name, new Attribute[] { new CategoryAttribute(property.Category), new DescriptionAttribute(property.Description) })
		{
			_property = property;
		}

		public override Type ComponentType { get { return typeof(CustomPropertyCollection); } }
		public override bool IsReadOnly { get { return _property.IsReadOnly; } }
		/// <summary>
		/// The type follows the current value, so storing a value of another type changes the
		/// editor the next time the grid reads the properties. A null value is shown as a string.
		/// </summary>
		public override Type PropertyType { get { return _property.Value == null ? typeof(string) : _property.Value.GetType(); } }
		public override bool CanResetValue(object component) { return false; }
		public override object GetValue(object component) { return _property.Value; }
		public override void ResetValue(object component) { }
		public override void SetValue(object component, object value) { _property.Value = value; }
		public override bool ShouldSerializeValue(object component) { return false; }

		public override TypeConverter Converter
		{
			// Each read builds a new converter, and it shares the choices instance.
			get { return _property.Choices == null ? base.Converter : new ChoicesConverter(_property.Choices); }
		}
	}

	internal class ChoicesConverter : StringConverter
	{
		private CustomChoices _choices;

		public ChoicesConverter(CustomChoices choices)
		{
			_choices = choices;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
		/// <summary>
		/// Exclusive means the drop-down allows only the listed values, with no free text.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) { return new StandardValuesCollection(_choices); }
	}
}
