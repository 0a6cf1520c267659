/*
 * Pairs an attribute with the editor control of type T built for it, exposing the control both
 * typed and as a plain Control. Subclasses fill the control from the attribute and supply its
 * preferred size and the edited value.
 */
namespace ModelEditor.AttributeControls
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using RemoteObjects.ObjectTree.Language;
	using RemoteObjects.ObjectTree.Model;

	/// <summary>
	/// Base class for attribute controls
	/// </summary>
	internal abstract class AttributeControl<T> : IAttributeControl
	{
		private IAttribute _attribute;
		private T _control;

		public AttributeControl(IAttribute a, T c)
		{
			_attribute = a;
			_control = c;
		}

		public IAttribute Attribute
		{
			get { return _attribute; }
		}

		public T Control
		{
			get { return _control; }
		}

		public Control RawControl
		{
			// Yields null when T is not a Control, because as does not throw.
			get { return _control as Control; }
		}

		public abstract Size PreferredSize
		{
			get;
		}

		public abstract string Value
		{
			get;
		}
	}
}
