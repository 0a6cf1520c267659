namespace RemoteObjects.ObjectTree.Configuration
{
	using System;
	
	/// <summary>
	/// Values are single bits (1, 2, 4) so they can be combined as flags, e.g. CHARACTERISTIC |
	/// OTHER is 5.
	/// </summary>
	[Serializable]
	public enum ConfigParamType
	{
		NONE           = 0,
		CHARACTERISTIC = 1,
		PERSPECTIVE    = 1 << 1,
		OTHER          = 1 << 2,
		ALL            = CHARACTERISTIC | PERSPECTIVE | OTHER,
		characteristic = CHARACTERISTIC,
		perspective    = PERSPECTIVE,
	}
}
