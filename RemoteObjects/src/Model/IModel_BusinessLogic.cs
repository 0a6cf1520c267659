/*
 * Declares a model's operations: creating object definitions and occurrences, deleting and
 * reordering occurrences, and lookups by id, name or context rule. A context can be passed
 * directly as IContext, as an IContextInstance (GetContextInstance returns one for a context), or
 * through an IContextRule. Each factory has a Possible query returning bool, and optional
 * parent_oo overloads add a parent occurrence argument. Both factory families return
 * IObjectOccurrence.
 */
using System.Collections;
using System.Collections.Generic;

namespace RemoteObjects.ObjectTree.Model
{
	using Configuration;
	using Language;
	
	public interface IModel_BusinessLogic : IBaseTreeObject_BusinessLogic
	{		
		IContextInstance GetContextInstance(IContext context);
		
		bool NewObjectDefinitionPossible(IObjectTypeDefinition otd, IContext ct);
		bool NewObjectDefinitionPossible(IObjectTypeDefinition otd, IContext ct, IObjectOccurrence parent_oo);
		bool NewObjectDefinitionPossible(IContextRule ctr);
		bool NewObjectDefinitionPossible(IContextRule ctr, IObjectOccurrence parent_oo);
		bool NewObjectDefinitionPossible(IObjectOccurrence src_oo, IContext ct, IObjectOccurrence parent_oo);
		/// <summary>
		/// Each overload mirrors one NewObjectDefinitionPossible overload above with a leading name
		/// added. The exception is the src_oo form, which takes no name and matches its query
		/// exactly. All of them return an IObjectOccurrence, not an IObjectDefinition.
		/// </summary>
		IObjectOccurrence NewObjectDefinition(string name, IObjectTypeDefinition otd, IContext ct);
		IObjectOccurrence NewObjectDefinition(string name, IObjectTypeDefinition otd, IContext ct, IObjectOccurrence parent_oo);
		IObjectOccurrence NewObjectDefinition(string name, IContextRule ctr);
		IObjectOccurrence NewObjectDefinition(string name, IContextRule ctr, IObjectOccurrence parent_oo);
		IObjectOccurrence NewObjectDefinition(IObjectOccurrence src_oo, IContext ct, IObjectOccurrence parent_oo);

		/// <summary>
		/// GetIndex gives an int position for one occurrence. GetContextualObjectOccurrences has a
		/// second overload further down that takes the context by name.
		/// </summary>
		int GetIndex(IObjectOccurrence oo);
		ICollection<IObjectOccurrence> GetContextualObjectOccurrences(IContext ct);
				
		/// <summary>
		/// These four queries match the four NewObjectOccurrence overloads below argument for
		/// argument. The context is given either as IContext or as IContextInstance, with or
		/// without parent_oo.
		/// </summary>
		bool NewObjectOccurrencePossible(IObjectOccurrence src_oo, IContext ct);
		bool NewObjectOccurrencePossible(IObjectOccurrence src_oo, IContext ct, IObjectOccurrence parent_oo);
		bool NewObjectOccurrencePossible(IObjectOccurrence src_oo, IContextInstance cti);
		bool NewObjectOccurrencePossible(IObjectOccurrence src_oo, IContextInstance cti, IObjectOccurrence parent_oo);
		
		IObjectOccurrence NewObjectOccurrence(IObjectOccurrence src_oo, IContext ct);
		IObjectOccurrence NewObjectOccurrence(IObjectOccurrence src_oo, IContext ct, IObjectOccurrence parent_oo);
		IObjectOccurrence NewObjectOccurrence(IObjectOccurrence src_oo, IContextInstance cti);
		IObjectOccurrence NewObjectOccurrence(IObjectOccurrence src_oo, IContextInstance cti, IObjectOccurrence parent_oo);

		bool DeleteObjectOccurrence(IObjectOccurrence oo);
		
		/// <summary>
		/// MoveUp and MoveDown have overloads with an int n alongside forms without it, and each
		/// returns bool.
		/// </summary>
		bool MoveUp(IObjectOccurrence oo);
		bool MoveUp(IObjectOccurrence oo, int n);
		bool MoveDown(IObjectOccurrence oo);
		bool MoveDown(IObjectOccurrence oo, int n);
		bool MoveTop(IObjectOccurrence oo);
		bool MoveBottom(IObjectOccurrence oo);
		
		/// <summary>
		/// The id lookups each return one object. The context-rule lookups below accept the rule
		/// either as a name or as an int id and return collections.
		/// </summary>
		IObjectDefinition FindObjectDefinition(int id);
		IObjectOccurrence FindObjectOccurrence(int id);
		IObjectOccurrence FindObjectOccurrenceAll(int id);
		ICollection<IObjectOccurrence> FindObjectOccurrences(string contextRuleName);
		ICollection<IObjectOccurrence> FindObjectOccurrences(int contextRuleId);
		/// <summary>
		/// The AllRelated and ChildsAll lookups each have a second overload that adds an
		/// objectTypeDefinitionName string.
		/// </summary>
		ICollection<IObjectOccurrence> FindObjectOccurrencesAllRelated(IObjectOccurrence objectOccurrence);
		ICollection<IObjectOccurrence> FindObjectOccurrencesAllRelated(IObjectOccurrence objectOccurrence, string objectTypeDefinitionName);
		ICollection<IObjectOccurrence> FindObjectOccurrenceChildsAll(IObjectOccurrence objectOccurrence);
		ICollection<IObjectOccurrence> FindObjectOccurrenceChildsAll(IObjectOccurrence objectOccurrence, string objectTypeDefinitionName);
		
		/// <summary>
		/// FindDefiningObjectOccurrence maps one IObjectDefinition to one occurrence. The plural
		/// forms take a context rule name or id, like FindObjectOccurrences.
		/// </summary>
		IObjectOccurrence FindDefiningObjectOccurrence(IObjectDefinition od);
		ICollection<IObjectOccurrence> FindDefiningObjectOccurrences(string contextRuleName);
		ICollection<IObjectOccurrence> FindDefiningObjectOccurrences(int contextRuleId);
		
		/// <summary>
		/// These lookups address the context by name instead of by IContext. The object definition
		/// is given either by name or by int id.
		/// </summary>
		IObjectOccurrence FindObjectOccurrence(string contextName, string objectDefinitionName);
		IObjectOccurrence FindObjectOccurrence(string contextName, int objectDefinitionID);
		ICollection<IObjectOccurrence> GetContextualObjectOccurrences(string contextName);
	}
}
