namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Order position data; ElementOrder starts at 0 among siblings of the same top level and must
	/// be changed only through ISortable_BusinessLogic.
	/// </summary>
	public interface ISortable_Data
	{
		/// <summary>
		/// CAUTION: order of the element's is 0 releatively to the top hierarchy level, e.g... 
		/// if you are going to see a list with all top elements of a specific type they are sorted at first sight
		/// with their ElementOrders beginning at 0!!!
		/// API can give direct access to this property but NO direct setting is allowed, 
		/// use methods of ISortable_BusinessLogic!!!
		/// 
		/// CAUTION: in case database will be deleted stupid behavior can be observed, since there will be database 
		/// constraint violation:  "order-key "ElementOrder" does not have a primary or unique key constraint"
		/// In any other cases API won't count the executed business logic operations successful if an exception arises
		/// </summary>
		int ElementOrder { get; set; }
		
		/// <summary>
		/// returns true if this element has ElementOrder zero
		/// returns false on an attempt to move an element with non-zero ElementOrder
		/// </summary>
		bool IsFirst { get; }
		
		/// <summary>
		/// returns true if this element has maximum ElementOrder
		/// returns false on an attempt to move an element with lower ElementOrder
		/// </summary>
		bool IsLast { get; }
	}
}
