/*
 * Runs one Yatzy game on a form with five dice, a roll button, a turn line and seventeen score
 * rows: fifteen categories, then bonus and total. A turn allows up to three rolls, and dice can be
 * held after the first. Picking an open category from the Score menu stores its points, refreshes
 * the totals and starts the next turn. CategoryNames, the Category enum, the points and rows
 * arrays and the Score menu items all share one category index, so their orders must stay the
 * same.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NiceDice.Logic;

public sealed class MainForm : Form
{
	private System.Windows.Forms.MainMenu mainMenu1;
	private System.Windows.Forms.MenuItem miScore;
	private System.Windows.Forms.MenuItem miMenu;
	private System.Windows.Forms.MenuItem miNewGame;
	private System.Windows.Forms.MenuItem miSound;
	private System.Windows.Forms.MenuItem miRegister;
	private System.Windows.Forms.MenuItem miAbout;
	private DicePictureBox dice1;
	private DicePictureBox dice2;
	private DicePictureBox dice3;
	private DicePictureBox dice4;
	private DicePictureBox dice5;
	private ImageButton btnRoll;
	private OverlayTextControl otTurn;
	private LabeledTextBox ltbOnes;
	private LabeledTextBox ltbTwos;
	private LabeledTextBox ltbThrees;
	private LabeledTextBox ltbFours;
	private LabeledTextBox ltbFives;
	private LabeledTextBox ltbSixes;
	private LabeledTextBox ltbOnePair;
	private LabeledTextBox ltbTwoPairs;
	private LabeledTextBox ltbThreeOfAKind;
	private LabeledTextBox ltbFourOfAKind;
	private LabeledTextBox ltbSmallStraight;
	private LabeledTextBox ltbLargeStraight;
	private LabeledTextBox ltbFullHouse;
	private LabeledTextBox ltbChance;
	private LabeledTextBox ltbYatzy;
	private LabeledTextBox ltbBonus;
	private LabeledTextBox ltbTotal;
	private System.ComponentModel.IContainer components = null;

	#region Variables
	/// <summary>
	/// The order matches the Category enum, and the constructor adds the Score items in this order,
	/// so each item's Index is its category.
	/// </summary>
	static readonly string[] CategoryNames = { "Ones", "Twos", "Threes", "Fours", "Fives", "Sixes", "One Pair", "Two Pairs",
		"Three of a Kind", "Four of a Kind", "Small Straight", "Large Straight", "Full House", "Chance", "Yatzy" };
	Random random = new Random();
	SoundPlayer rollSound;
	DicePictureBox[] dice;
	LabeledTextBox[] rows;
	/// <summary>
	/// Points per category, indexed like CategoryNames; unscored categories stay 0.
	/// </summary>
	int[] points = new int[15];
	/// <summary>
	/// Rolls taken this turn, from 0 to 3; at 0, holding and scoring are blocked.
	/// </summary>
	int nRolls;
	/// <summary>
	/// Categories scored this game; at 15 the game is over.
	/// </summary>
	int nScored;
	#endregion

	#region Constructors
	public MainForm()
	{
		InitializeComponent();
		this.miSound.Checked = AppContext.GetSettings().SoundOn;
		System.Resources.ResourceManager resources = ResourceAccessor.GetResourceManager();
		this.btnRoll.Background = (Bitmap)resources.GetObject("RollButton");
		this.btnRoll.SetPressedImage((Bitmap)resources.GetObject("RollButtonPressed"));
		this.btnRoll.SetDisabledImage((Bitmap)resources.GetObject("RollButtonDisabled"));
		// The sound is built once from the resource bytes and replayed on each roll.
		this.rollSound = new SoundPlayer(new MemoryStream((byte[])resources.GetObject("RollSound")));
		this.dice = new DicePictureBox[] { this.dice1, this.dice2, this.dice3, this.dice4, this.dice5 };
		// Rows 0..14 follow the categories, row 15 is the bonus and row 16 the total.
		this.rows = new LabeledTextBox[] { this.ltbOnes, this.ltbTwos, this.ltbThrees, this.ltbFours, this.ltbFives, this.ltbSixes,
			this.ltbOnePair, this.ltbTwoPairs, this.ltbThreeOfAKind, this.ltbFourOfAKind, this.ltbSmallStraight, this.ltbLargeStraight,
			this.ltbFullHouse, this.ltbChance, this.ltbYatzy, this.ltbBonus, this.ltbTotal };
		for (int i = 0; i < CategoryNames.Length; i++)
		{
			this.rows[i].SetValue(CategoryNames[i]);
			this.miScore.MenuItems.Add(new MenuItem(CategoryNames[i], new EventHandler(this.miCategory_Click)));
		}
		this.ltbBonus.SetValue("Bonus");
		this.ltbTotal.SetValue("Total");
		NewGame();
	}
	#endregion

	#region Game
	void NewGame()
	{
		for (int i = 0; i < CategoryNames.Length; i++)
		{
			this.points[i] = 0;
			this.rows[i].SetRightText(String.Empty);
			this.miScore.MenuItems[i].Enabled = true;
		}
		this.nScored = 0;
		// Totals must be current before NewTurn, which reads the total for the game-over text.
		UpdateTotals();
		NewTurn();
	}

	// Frees the dice and resets the rolls; after the last category the game is over
	void NewTurn()
	{
		this.nRolls = 0;
		foreach (DicePictureBox die in this.dice)
		{
			die.SetDiceState(DiceState.Free);
			die.UpdateImage();
		}
		// Rolling stays off once all 15 categories are scored, and the turn line then shows the
		// final total.
		this.btnRoll.Enabled = this.nScored < CategoryNames.Length;
		SetTurnText(this.btnRoll.Enabled ? "Roll 0 of 3" : "Game over: " + this.ltbTotal.GetRightText());
	}

	void UpdateTotals()
	{
		int upperSum = 0;
		int total = 0;
		for (int i = 0; i < CategoryNames.Length; i++)
		{
			if (i < 6)
				upperSum += this.points[i];
			total += this.points[i];
		}
		// Example: an upper sum of 63 with 100 points below gives a bonus of 50 and a total of
		// 213.
		int bonus = YatzyRules.GetBonus(upperSum);
		this.ltbBonus.SetRightText(bonus.ToString());
		this.ltbTotal.SetRightText((total + bonus).ToString());
	}

	void SetTurnText(string strText)
	{
		this.otTurn.Text = strText;
		this.otTurn.Invalidate();
	}
	#endregion

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	private void InitializeComponent()
	{
		this.mainMenu1 = new System.Windows.Forms.MainMenu();
		this.miScore = new System.Windows.Forms.MenuItem();
		this.miMenu = new System.Windows.Forms.MenuItem();
		this.miNewGame = new System.Windows.Forms.MenuItem();
		this.miSound = new System.Windows.Forms.MenuItem();
		this.miRegister = new System.Windows.Forms.MenuItem();
		this.miAbout = new System.Windows.Forms.MenuItem();
		this.dice1 = new DicePictureBox();
		this.dice2 = new DicePictureBox();
		this.dice3 = new DicePictureBox();
		this.dice4 = new DicePictureBox();
		this.dice5 = new DicePictureBox();
		this.btnRoll = new ImageButton();
		this.otTurn = new OverlayTextControl();
		this.ltbOnes = new LabeledTextBox();
		this.ltbTwos = new LabeledTextBox();
		this.ltbThrees = new LabeledTextBox();
		this.ltbFours = new LabeledTextBox();
		this.ltbFives = new LabeledTextBox();
		this.ltbSixes = new LabeledTextBox();
		this.ltbOnePair = new LabeledTextBox();
		this.ltbTwoPairs = new LabeledTextBox();
		this.ltbThreeOfAKind = new LabeledTextBox();
		this.ltbFourOfAKind = new LabeledTextBox();
		this.ltbSmallStraight = new LabeledTextBox();
		this.ltbLargeStraight = new LabeledTextBox();
		this.ltbFullHouse = new LabeledTextBox();
		this.ltbChance = new LabeledTextBox();
		this.ltbYatzy = new LabeledTextBox();
		this.ltbBonus = new LabeledTextBox();
		this.ltbTotal = new LabeledTextBox();
		this.SuspendLayout();
		// 
		// mainMenu1
		// 
		this.mainMenu1.MenuItems.Add(this.miScore);
		this.mainMenu1.MenuItems.Add(this.miMenu);
		// 
		// miScore
		// 
		this.miScore.Text = "Score";
		// 
		// miMenu
		// 
		this.miMenu.MenuItems.Add(this.miNewGame);
		this.miMenu.MenuItems.Add(this.miSound);
		this.miMenu.MenuItems.Add(this.miRegister);
		this.miMenu.MenuItems.Add(this.miAbout);
		this.miMenu.Text = "Menu";
		// 
		// miNewGame
		// 
		this.miNewGame.Text = "New Game";
		this.miNewGame.Click += new System.EventHandler(this.miNewGame_Click);
		// 
		// miSound
		// 
		this.miSound.Text = "Sound";
		this.miSound.Click += new System.EventHandler(this.miSound_Click);
		// 
		// miRegister
		// 
		this.miRegister.Text = "Register";
		this.miRegister.Click += new System.EventHandler(this.miRegister_Click);
		// 
		// miAbout
		// 
		this.miAbout.Text = "About";
		this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
		// 
		// dice1
		// 
		this.dice1.Location = new System.Drawing.Point(8, 6);
		this.dice1.Name = "dice1";
		this.dice1.Size = new System.Drawing.Size(40, 40);
		this.dice1.Click += new System.EventHandler(this.dice_Click);
		// 
		// dice2
		// 
		this.dice2.Location = new System.Drawing.Point(54, 6);
		this.dice2.Name = "dice2";
		this.dice2.Size = new System.Drawing.Size(40, 40);
		this.dice2.Click += new System.EventHandler(this.dice_Click);
		// 
		// dice3
		// 
		this.dice3.Location = new System.Drawing.Point(100, 6);
		this.dice3.Name = "dice3";
		this.dice3.Size = new System.Drawing.Size(40, 40);
		this.dice3.Click += new System.EventHandler(this.dice_Click);
		// 
		// dice4
		// 
		this.dice4.Location = new System.Drawing.Point(146, 6);
		this.dice4.Name = "dice4";
		this.dice4.Size = new System.Drawing.Size(40, 40);
		this.dice4.Click += new System.EventHandler(this.dice_Click);
		// 
		// dice5
		// 
		this.dice5.Location = new System.Drawing.Point(192, 6);
		this.dice5.Name = "dice5";
		this.dice5.Size = new System.Drawing.Size(40, 40);
		this.dice5.Click += new System.EventHandler(this.dice_Click);
		// 
		// btnRoll
		// 
		this.btnRoll.Location = new System.Drawing.Point(8, 52);
		this.btnRoll.Name = "btnRoll";
		this.btnRoll.Size = new System.Drawing.Size(64, 30);
		this.btnRoll.Click += new System.EventHandler(this.btnRoll_Click);
		// 
		// otTurn
		// 
		this.otTurn.Location = new System.Drawing.Point(80, 58);
		this.otTurn.Name = "otTurn";
		this.otTurn.Size = new System.Drawing.Size(152, 24);
		// 
		// ltbOnes
		// 
		this.ltbOnes.Location = new System.Drawing.Point(20, 88);
		this.ltbOnes.Name = "ltbOnes";
		this.ltbOnes.Size = new System.Drawing.Size(200, 21);
		// 
		// ltbTwos
		// 
		this.ltbTwos.Location = new System.Drawing.Point(20, 109);
		this.ltbTwos.Name = "ltbTwos";
		this.ltbTwos.Size = new System.Drawing.Size(200, 21);
		// 
		// ltbThrees
		// 
		this.ltbThrees.Location = new System.Drawing.Point(20, 130);
		this.ltbThrees.Name = "ltbThrees";
		this.ltbThrees.Size = new System.Drawing.Size(200, 21);
		// 
		// ltbFours
		// 
		this.ltbFours.Location = new System.Drawing.Point(20, 151);
		this.ltbFours.Name = "ltbFours";
		this.ltbFours.Size = new System.Drawing.Size(200, 21);
		// 
		// ltbFives
		// 
		this.ltbFives.Location = new System.Drawing.Point(20, 172);
		this.ltbFives.Name = "ltbFives";
		this.ltbFives.Size = new System.Drawing.Size(200, 21);
		// 
		// ltbSixes
		// 
		this.ltbSixes.Location = new System.Drawing.Point(20, 193);
		this.ltbSixes.Name = "ltbSixes";
		this.ltbSixes.Size = new System.Drawing.Size(200, 21);
		// 
		// ltbOnePair
		// 
		this.ltbOnePair.Location = new System.Drawing.Point(20, 214);
		this.ltbOnePair.Name = "ltbOnePair";
		this.ltbOnePair.Size = new System.Drawing.Size(200, 21);
		// 
		// ltbTwoPairs
		// 
		this.ltbTwoPairs.Location = new System.Drawing.Point(20, 235);
		this.ltbTwoPairs.Name = "ltbTwoPairs";
		this.ltbTwoPairs.Size = new System.Drawing.Size(200, 21);
		// 
		// ltbThreeOfAKind
		// 
		this.ltbThreeOfAKind.Location = new System.Drawing.Point(20, 256);
		this.ltbThreeOfAKind.Name = "ltbThreeOfAKind";
		this.ltbThreeOfAKind.Size = new System.Drawing.Size(200, 21);
		// 
		// ltbFourOfAKind
		// 
		this.ltbFourOfAKind.Location = new System.Drawing.Point(20, 277);
		this.ltbFourOfAKind.Name = "ltbFourOfAKind";
		this.ltbFourOfAKind.Size = new System.Drawing.Size(200, 21);
		// 
		// ltbSmallStraight
		// 
		this.ltbSmallStraight.Location = new System.Drawing.Point(20, 298);
		this.ltbSmallStraight.Name = "ltbSmallStraight";
		this.ltbSmallStraight.Size = new System.Drawing.Size(200, 21);
		// 
		// ltbLargeStraight
		// 
		this.ltbLargeStraight.Location = new System.Drawing.Point(20, 319);
		this.ltbLargeStraight.Name = "ltbLargeStraight";
		this.ltbLargeStraight.Size = new System.Drawing.Size(200, 21);
		// 
		// ltbFullHouse
		// 
		this.ltbFullHouse.Location = new System.Drawing.Point(20, 340);
		this.ltbFullHouse.Name = "ltbFullHouse";
		this.ltbFullHouse.Size = new System.Drawing.Size(200, 21);
		// 
		// ltbChance
		// 
		this.ltbChance.Location = new System.Drawing.Point(20, 361);
		this.ltbChance.Name = "ltbChance";
		this.ltbChance.Size = new System.Drawing.Size(200, 21);
		// 
		// ltbYatzy
		// 
		this.ltbYatzy.Location = new System.Drawing.Point(20, 382);
		this.ltbYatzy.Name = "ltbYatzy";
		this.ltbYatzy.Size = new System.Drawing.Size(200, 21);
		// 
		// ltbBonus
		// 
		this.ltbBonus.Location = new System.Drawing.Point(20, 403);
		this.ltbBonus.Name = "ltbBonus";
		this.ltbBonus.Size = new System.Drawing.Size(200, 21);
		// 
		// ltbTotal
		// 
		this.ltbTotal.Location = new System.Drawing.Point(20, 424);
		this.ltbTotal.Name = "ltbTotal";
		this.ltbTotal.Size = new System.Drawing.Size(200, 21);
		// 
		// MainForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.ClientSize = new System.Drawing.Size(240, 450);
		this.Controls.Add(this.ltbTotal);
		this.Controls.Add(this.ltbBonus);
		this.Controls.Add(this.ltbYatzy);
		this.Controls.Add(this.ltbChance);
		this.Controls.Add(this.ltbFullHouse);
		this.Controls.Add(this.ltbLargeStraight);
		this.Controls.Add(this.ltbSmallStraight);
		this.Controls.Add(this.ltbFourOfAKind);
		this.Controls.Add(this.ltbThreeOfAKind);
		this.Controls.Add(this.ltbTwoPairs);
		this.Controls.Add(this.ltbOnePair);
		this.Controls.Add(this.ltbSixes);
		this.Controls.Add(this.ltbFives);
		this.Controls.Add(this.ltbFours);
		this.Controls.Add(this.ltbThrees);
		this.Controls.Add(this.ltbTwos);
		this.Controls.Add(this.ltbOnes);
		this.Controls.Add(this.otTurn);
		this.Controls.Add(this.btnRoll);
		this.Controls.Add(this.dice5);
		this.Controls.Add(this.dice4);
		this.Controls.Add(this.dice3);
		this.Controls.Add(this.dice2);
		this.Controls.Add(this.dice1);
		this.Menu = this.mainMenu1;
		this.Name = "MainForm";
		this.Text = "NiceDice";
		this.ResumeLayout(false);
	}
	#endregion

	#region Event Handlers
	void btnRoll_Click(object sender, EventArgs e)
	{
		// Keeps the three-roll limit even when a click is raised while the button is disabled.
		if (this.nRolls >= 3)
			return;
		foreach (DicePictureBox die in this.dice)
		{
			// Next(1, 7) excludes 7, so a free die gets 1 to 6, while held dice keep their face.
			if (die.GetDiceState() != DiceState.Hold)
				die.SetFaceValue(this.random.Next(1, 7));
		}
		this.rollSound.Play();
		this.nRolls++;
		this.btnRoll.Enabled = this.nRolls < 3;
		SetTurnText("Roll " + this.nRolls + " of 3");
	}
	void dice_Click(object sender, EventArgs e)
	{
		// Before the first roll of a turn, the dice cannot be held.
		if (this.nRolls == 0)
			return;
		DicePictureBox die = (DicePictureBox)sender;
		die.SetDiceState(die.GetDiceState() == DiceState.Hold ? DiceState.Free : DiceState.Hold);
		die.UpdateImage();
	}
	void miCategory_Click(object sender, EventArgs e)
	{
		MenuItem item = (MenuItem)sender;
		// Scoring needs a roll this turn, and a disabled item marks a category that is already
		// scored.
		if (this.nRolls == 0 || !item.Enabled)
			return;
		int[] faces = new int[this.dice.Length];
		for (int i = 0; i < faces.Length; i++)
			faces[i] = this.dice[i].GetFaceValue();
		// item.Index serves as the Category value and as the index into points and rows.
		this.points[item.Index] = YatzyRules.GetScore((Category)item.Index, faces);
		this.rows[item.Index].SetRightText(this.points[item.Index].ToString());
		item.Enabled = false;
		this.nScored++;
		UpdateTotals();
		NewTurn();
	}
	void miNewGame_Click(object sender, EventArgs e)
	{
		NewGame();
	}
	void miSound_Click(object sender, EventArgs e)
	{
		this.miSound.Checked = !this.miSound.Checked;
		// The choice goes into the shared settings and is written to the file at once.
		AppContext.GetSettings().SoundOn = this.miSound.Checked;
		NiceDice.Settings.SaveSettings();
	}
	void miRegister_Click(object sender, EventArgs e)
	{
		using (ActivationForm form = new ActivationForm())
			form.ShowDialog();
	}
	void miAbout_Click(object sender, EventArgs e)
	{
		using (AboutForm form = new AboutForm())
			form.ShowDialog();
	}
	#endregion
}
