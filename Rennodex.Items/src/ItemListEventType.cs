namespace Rennodex.Items
{
	/// <summary>
	/// Meldet Veränderungen einer <see cref="ItemList"/>.
	/// </summary>
	public delegate void ItemListEventHandler(object sender, ItemListEventArgs e);
	
	/// <summary>
	/// Art der Veränderung einer <see cref="ItemList"/>.
	/// </summary>
	public enum ItemListEventType
	{
		/// <summary>
		/// Sent with the single item that was added.
		/// </summary>
		Added,
		Removed,
		ItemChanged,
		/// <summary>
		/// Many changes at once; listeners rebuild from the whole list.
		/// </summary>
		Mass
	}
}
