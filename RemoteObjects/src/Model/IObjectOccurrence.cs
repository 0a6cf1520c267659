namespace RemoteObjects.ObjectTree.Model
{
	/// <summary>
	/// Occurrence of an object definition in a model.
	/// </summary>
	public interface IObjectOccurrence : IBaseTreeObject, ISortable, IEditorLockable, INameable, IObjectOccurrence_BusinessLogic, IObjectOccurrence_Data
	{
	}
}
