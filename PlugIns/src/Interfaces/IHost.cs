namespace PlugIns.Interfaces
{
	/// <summary>
	/// <c>IHost</c> is the host module handed to a plug-in's <c>Init</c>; the plug-in casts it to
	/// the type (or interface) it expects.
	/// </summary>
	public interface IHost
	{
	}
}
