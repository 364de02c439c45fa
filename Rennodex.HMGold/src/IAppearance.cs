/*
 * Declares a character's appearance: species, body-type table, handedness, build and colouring.
 * Weight and size each pair with an Is...Calculated flag, and FrameName is read-only.
 */
using Rennodex.Skills;

namespace Rennodex.HMGold
{
	public interface IAppearance
	{
		Species Species			{ get; set; }
		string SpeciesName		{ get; set; }
		BodyTypeTable BodyTypeTable { get; set; }
		Handedness Handedness	{ get; set; }
		float Height			{ get; set; }
		short Frame				{ get; set; }
		string FrameName		{ get; }
		float Weight			{ get; set; }
		bool IsWeightCalculated	{ get; set; }
		short Size				{ get; set; }
		bool IsSizeCalculated	{ get; set; }
		bool HasHumanAppearance	{ get; set; }
		string Complexion		{ get; set; }
		string HairColor		{ get; set; }
		string EyeColor			{ get; set; }
	}
}
