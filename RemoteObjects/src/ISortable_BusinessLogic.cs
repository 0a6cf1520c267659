namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Reordering operations for objects with an ElementOrder; each returns whether a move actually
	/// happened.
	/// </summary>
	public interface ISortable_BusinessLogic
	{
		/// <summary>
		/// move object in ordered list one position up
		/// </summary>
		/// <returns>executed move operation</returns>
		bool MoveUp();
		
		/// <summary>
		/// move object in ordered list up by some positions.
		/// top element of list is 0. 'n' is maximum value. negative value
		/// move object down.
		/// </summary>
		/// <returns>executed move operation</returns>
		bool MoveUp(int n);
		
		/// <summary>
		/// move object in ordered list one position down
		/// </summary>
		/// <returns>executed move operation</returns>
		bool MoveDown();
		
		/// <summary>
		/// move object in ordered list down by some positions.
		/// top element of list is 0. 'n' is maximum value. negative value
		/// move object up.
		/// </summary>
		/// <returns>executed move operation</returns>
		bool MoveDown(int n);
		
		/// <summary>
		/// move object to top of the list
		/// </summary>
		/// <returns>executed move operation</returns>
		bool MoveTop();
		
		/// <summary>
		/// move object to bottom of the list
		/// </summary>
		/// <returns>executed move operation</returns>
		bool MoveBottom();
	}
}
