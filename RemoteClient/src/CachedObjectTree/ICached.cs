/*
 * Lets a cached client object expose its remote counterpart and add or remove remote observers.
 */
using System.Runtime.Remoting.Messaging;
using RemoteObjects.ObjectTree;

namespace RemoteClient.CachedObjectTree
{
	internal interface ICached
	{
		IObjectOfInterest RemoteObject { get; }

		void RegisterObserver(IRemoteObserver observer);
		void UnregisterObserver(IRemoteObserver observer);
	}
}
