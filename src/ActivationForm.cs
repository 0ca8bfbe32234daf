/*
 * Shows the device ID and lets the user enter an eight-character registration code. A matching
 * code is stored in the shared settings' History value and saved. OnLoad and each successful
 * Register click both run RegCheck. Once History holds a code, RegCheck switches the form to a
 * read-only display; otherwise it turns on the on-screen input panel. The expected code is derived
 * from the device ID and compared with the upper-cased entry.
 */
using System;
using System.Windows.Forms;

using System.Security.Cryptography;

public sealed class ActivationForm : Form
{
	private System.Windows.Forms.MainMenu mainMenu1;
	private System.Windows.Forms.Label lblHeader;
	private System.Windows.Forms.Label lblDeviceId;
	private System.Windows.Forms.Panel Panel1;
	private System.Windows.Forms.Button btnValidate;
	private System.Windows.Forms.TextBox tbRegCode;
	private System.Windows.Forms.Label lblTitle;
	private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
	private System.Windows.Forms.Label lblNoConnection;
	private System.ComponentModel.IContainer components = null;

	#region Constructors
	public ActivationForm()
	{
		InitializeComponent();
		this.lblDeviceId.Text = KeyProvider.GetDeviceId();
	}
	#endregion

	#region Events Handlers
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		RegCheck();
	}
	/// <summary>
	/// Reads History afresh on each call. After a successful registration, the same method
	/// therefore locks the text box and hides the button and hint without extra code.
	/// </summary>
	void RegCheck()
	{
		if (!String.IsNullOrEmpty(AppContext.GetSettings().History))
		{
			this.tbRegCode.Text = AppContext.GetSettings().History;
			this.tbRegCode.ReadOnly = true;
			this.btnValidate.Visible = false;
			this.lblNoConnection.Visible = false;
			this.lblTitle.Text = "Registration Already in History";
		}
		else
		{
			this.lblTitle.Text = "Enter registration code and andd to History";
			this.inputPanel1.Enabled = true;
		}
	}
	#endregion

	#region Windows Form Designer generated code
	private void InitializeComponent()
	{
		this.mainMenu1 = new System.Windows.Forms.MainMenu();
		this.lblHeader = new System.Windows.Forms.Label();
		this.lblDeviceId = new System.Windows.Forms.Label();
		this.Panel1 = new System.Windows.Forms.Panel();
		this.btnValidate = new System.Windows.Forms.Button();
		this.tbRegCode = new System.Windows.Forms.TextBox();
		this.lblTitle = new System.Windows.Forms.Label();
		this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
		this.lblNoConnection = new System.Windows.Forms.Label();
		this.Panel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// lblHeader
		// 
		this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
		this.lblHeader.Location = new System.Drawing.Point(0, 0);
		this.lblHeader.Name = "label1";
		this.lblHeader.Size = new System.Drawing.Size(240, 20);
		this.lblHeader.Text = "Device ID";
		this.lblHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		// 
		// lblDeviceId
		// 
		this.lblDeviceId.Dock = System.Windows.Forms.DockStyle.Top;
		this.lblDeviceId.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
		this.lblDeviceId.Location = new System.Drawing.Point(0, 20);
		this.lblDeviceId.Name = "lblDeviceId";
		this.lblDeviceId.Size = new System.Drawing.Size(240, 20);
		this.lblDeviceId.Text = "label2";
		this.lblDeviceId.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		// 
		// Panel1
		// 
		this.Panel1.Controls.Add(this.lblNoConnection);
		this.Panel1.Controls.Add(this.btnValidate);
		this.Panel1.Controls.Add(this.tbRegCode);
		this.Panel1.Controls.Add(this.lblTitle);
		this.Panel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.Panel1.Location = new System.Drawing.Point(0, 40);
		this.Panel1.Name = "pnlLine";
		this.Panel1.Size = new System.Drawing.Size(240, 228);
		// 
		// btnValidate
		// 
		this.btnValidate.Location = new System.Drawing.Point(81, 69);
		this.btnValidate.Name = "btnValidate";
		this.btnValidate.Size = new System.Drawing.Size(72, 20);
		this.btnValidate.TabIndex = 2;
		this.btnValidate.Text = "Register";
		this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
		// 
		// tbRegCode
		// 
		this.tbRegCode.Location = new System.Drawing.Point(68, 43);
		this.tbRegCode.MaxLength = 8;
		this.tbRegCode.Name = "tbRegCode";
		this.tbRegCode.Size = new System.Drawing.Size(100, 21);
		this.tbRegCode.TabIndex = 1;
		// 
		// lblTitle
		// 
		this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
		this.lblTitle.Location = new System.Drawing.Point(0, 0);
		this.lblTitle.Name = "lblTitle";
		this.lblTitle.Size = new System.Drawing.Size(240, 32);
		this.lblTitle.Text = "Registration";
		this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		// 
		// lblNoConnection
		// 
		this.lblNoConnection.Location = new System.Drawing.Point(0, 98);
		this.lblNoConnection.Name = "lblNoConnection";
		this.lblNoConnection.Size = new System.Drawing.Size(240, 31);
		this.lblNoConnection.Text = "Send your device ID to get a registration code.";
		this.lblNoConnection.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		// 
		// ActivationForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.ClientSize = new System.Drawing.Size(240, 268);
		this.Controls.Add(this.Panel1);
		this.Controls.Add(this.lblDeviceId);
		this.Controls.Add(this.lblHeader);
		this.Menu = this.mainMenu1;
		this.Name = "Register";
		this.Text = "Register";
		this.Closing += new System.ComponentModel.CancelEventHandler(this.ActivationForm_Closing);
		this.Panel1.ResumeLayout(false);
		this.ResumeLayout(false);
	}
	#endregion

	#region Event Handlers
	/// <summary>
	/// Centres the three panel children against the form width. For example, a 240-wide form and a
	/// 100-wide text box give Left = 120 - 50 = 70.
	/// </summary>
	protected override void OnResize(EventArgs e)
	{
		base.OnResize(e);
		this.tbRegCode.Left = (this.Width / 2) - (this.tbRegCode.Width / 2);
		this.btnValidate.Left = (this.Width / 2) - (this.btnValidate.Width / 2);
		this.lblNoConnection.Left = (this.Width / 2) - (this.lblNoConnection.Width / 2);
	}
	void btnValidate_Click(object sender, EventArgs e)
	{
		// Entries of any other length after trimming are ignored without a message.
		if (this.tbRegCode.Text.Trim().Length == 8)
		{
			string strGUID = KeyProvider.GetDeviceId();
			// The device ID is encoded with the system default code page and hashed with MD5. The
			// 16-byte digest is hashed again, and BuildCode formats that second digest using the
			// two separator arguments.
			MD5 md5 = MD5.Create();
			byte[] arrBytes = System.Text.Encoding.Default.GetBytes(strGUID);
			arrBytes = md5.ComputeHash(arrBytes);
			arrBytes = md5.ComputeHash(arrBytes);
			String strEncrypted = KeyProvider.BuildCode(arrBytes, "-", "-");

			// Upper-casing the entry makes the match case-insensitive on the user's side.
			if (strEncrypted != tbRegCode.Text.ToUpper())
			{
				MessageBox.Show("Bad registration code.", "Registration failed!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}
			// History is set before RegCheck runs, so that RegCheck sees the new code and locks
			// the form.
			AppContext.GetSettings().History = tbRegCode.Text.ToUpper();
			NiceDice.Settings.SaveSettings();
			MessageBox.Show("Registration successful.", "Registration successful!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
			RegCheck();
		}
	}
	/// <summary>
	/// Switches the input panel off on close, since RegCheck may have enabled it.
	/// </summary>
	void ActivationForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
	{
		this.inputPanel1.Enabled = false;
	}
	#endregion
}
