/*
 * Client-side cached wrapper for a remote edge under an object occurrence. The edge type is fixed
 * when the edge is constructed. The ID, string form, qualified name and deleted flag all load
 * together in one GetAllValueObjects call when ID is first read.
 */
using System.Collections.Generic;
using System.Security.Principal;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree.Language;
using RemoteClient.CachedObjectTree.Language;

namespace RemoteClient.CachedObjectTree.Model
{
	public sealed class CEdge : CObjectOccurrence.Child<IEdge>, IEdge
	{
		private SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
		private IEdgeType _edge_type;
		internal CEdge(ClientUserSession cus, IEdge remote, CObjectOccurrence oo, CEdgeType et):base(cus, remote, oo)
		{
			_edge_type = et;
		}

		public int ID
		{
			get
			{
				if (_id.IsLoaded)
					return _id.Value;

				Refresh(false);
				return _id.Value;
			}
		}

		public IEdgeType EdgeType
		{
			get
			{
				return _edge_type;
			}
		}

		/// <summary>
		/// The all flag has no effect because an edge caches no child collections.
		/// </summary>
		internal override void Refresh(bool all)
		{
			IDictionary<string, object> refresh_values = Remote.GetAllValueObjects();

			SetToString((string)refresh_values["ToString"]);
			QualifiedName = (string)refresh_values["QualifiedName"];
			Deleted = (bool)refresh_values["Deleted"];
		
			_id.Value = (int)refresh_values["ID"];
		}
	}
}
