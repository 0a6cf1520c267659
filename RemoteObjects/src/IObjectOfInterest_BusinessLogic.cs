namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Contract for an object that others can watch; observers registered here are told about its
	/// changes through IRemoteObserver.
	/// </summary>
	public interface IObjectOfInterest_BusinessLogic
	{
		/// <summary>
		/// notify all observers about changes
		/// </summary>
		void NotifyObservers();
		
		/// <summary>
		/// register given IRemoteObserver as observer
		/// </summary>
		void RegisterObserver(IRemoteObserver observer);
		
		/// <summary>
		/// unregister given IRemoteObserver as observer
		/// </summary>
		void UnregisterObserver(IRemoteObserver observer);
	}
}
