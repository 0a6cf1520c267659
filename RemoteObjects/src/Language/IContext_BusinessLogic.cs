namespace RemoteObjects.ObjectTree.Language
{
	using ObjectTree;
	using Configuration;
	
	using System.Collections.Generic;
	
	/// <summary>
	/// Sortable context that owns context rules keyed by object type definition, the instantiation
	/// flag and an optional parent.
	/// </summary>
	public interface IContext_BusinessLogic: IBaseTreeObject_BusinessLogic, IFlushable, ISortable_BusinessLogic
	{
		/// <summary>
		/// check wether a new context rule is possible
		/// parent object type definition is set to NULL for this check
		/// </summary>
		bool NewContextRulePossible(IObjectTypeDefinition otd, bool instantiation_definition);
		
		/// <summary>
		/// check wether a new context rule is possible
		/// </summary>
		bool NewContextRulePossible(IObjectTypeDefinition otd, bool instantiation_definition, IObjectTypeDefinition parent_otd);
		
		/// <summary>
		/// create new reference context rule
		/// </summary>
		IContextRule NewContextRule(IObjectTypeDefinition otd, bool instantiation_definition, IObjectTypeDefinition parent_otd);
		
		/// <summary>
		/// create new context rule (can be a reference context rule)
		/// </summary>
		IContextRule NewContextRule(IObjectTypeDefinition otd, bool instantiation_definition);
		
		/// <summary>
		/// Deletes the given context rule.
		/// </summary>
		bool DeleteContextRule(IContextRule cr);
		
		IContextRule FindContextRule(int id);
		
		/// <summary>
		/// Finds the rule without a parent object type definition; the overload with parent_otd
		/// covers rules with a parent.
		/// </summary>
		IContextRule FindContextRule(IObjectTypeDefinition otd, bool instantiation_definition);
		
		IContextRule FindContextRule(IObjectTypeDefinition otd, bool instantiation_definition, IObjectTypeDefinition parent_otd);
		
		/// <summary>
		/// Returns whether a rule already exists for this key; this is the duplicate check for
		/// creating a rule.
		/// </summary>
		bool ObjectTypeDefinitionAssigned(IObjectTypeDefinition otd, bool instantiation_definition);
		
		bool ObjectTypeDefinitionAssigned(IObjectTypeDefinition otd, bool instantiation_definition, IObjectTypeDefinition parent_otd);
		
		/// <summary>
		/// Returns the rules that have the given parent, keyed by an int.
		/// </summary>
		IDictionary<int, IContextRule> FindContextRules(IObjectTypeDefinition parent_otd);
	}
}
