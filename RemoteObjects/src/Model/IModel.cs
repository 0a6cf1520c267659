/*
 * Combines the model's lock, business logic and data interfaces, and adds GetSubmodels, which
 * returns an IList.
 */
using System.Collections;
using System.Collections.Generic;

namespace RemoteObjects.ObjectTree.Model
{
	using Configuration;
	using Language;
	using UserManagement;
	
	public interface IModel : IBaseTreeObject, IEditorLockable, IModel_BusinessLogic, IModel_Data
	{
		IList<IObjectOccurrence> GetSubmodels();
	}
}
