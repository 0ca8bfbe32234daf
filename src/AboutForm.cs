using System;
using System.Reflection;
using System.Windows.Forms;

public sealed class AboutForm : Form
{
	private System.Windows.Forms.MainMenu mainMenu1;
	private System.Windows.Forms.Label lblVersion;
	private System.Windows.Forms.Label lblCopyright;
	private System.Windows.Forms.PictureBox pbLogo;
	private System.Windows.Forms.Label lblRegistration;
	private System.ComponentModel.IContainer components = null;

	#region Constructors
	public AboutForm()
	{
		InitializeComponent();
		AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));
		this.lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
		this.lblCopyright.Text = copyright.Copyright;
		// An empty or missing History value marks the copy as unregistered. Any non-empty value
		// clears the label instead.
		if (String.IsNullOrEmpty(AppContext.GetSettings().History))
			this.lblRegistration.Text = "Unregistered version";
		else
			this.lblRegistration.Text = String.Empty;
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
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
		this.mainMenu1 = new System.Windows.Forms.MainMenu();
		this.lblVersion = new System.Windows.Forms.Label();
		this.lblCopyright = new System.Windows.Forms.Label();
		this.pbLogo = new System.Windows.Forms.PictureBox();
		this.lblRegistration = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// lblVersion
		// 
		this.lblVersion.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.lblVersion.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
		this.lblVersion.Location = new System.Drawing.Point(0, 300);
		this.lblVersion.Name = "lblVersion";
		this.lblVersion.Size = new System.Drawing.Size(240, 20);
		this.lblVersion.Text = "label2";
		this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		// 
		// lblCopyright
		// 
		this.lblCopyright.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.lblCopyright.Location = new System.Drawing.Point(0, 280);
		this.lblCopyright.Name = "lblCopyright";
		this.lblCopyright.Size = new System.Drawing.Size(240, 20);
		this.lblCopyright.Text = "label2";
		this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		// 
		// pbLogo
		// 
		this.pbLogo.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
		this.pbLogo.Location = new System.Drawing.Point(0, 0);
		this.pbLogo.Name = "pbLogo";
		this.pbLogo.Size = new System.Drawing.Size(240, 280);
		this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
		// 
		// lblRegistration
		// 
		this.lblRegistration.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.lblRegistration.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
		this.lblRegistration.Location = new System.Drawing.Point(0, 260);
		this.lblRegistration.Name = "lblRegistration";
		this.lblRegistration.Size = new System.Drawing.Size(240, 20);
		this.lblRegistration.Text = "label1";
		this.lblRegistration.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		// 
		// AboutForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.ClientSize = new System.Drawing.Size(240, 320);
		this.Controls.Add(this.lblRegistration);
		this.Controls.Add(this.pbLogo);
		this.Controls.Add(this.lblCopyright);
		this.Controls.Add(this.lblVersion);
		this.Location = new System.Drawing.Point(0, 0);
		this.Menu = this.mainMenu1;
		this.Name = "About";
		this.Text = "About";
		this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
		this.ResumeLayout(false);
	}
	#endregion
}
