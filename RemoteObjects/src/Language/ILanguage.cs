namespace RemoteObjects.ObjectTree.Language
{
	/// <summary>
	/// Modelling language of a reference model.
	/// </summary>
	public interface ILanguage : IBaseTreeObject, IEditorLockable, ILanguage_BusinessLogic, ILanguage_Data
	{
	}
}
