/*
 * Plug-in host contract that also exposes the running Session.
 */
using PlugIns.Interfaces;

namespace Session.PlugIns.Interfaces
{
	public interface IGenericHost
		:
		IHost
	{
        Session Session
        {
            get;
        }
	}
}
