/*
 * Drives the forms through reflection and real dialogs, and checks that settings are saved and
 * sound is written out. The tests run one at a time because they share the open-forms list, the
 * settings file and the process's standard error.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FormsTests
{
	#region Helpers
	// Runs act on the next form that opens while open() waits for it, then closes that form
	internal static void OnDialog(Action open, Action<Form> act)
	{
		// The new form will appear at this index in the open-forms list.
		int count = Application.OpenForms.Count;
		// A Windows Forms timer ticks on the UI thread, so it keeps firing inside the modal loop
		// that open() blocks in.
		Timer timer = new Timer();
		timer.Interval = 50;
		timer.Tick += delegate
		{
			if (Application.OpenForms.Count > count && Application.OpenForms[count].Visible)
			{
				timer.Stop();
				Form form = Application.OpenForms[count];
				act(form);
				// Closing the form ends its loop, which lets open() return.
				form.Close();
			}
		};
		timer.Start();
		open();
		timer.Dispose();
	}

	internal static T Get<T>(object owner, string strField)
	{
		// Reads a private instance field by name, such as a form's designer controls.
		return (T)owner.GetType().GetField(strField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	[DllImport("libc")]
	static extern int dup(int fd);
	[DllImport("libc")]
	static extern int dup2(int fd, int fd2);

	// What native code writes on stderr while act runs
	internal static string CaptureStderr(Action act)
	{
		string strPath = Path.GetTempFileName();
		using (FileStream fs = new FileStream(strPath, FileMode.Create))
		{
			// Keeps a copy of descriptor 2 so stderr can be restored after act, even when act
			// throws.
			int saved = dup(2);
			// Points descriptor 2 at the temp file, so native writes to stderr land there.
			dup2(fs.SafeFileHandle.DangerousGetHandle().ToInt32(), 2);
			try { act(); }
			finally { dup2(saved, 2); }
		}
		return File.ReadAllText(strPath);
	}
	#endregion

	[Fact]
	public void StartOpensMainWindow()
	{
		Form opened = null;
		// Running the program's entry point opens its main form, which is closed once seen so that
		// Invoke returns.
		OnDialog(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null), form => opened = form);
		Assert.IsType<MainForm>(opened);
	}

	[Fact]
	public void SoundItemIsSavedAndReadAgain()
	{
		MainForm main = new MainForm();
		MenuItem miSound = Get<MenuItem>(main, "miSound");
		bool bWasOn = AppContext.GetSettings().SoundOn;
		miSound.PerformClick();
		Assert.Equal(!bWasOn, miSound.Checked);
		// LoadSettings reads the file, so this proves the click saved the setting.
		Assert.Equal(!bWasOn, NiceDice.Settings.LoadSettings().SoundOn);
		miSound.PerformClick();
		Assert.Equal(bWasOn, NiceDice.Settings.LoadSettings().SoundOn);
	}

	[Fact]
	public void RegisterShowsDeviceIdAndRefusesWrongCode()
	{
		MainForm main = new MainForm();
		string strCaption = null;
		OnDialog(() => Get<MenuItem>(main, "miRegister").PerformClick(), form =>
		{
			Assert.Equal(KeyProvider.GetDeviceId(), Get<Label>(form, "lblDeviceId").Text);
			TextBox tbRegCode = Get<TextBox>(form, "tbRegCode");
			Button btnValidate = Get<Button>(form, "btnValidate");
			// A short code does nothing
			tbRegCode.Text = "AB-CD";
			btnValidate.PerformClick();
			tbRegCode.Text = "AB-CD-EF";
			// The full-length code is refused with a message box, whose caption is caught by a
			// nested OnDialog.
			OnDialog(() => btnValidate.PerformClick(), box => strCaption = box.Text);
		});
		Assert.Equal("Registration failed!", strCaption);
		Assert.Equal(String.Empty, NiceDice.Settings.LoadSettings().History);
	}

	[Fact]
	public void AboutShowsVersionCopyrightAndUnregistered()
	{
		MainForm main = new MainForm();
		string strText = null;
		OnDialog(() => Get<MenuItem>(main, "miAbout").PerformClick(), form =>
			strText = Get<Label>(form, "lblVersion").Text + "|" + Get<Label>(form, "lblCopyright").Text + "|" + Get<Label>(form, "lblRegistration").Text);
		Assert.Equal("Version 1.0.0.0|Copyright © 2026 NiceDice|Unregistered version", strText);
	}

	[Fact]
	public void SoundPlaysOnlyWhenOn()
	{
		bool bWasOn = AppContext.GetSettings().SoundOn;
		SoundPlayer player = new SoundPlayer(new MemoryStream((byte[])ResourceAccessor.GetResourceManager().GetObject("RollSound")));
		AppContext.GetSettings().SoundOn = true;
		// With sound on, playing writes a line to stderr; with sound off, nothing is written.
		Assert.Contains("PlaySound: played 844 bytes", CaptureStderr(player.Play));
		AppContext.GetSettings().SoundOn = false;
		Assert.Equal(String.Empty, CaptureStderr(player.Play));
		AppContext.GetSettings().SoundOn = bWasOn;
	}
}
