namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Receives callbacks from an observed object; register it through RegisterObserver on that
	/// object.
	/// </summary>
	public interface IRemoteObserver
	{
		/// <summary>
		/// called by observed 'ooi' on changes
		/// </summary>
		/// <param name="ooi">the observed object of interest (may not be null)</param>
		void NotifyOnChange(IObjectOfInterest ooi);
		
		/// <summary>
		/// called by observed 'ooi' right before ooi is destructed
		/// </summary>
		/// <param name="ooi">the observed object of interest (may not be null)</param>
		void NotifyOnDestruct(IObjectOfInterest ooi);
	}
}
