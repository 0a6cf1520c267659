/*
 * Declares a data item's settable Bytes and Source, its data type and context rule, and links to
 * its model and object definition.
 */
namespace RemoteObjects.ObjectTree.Model
{
	using Configuration;
	using Language;

	public interface IData_Data : IBaseTreeObject_Data, IInducible, INameable
	{
		IRefModel RefModel { get; }
		ILanguage Language { get; }
		
		new IModel Model { get; }
		new IObjectDefinition ObjectDefinition { get; }
		
		byte[] Bytes { set; get; }
		string Source { set; get; }
		
		IDataType DataType { get; }
		new IContextRule ContextRule { get; }
	}
}
