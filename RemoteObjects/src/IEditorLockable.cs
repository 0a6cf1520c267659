namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Object that one user at a time may lock for editing.
	/// </summary>
	public interface IEditorLockable
	{
		/// <summary>
		/// Name of the user holding the lock; HasEditorLock is true while anybody holds it,
		/// IsEditorLockHeld while the calling user holds it.
		/// </summary>
		string EditorLockOwner { get; }
		bool HasEditorLock { get; }
		bool IsEditorLockHeld { get; }
		bool EditorLockPossible { get; }
		bool AcquireEditorLock();
		void ReleaseEditorLock();
	}
}
