/*
 * Declares a context instance's read-only links to its reference model, language and context, plus
 * its occurrence collection.
 */
using System.Collections;
using System.Collections.Generic;

namespace RemoteObjects.ObjectTree.Model
{
	using Configuration;
	using Language;
	
	public interface IContextInstance_Data : IBaseTreeObject_Data, IInducible
	{
		IRefModel RefModel { get; }
		ILanguage Language { get; }
		IContext Context { get; }
		
		new ICollection<IObjectOccurrence> ObjectOccurrences { get; }
	}
}
