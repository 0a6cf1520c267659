/*
 * Operations a configuration parameter offers on its own values: a Possible check beside creation,
 * then delete, rename, and lookup by id or by text.
 */
namespace RemoteObjects.ObjectTree.Configuration
{
	public interface IConfigParam_BusinessLogic: IBaseTreeObject_BusinessLogic, IFlushable
	{
		bool NewConfigParamValuePossible(string name, string mnemonic);
		IConfigParamValue NewConfigParamValue(string name, string mnemonic);
		bool DeleteConfigParamValue(IConfigParamValue cpv);
		bool RenameConfigParamValue(IConfigParamValue cpv, string name, string mnemonic);
		IConfigParamValue FindConfigParamValue(int id); 
		/// <summary>
		/// The text lookup takes a single argument that is named for either the mnemonic or the
		/// name.
		/// </summary>
		IConfigParamValue FindConfigParamValue(string mnemonic_or_name); 
	}
}
