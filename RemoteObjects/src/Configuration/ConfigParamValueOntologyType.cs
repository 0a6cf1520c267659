namespace RemoteObjects.ObjectTree.Configuration
{
	using System;
	
	/// <summary>
	/// Kind of rule between two configuration parameter values: one excludes or implies (includes)
	/// the other.
	/// </summary>
	[Serializable]
	public enum ConfigParamValueOntologyType
	{
		Exclusion   = 0,
		Inclusion   = 1,
		Exclude     = Exclusion
	}
}
