namespace RemoteObjects.ObjectTree.Language
{
	using Configuration;
	
	using System.Collections.Generic;
	
	/*
     * This is the &quot;context&quot; or &quot;specificity&quot; aspect or dimension of a model:
     *
     * Every grammar can have an arbitrary number of context rules. Context rules are used to define
     * what's allowed within specific contexts and what's not allowed within those contexts. 
     * Each context rule contains the allowed attribute types, edge types and datatypes, which can
     * appear in this context.
     *
     * However when deriving a referent model (from a referenced model), rather than specifying allowed 
     * attribute types, edge types, datatypes and min- and max-cardinalities from scratch, we can use 
     * an inherit-and-restrict approach to define context rules for the same contexts as for the 
     * referenced model: We may only restrict these context rules by applying arbitrary logical operations 
     * (and inheritance hierarchy traversal where appropriate) on these edge types, attribute types and 
     * datatypes of the parent context, until we have finally defined the low-level context rule 
     * of the particular object type at hand.     
     */
     
    // all properties of this interface exposing direct link to objects have flush-control
    public interface IContextRule_Data: IBaseTreeObject_Data, INameable, IInducible
    {
    	IRefModel RefModel { get; }
    	ILanguage Language { get; }

    	IContext Context { get; }
    	
    	string Description { get; set; }
    	
    	/// <summary>
    	/// MinCardinality and MaxCardinality bound how often the child object type definition may
    	/// occur in this context.
    	/// </summary>
    	int MaxCardinality { get; set; }
    	int MinCardinality { get; set; }

    	/// <summary>
    	/// The rule relates a child object type definition to an optional parent object type
    	/// definition.
    	/// </summary>
    	IObjectTypeDefinition ParentObjectTypeDefinition { get; }
    	IObjectTypeDefinition ChildObjectTypeDefinition { get; }
    	
    	/// <summary>
    	/// The defining context and its rule are the parent rule that this rule may only restrict.
    	/// </summary>
    	IContext DefiningContext { get; }
    	IContextRule DefiningContextRule { get; }
    	
    	InstantiationType Instantiation { get; set; }
    	
    	/// <summary>
    	/// Tells whether this rule is for the definition or for an occurrence of the object type.
    	/// </summary>
    	bool InstantiationDefinition { get; set; }
    	bool InstantiationOccurrence { get; set; }
    	
    	bool CopySubtree { get; set; }
    	
    	ICollection<IEdgeType> EdgeTypes { get; }
    	ICollection<IDataType> DataTypes { get; }
    	
    	ITerm Term { get; }
    }
}
