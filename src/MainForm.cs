using System;
using System.Windows.Forms;

public sealed class MainForm : Form
{
	private System.Windows.Forms.MainMenu mainMenu1;
	private System.Windows.Forms.MenuItem miMenu;
	private System.Windows.Forms.MenuItem miSound;
	private System.Windows.Forms.MenuItem miRegister;
	private System.Windows.Forms.MenuItem miAbout;
	private System.ComponentModel.IContainer components = null;

	#region Constructors
	public MainForm()
	{
		InitializeComponent();
		this.miSound.Checked = AppContext.GetSettings().SoundOn;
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
		this.miMenu = new System.Windows.Forms.MenuItem();
		this.miSound = new System.Windows.Forms.MenuItem();
		this.miRegister = new System.Windows.Forms.MenuItem();
		this.miAbout = new System.Windows.Forms.MenuItem();
		this.SuspendLayout();
		// 
		// mainMenu1
		// 
		this.mainMenu1.MenuItems.Add(this.miMenu);
		// 
		// miMenu
		// 
		this.miMenu.MenuItems.Add(this.miSound);
		this.miMenu.MenuItems.Add(this.miRegister);
		this.miMenu.MenuItems.Add(this.miAbout);
		this.miMenu.Text = "Menu";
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
		// MainForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.ClientSize = new System.Drawing.Size(240, 320);
		this.Menu = this.mainMenu1;
		this.Name = "MainForm";
		this.Text = "NiceDice";
		this.ResumeLayout(false);
	}
	#endregion

	#region Event Handlers
	void miSound_Click(object sender, EventArgs e)
	{
		this.miSound.Checked = !this.miSound.Checked;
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
