/*
 * Plug-in contract with a SetupAble flag and a Setup method.
 */
using PlugIns.Interfaces;

namespace Session.PlugIns.Interfaces
{
	public interface IGenericPlugIn : IPlugIn
	{
		bool SetupAble
		{
			get;
		}
		void Setup();
	}
}
