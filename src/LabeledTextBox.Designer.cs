partial class LabeledTextBox
{
    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.Label lblShow;
    private System.Windows.Forms.TextBox tbPoint;
    private System.Windows.Forms.Panel pnlLine;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.lblTitle = new System.Windows.Forms.Label();
        this.lblShow = new System.Windows.Forms.Label();
        this.tbPoint = new System.Windows.Forms.TextBox();
        this.pnlLine = new System.Windows.Forms.Panel();
        this.SuspendLayout();
        // 
        // lblTitle
        // 
        this.lblTitle.Dock = System.Windows.Forms.DockStyle.Left;
        this.lblTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
        this.lblTitle.ForeColor = System.Drawing.SystemColors.Control;
        this.lblTitle.Location = new System.Drawing.Point(0, 0);
        this.lblTitle.Name = "lblTitle";
        this.lblTitle.Size = new System.Drawing.Size(29, 21);
        this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // lblShow
        // 
        this.lblShow.Dock = System.Windows.Forms.DockStyle.Right;
        this.lblShow.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
        this.lblShow.ForeColor = System.Drawing.SystemColors.Control;
        this.lblShow.Location = new System.Drawing.Point(151, 0);
        this.lblShow.Name = "lblShow";
        this.lblShow.Size = new System.Drawing.Size(47, 21);
        this.lblShow.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // tbPoint
        // 
        this.tbPoint.BackColor = System.Drawing.Color.Sienna;
        this.tbPoint.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbPoint.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tbPoint.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
        this.tbPoint.ForeColor = System.Drawing.SystemColors.Control;
        this.tbPoint.Location = new System.Drawing.Point(29, 0);
        this.tbPoint.MaxLength = 15;
        this.tbPoint.Name = "tbPoint";
        this.tbPoint.ReadOnly = true;
        this.tbPoint.Size = new System.Drawing.Size(122, 23);
        this.tbPoint.TabIndex = 2;
        this.tbPoint.Validating += new System.ComponentModel.CancelEventHandler(this.tbPoint_Validating);
        // 
        // pnlLine
        // 
        this.pnlLine.BackColor = System.Drawing.Color.Sienna;
        this.pnlLine.Dock = System.Windows.Forms.DockStyle.Right;
        this.pnlLine.Location = new System.Drawing.Point(198, 0);
        this.pnlLine.Name = "pnlLine";
        this.pnlLine.Size = new System.Drawing.Size(2, 21);
        // 
        // LabeledTextBox
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.BackColor = System.Drawing.Color.Sienna;
        this.Controls.Add(this.tbPoint);
        this.Controls.Add(this.lblShow);
        this.Controls.Add(this.pnlLine);
        this.Controls.Add(this.lblTitle);
        this.Name = "UC_YatzyResult";
        this.Size = new System.Drawing.Size(200, 21);
        this.ResumeLayout(false);

    }
}
