namespace RemoteObjects.ObjectTree.Configuration
{
	using System;
	
	/// <summary>
	/// Values are single bits (1, 2, 4) so they can be combined as flags, e.g. Characteristic |
	/// Other is 5.
	/// </summary>
	[Serializable]
	public enum ConfigParamType
	{
		Characteristic = 1,
		Perspective    = 1 << 1,
		Other          = 1 << 2,
	}
}
