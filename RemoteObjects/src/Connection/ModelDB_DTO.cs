namespace RemoteObjects.Connection
{
	using System;

	/// <summary>
	/// A model database offered by the server; travels by value.
	/// </summary>
	[Serializable]
	public class ModelDB_DTO
	{
		private int _id;
		private string _name;

		public ModelDB_DTO(int id, string name)
		{
			_id = id;
			_name = name;
		}

		public int ID { get { return _id; } }
		public string Name { get { return _name; } }

		public override string ToString()
		{
			return _name;
		}
	}
}
