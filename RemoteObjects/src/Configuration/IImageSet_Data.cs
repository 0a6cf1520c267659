/*
 * Data view of a named image set tied to a language and a term, holding its images.
 */
namespace RemoteObjects.ObjectTree.Configuration
{
	using Language;
	
	using System.Collections.Generic;
	
	public interface IImageSet_Data: IBaseTreeObject_Data, INameable, IInducible
	{
		ILanguage Language { get; }
		ITerm Term { get; }

		ICollection<IImage> Images { get; }
	}
}
