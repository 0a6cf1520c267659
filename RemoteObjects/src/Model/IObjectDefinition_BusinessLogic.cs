/*
 * Declares an object definition's data-item operations: a NewDataPossible check paired with
 * NewData for a data type and context rule, deletion, a type check, a lookup, and a query for the
 * definition's occurrences.
 */
using System.Collections;
using System.Collections.Generic;

namespace RemoteObjects.ObjectTree.Model
{
    using ObjectTree.Configuration;
    using ObjectTree.Language;
    using ObjectTree.UserManagement;
	
	public interface IObjectDefinition_BusinessLogic : IBaseTreeObject_BusinessLogic
	{		
		bool NewDataPossible(IDataType dt, IContextRule ctr);
		IData NewData(IDataType dt, IContextRule ctr);
		bool DeleteData(IData data);

		bool DataTypeAssigned(IDataType dt);

		IList<IData> FindData(IDataType dt);

		IList<IObjectOccurrence> FindObjectOccurrences();
	}
}
