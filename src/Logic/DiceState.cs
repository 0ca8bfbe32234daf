/*
 * A Free die takes a new face on each roll; a held die keeps its face.
 */
namespace NiceDice.Logic
{
	public enum DiceState
	{
		Free,
		Hold
	}
}
