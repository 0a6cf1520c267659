namespace RemoteObjects.ObjectTree.Language
{
	using ObjectTree;
	
	using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// Attribute type whose permitted values form an indexed list.
	/// </summary>
	public interface IAttributeType_BusinessLogic: IBaseTreeObject_BusinessLogic, IFlushable, ISortable_BusinessLogic
	{
		string GetValue(int index);
		
		/// <summary>
		/// Returns the index of a value, for use with GetValue, InsertValue and RemoveValue.
		/// </summary>
		int FindValue(string value);
		
		void AddValue(string value);		
		void AddValues(IEnumerator<string> values);
		/// <summary>
		/// InsertValue puts the value at the given index; AddValue puts it at the end.
		/// </summary>
		void InsertValue(int index, string value);
		void InsertValues(int index, IEnumerator<string> values);
		
		void RemoveValue(int index);
		void RemoveAllValues();
		
		/// <summary>
		/// convert internal type representation to a string 
		/// NOTE: the opposite conversion from string to internal type representaion
		/// is included in the Type property of an ObjectTypeDefinition object
		/// </summary>
		/// <returns>
		/// a string type representation
		/// </returns>
		string Type2String();
	}
}
