using Rennodex.Items;

namespace Rennodex.HMGold
{
	/// <summary>
	/// Declares a character's items, the item in each hand, the load, and the item set.
	/// </summary>
	public interface IItems
	{
		ItemList ItemList	{ get; }
		Item LeftHandItem	{ get; set; }
		Item RightHandItem	{ get; set; }
		float Load			{ get; }
		ItemSet ItemSet		{ get; set; }
	}
}
