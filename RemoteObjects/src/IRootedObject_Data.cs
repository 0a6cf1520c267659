namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Tree object that can reach the root; callers must handle a null IObjectTreeRoot.
	/// </summary>
	public interface IRootedObject_Data: IDeletableObject_Data, ISuperBaseObj_Data
	{
		/// <summary>
		/// property giving reference to IObjectTreeRoot instance - within the hibernates caches freezed instances
		/// this property may return null
		/// </summary>
		IObjectTreeRoot IObjectTreeRoot { get; }
	}
}
