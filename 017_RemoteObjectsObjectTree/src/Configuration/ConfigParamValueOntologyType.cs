namespace RemoteObjects.ObjectTree.Configuration
{
	using System;
	
	/// <summary>
	/// Kind of rule between two configuration parameter values: one excludes or implies the other.
	/// </summary>
	[Serializable]
	public enum ConfigParamValueOntologyType
	{
		Exclusion   = 0,
		Implication = 1
	}
}
