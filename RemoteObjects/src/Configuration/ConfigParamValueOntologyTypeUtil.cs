namespace RemoteObjects.ObjectTree.Configuration
{
	using System;

	/// <summary>
	/// Stable string for each relation type and back; the strings are also the image keys
	/// "exclusion" and "inclusion".
	/// </summary>
	public static class ConfigParamValueOntologyTypeUtil
	{
		public static string Type2String(ConfigParamValueOntologyType type)
		{
			if (type == ConfigParamValueOntologyType.Exclusion)
				return "exclusion";
			if (type == ConfigParamValueOntologyType.Inclusion)
				return "inclusion";
			throw new ArgumentException("Unbekannter Beziehungstyp: " + (int)type);
		}

		public static ConfigParamValueOntologyType String2Type(string type)
		{
			switch (type)
			{
				case "exclusion": return ConfigParamValueOntologyType.Exclusion;
				case "inclusion": return ConfigParamValueOntologyType.Inclusion;
			}
			throw new ArgumentException("Unbekannter Beziehungstyp: " + type);
		}
	}
}
