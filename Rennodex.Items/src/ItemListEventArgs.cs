/*
 * Carries what kind of list change happened and the affected item, which is null for Mass.
 */
using System;

namespace Rennodex.Items
{
	public class ItemListEventArgs : EventArgs
	{
		public ItemListEventType EventType;
		public Item Item;
		public ItemListEventArgs(ItemListEventType t,Item i)
		{
			EventType=t;
			this.Item=i;
		}


	}
}
