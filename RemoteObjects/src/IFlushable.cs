namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Writes pending changes of an object; FlushAndNotify also tells its observers.
	/// </summary>
	public interface IFlushable
	{
		void Flush();
		void FlushAndNotify();
	}
}
