namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Tree object whose changes are written back with Flush.
	/// </summary>
	public interface IBaseRecObjectThreaded : IThreadedObject, IFlushable
	{
	}
}
