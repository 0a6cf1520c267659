/*
 * Declares an attribute's data: a settable string Value and read-only links to its type, type
 * group, context rule, occurrence, model, language and reference model.
 */
namespace RemoteObjects.ObjectTree.Model
{
	using Configuration;
	using Language;
	
	public interface IAttribute_Data : IBaseTreeObject_Data, IInducible, INameable
	{
		IRefModel RefModel { get; }
		ILanguage Language { get; }
		IModel Model { get; }
		IObjectOccurrence ObjectOccurrence { get; }
		string Value { set; get; }
		IAttributeType AttributeType { get; }
		IAttributeTypeGroup AttributeTypeGroup { get; }
		IContextRule ContextRule { get; }
	}
}
