/*
 * Plays through the main form's turn rules, holding, scoring and game end, reaching its private
 * controls by field name. xUnit makes a new instance per test, so each test starts on a fresh form
 * with a new game.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using NiceDice.Logic;
using Xunit;

public class GameTests
{
	#region Helpers
	MainForm main = new MainForm();

	T Get<T>(string strField)
	{
		return FormsTests.Get<T>(main, strField);
	}

	// A click as the control raises it
	static void Click(Control control)
	{
		// Calls the protected OnClick directly, which raises Click even on a disabled control, so
		// the handlers' own guards are what get tested.
		typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
	}

	void Roll()
	{
		Click(Get<ImageButton>("btnRoll"));
	}

	void Score(Category category)
	{
		Get<MenuItem>("miScore").MenuItems[(int)category].PerformClick();
	}

	string GetRow(int index)
	{
		return Get<LabeledTextBox[]>("rows")[index].GetRightText();
	}

	string GetTurnText()
	{
		return Get<OverlayTextControl>("otTurn").Text;
	}
	#endregion

	[Fact]
	public void RollGivesFacesWithSoundThreeTimesATurn()
	{
		bool bWasOn = AppContext.GetSettings().SoundOn;
		AppContext.GetSettings().SoundOn = true;
		string strSounds = FormsTests.CaptureStderr(() => { for (int i = 0; i < 4; i++) Roll(); });
		AppContext.GetSettings().SoundOn = bWasOn;
		// Each played sound writes one newline-ended line; three lines split into four parts,
		// hence the minus one.
		Assert.Equal(3, strSounds.Split('\n').Length - 1);
		Assert.All(Get<DicePictureBox[]>("dice"), die => Assert.InRange(die.GetFaceValue(), 1, 6));
		Assert.False(Get<ImageButton>("btnRoll").Enabled);
		Assert.Equal("Roll 3 of 3", GetTurnText());
	}

	[Fact]
	public void HeldDieKeepsItsFace()
	{
		DicePictureBox die = Get<DicePictureBox[]>("dice")[0];
		// Before any roll, the click is ignored and the die stays free.
		Click(die);
		Assert.Equal(DiceState.Free, die.GetDiceState());
		Roll();
		Click(die);
		Assert.Equal(DiceState.Hold, die.GetDiceState());
		// A face that no roll gives
		die.SetFaceValue(0);
		Roll();
		// A held die is skipped by the roll, so the face 0 survives.
		Assert.Equal(0, die.GetFaceValue());
		Click(die);
		Assert.Equal(DiceState.Free, die.GetDiceState());
	}

	[Fact]
	public void ScoringFillsItsRowOnceAndStartsNewTurn()
	{
		Score(Category.Chance);
		// Scoring before a roll this turn is ignored.
		Assert.Equal(String.Empty, GetRow((int)Category.Chance));
		Roll();
		Click(Get<DicePictureBox[]>("dice")[0]);
		int sum = 0;
		foreach (DicePictureBox die in Get<DicePictureBox[]>("dice"))
			sum += die.GetFaceValue();
		Score(Category.Chance);
		Assert.Equal(sum.ToString(), GetRow((int)Category.Chance));
		// Row 16 is the total; with only Chance scored, the upper sum is 0, so no bonus is added.
		Assert.Equal(sum.ToString(), GetRow(16));
		Assert.Equal(DiceState.Free, Get<DicePictureBox[]>("dice")[0].GetDiceState());
		Assert.Equal("Roll 0 of 3", GetTurnText());
		Roll();
		Score(Category.Chance);
		// A second Chance adds nothing, since its item is already disabled.
		Assert.Equal(sum.ToString(), GetRow(16));
	}

	[Fact]
	public void GameEndsAfterFifteenCategoriesAndNewGameClears()
	{
		int upperSum = 0;
		int total = 0;
		for (int i = 0; i < 15; i++)
		{
			Roll();
			// The expected points come from the faces as they are before scoring.
			int points = YatzyRules.GetScore((Category)i, Array.ConvertAll(Get<DicePictureBox[]>("dice"), die => die.GetFaceValue()));
			Score((Category)i);
			Assert.Equal(points.ToString(), GetRow(i));
			total += points;
			if (i < 6)
				upperSum += points;
		}
		total += YatzyRules.GetBonus(upperSum);
		Assert.Equal(total.ToString(), GetRow(16));
		Assert.Equal("Game over: " + total, GetTurnText());
		Assert.False(Get<ImageButton>("btnRoll").Enabled);
		Get<MenuItem>("miNewGame").PerformClick();
		Assert.Equal(String.Empty, GetRow(0));
		Assert.Equal("0", GetRow(16));
		Assert.True(Get<ImageButton>("btnRoll").Enabled);
	}
}
