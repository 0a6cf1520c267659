namespace RemoteClient.CachedObjectTree
{

  public abstract partial class CBaseRecObjectThreaded<T>
  {
    /// <summary>
    /// Setters write through to the server at once; Flush makes the server keep the changes.
    /// </summary>
    public void Flush()
    {
      Remote.Flush();
    }

    /// <summary>
    /// As Flush, and the observers on both sides are told of the change.
    /// </summary>
    public void FlushAndNotify()
    {
      Remote.FlushAndNotify();
      NotifyObservers();
    }
  }

} // namespace RemoteClient.CachedObjectTree
