/*
 * Declares a single query: whether a given Sunsign applies to the character.
 */
using Rennodex.Basics;

namespace Rennodex.HMGold
{
	public interface IBirth
	{
		bool IsSunsignApplicable(Sunsign s);
	}
}
