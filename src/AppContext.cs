/*
 * Hands out the one shared settings object and the dice pictures. Each picture is looked up by
 * name in the program's resources, under the resource culture, on every call. Faces 1 to 6 each
 * have a plain and a held picture, named Dice1..Dice6 and HeldDice1..HeldDice6.
 */
using System.Drawing;

// What the whole program shares: its settings and the dice images
public static class AppContext
{
	#region Methods
	public static NiceDice.Settings GetSettings()
	{
		return NiceDice.Settings.GetCurrent();
	}

	static Bitmap GetImage(string strName)
	{
		// GetObject gives null for a name not in the resources, and the cast then yields a null
		// bitmap.
		return (Bitmap)ResourceAccessor.GetResourceManager().GetObject(strName, ResourceAccessor.GetCulture());
	}

	public static Bitmap GetDiceImage1()
	{
		return GetImage("Dice1");
	}

	public static Bitmap GetDiceImage2()
	{
		return GetImage("Dice2");
	}

	public static Bitmap GetDiceImage3()
	{
		return GetImage("Dice3");
	}

	public static Bitmap GetDiceImage4()
	{
		return GetImage("Dice4");
	}

	public static Bitmap GetDiceImage5()
	{
		return GetImage("Dice5");
	}

	public static Bitmap GetDiceImage6()
	{
		return GetImage("Dice6");
	}

	public static Bitmap GetHeldDiceImage1()
	{
		return GetImage("HeldDice1");
	}

	public static Bitmap GetHeldDiceImage2()
	{
		return GetImage("HeldDice2");
	}

	public static Bitmap GetHeldDiceImage3()
	{
		return GetImage("HeldDice3");
	}

	public static Bitmap GetHeldDiceImage4()
	{
		return GetImage("HeldDice4");
	}

	public static Bitmap GetHeldDiceImage5()
	{
		return GetImage("HeldDice5");
	}

	public static Bitmap GetHeldDiceImage6()
	{
		return GetImage("HeldDice6");
	}
	#endregion
}
