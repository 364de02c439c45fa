/*
 * Names the four seasons, Spring through Winter, as enum values zero to three.
 */
namespace Rennodex.Basics
{
	public enum Season 
	{ 
		Spring, Summer, Autumn, Winter 
	}
}
