using System;

namespace Rennodex.Items
{
	/// <summary>
	/// Mengen, denen ein Item angehören kann.
	/// </summary>
	[Flags]
	public enum ItemSet
	{
		/// <summary>
		/// Bit flags; an item may belong to several sets, and All is every set bit combined.
		/// </summary>
		None		=	0,
		Combat		=	(1<<0),
		Journey		=	(1<<1),
		City		=	(1<<2),
		Adventure	=	(1<<3),
		Home		=	(1<<4),
		OwnSet1		=	(1<<5),
		OwnSet2		=	(1<<6),
		OwnSet3		=	(1<<7),
		/// <summary>
		/// Default filter, so all items show until narrowed.
		/// </summary>
		All			=	Combat | Journey | City | Adventure | Home | OwnSet1 | OwnSet2 | OwnSet3
	}
}
