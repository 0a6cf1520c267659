/*
 * Declares what an object type definition can do with attribute types and attribute type groups.
 * Each operation comes with and without an IContextRule argument. AddAttributeType,
 * AddAttributeTypeGroup and both SetContextRelation methods are each paired with a ...Possible
 * query that takes the same arguments and returns bool. Every Add and Remove returns bool as well.
 * Removal and the assignment checks also have a ForceAllContexts form that takes no context rule.
 * Through its base interfaces, an implementer also carries the IBaseTreeObject_BusinessLogic and
 * ISortable_BusinessLogic members.
 */
using System.Collections;
using System.Collections.Generic;

namespace RemoteObjects.ObjectTree.Language
{
	using ObjectTree.UserManagement;
	using ObjectTree.Configuration;
	using ObjectTree.Model;
	
	public interface IObjectTypeDefinition_BusinessLogic : IBaseTreeObject_BusinessLogic, ISortable_BusinessLogic
	{
		bool AddAttributeTypePossible(IAttributeType at);
		bool AddAttributeTypePossible(IAttributeType at, IContextRule ctr);
		bool AddAttributeType(IAttributeType at);
		bool AddAttributeType(IAttributeType at, IContextRule ctr);
		bool RemoveAttributeType(IAttributeType at);
		bool RemoveAttributeType(IAttributeType at, IContextRule ctr);
		bool RemoveAttributeTypeForceAllContexts(IAttributeType at);
		
		/// <summary>
		/// SetContextRelation takes both the old and the new rule and returns void. Its only bool
		/// answer comes from SetContextRelationPossible with the same three arguments.
		/// </summary>
		bool SetContextRelationPossible(IAttributeType at, IContextRule ctr_old, IContextRule ctr_new);
		void SetContextRelation(IAttributeType at, IContextRule ctr_old, IContextRule ctr_new);
		
		bool AddAttributeTypeGroupPossible(IAttributeTypeGroup atg);
		bool AddAttributeTypeGroupPossible(IAttributeTypeGroup atg, IContextRule ctr);
		bool AddAttributeTypeGroup(IAttributeTypeGroup atg);
		bool AddAttributeTypeGroup(IAttributeTypeGroup atg, IContextRule ctr);
		bool RemoveAttributeTypeGroup(IAttributeTypeGroup atg);
		bool RemoveAttributeTypeGroup(IAttributeTypeGroup atg, IContextRule ctr);
		bool RemoveAttributeTypeGroupForceAllContexts(IAttributeTypeGroup atg);
		
		bool SetContextRelationPossible(IAttributeTypeGroup atg, IContextRule ctr_old, IContextRule ctr_new);
		void SetContextRelation(IAttributeTypeGroup atg, IContextRule ctr_old, IContextRule ctr_new);
		
		bool AttributeTypeAssigned(IAttributeType at);
		bool AttributeTypeAssigned(IAttributeType at, IContextRule ctr);
		/// <summary>
		/// The imply_groups flag is the only difference from the two overloads above it. It is
		/// offered both with and without a context rule.
		/// </summary>
		bool AttributeTypeAssigned(IAttributeType at, bool imply_groups);
		bool AttributeTypeAssigned(IAttributeType at, IContextRule ctr, bool imply_groups);
		bool AttributeTypeAssignedForceAllContexts(IAttributeType at);
		bool AttributeTypeGroupAssigned(IAttributeTypeGroup atg);
		bool AttributeTypeGroupAssigned(IAttributeTypeGroup atg, IContextRule ctr);
		bool AttributeTypeGroupAssignedForceAllContexts(IAttributeTypeGroup atg);
		
		/// <summary>
		/// Both lookups take one context rule and return a dictionary keyed by type or group, with
		/// an int per entry.
		/// </summary>
		IDictionary<IAttributeTypeGroup, int> GetContextualAttributeTypeGroups(IContextRule ctr);
		IDictionary<IAttributeType, int> GetContextualAttributeTypes(IContextRule ctr);
	}
}
