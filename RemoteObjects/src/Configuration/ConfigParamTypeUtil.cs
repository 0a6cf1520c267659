namespace RemoteObjects.ObjectTree.Configuration
{
	using System;

	/// <summary>
	/// Stable string for each configuration parameter type and back (the editors keep it as a
	/// tree node's Tag).
	/// </summary>
	public static class ConfigParamTypeUtil
	{
		public static string Type2String(ConfigParamType type)
		{
			if (type == ConfigParamType.CHARACTERISTIC)
				return "characteristic";
			if (type == ConfigParamType.PERSPECTIVE)
				return "perspective";
			if (type == ConfigParamType.OTHER)
				return "other";
			throw new ArgumentException("Unbekannter Konfigurationsparametertyp: " + (int)type);
		}

		public static ConfigParamType String2Type(string type)
		{
			switch (type)
			{
				case "characteristic": return ConfigParamType.CHARACTERISTIC;
				case "perspective": return ConfigParamType.PERSPECTIVE;
				case "other": return ConfigParamType.OTHER;
			}
			throw new ArgumentException("Unbekannter Konfigurationsparametertyp: " + type);
		}
	}
}
