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
		DefinitionExplicit,
		/// <summary>
		/// Names the callers use for an occurrence whose children are those of its defining
		/// occurrence.
		/// </summary>
		FULL = Occurrence,
		WhiteBox = Occurrence,
		Inline = Occurrence,
		References = Occurrence,
		CONTEXT = Occurrence
	}
}
