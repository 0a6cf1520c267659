using System;

namespace RemoteObjects.ObjectTree.Language
{
	/// <summary>
	/// Serializable so values can cross remoting boundaries.
	/// </summary>
	[Serializable]
	public enum InstantiationType
	{
		/// <summary>
		/// Members carry implicit values 0 to 3 in declared order; reordering changes stored
		/// values.
		/// </summary>
		Definition,
		Occurrence,
		OccurrenceExplicit,
		DefinitionExplicit
	}
}
