namespace ModelEditor.AttributeControls
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using RemoteObjects.ObjectTree.Model;

	/// <summary>
	/// Attribute controls represent editor controls that interact with the properties of an object in its
	/// dedicated editor form.
	/// </summary>
	internal interface IAttributeControl
	{
		/// <summary>
		/// The attribute that pertains to this attribute control.
		/// </summary>
		IAttribute Attribute
		{
			get;
		}

		/// <summary>
		/// The editor control interacting with the attribute.
		/// </summary>
		Control RawControl
		{
			// Null for an implementation whose control type is not a Control.
			get;
		}

		/// <summary>
		/// The preferred size that the RawControl prefers to have.
		/// </summary>
		Size PreferredSize
		{
			get;
		}

		/// <summary>
		/// Fetches the current value from the editor control. WARNING! You should take control of how the values
		/// are stored and avoid direct modification.
		/// </summary>
		string Value
		{
			// This is the text currently in the editor, not the stored attribute value. Reading it
			// never writes anything back to the attribute.
			get;
		}
	}
}
