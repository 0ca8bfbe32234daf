/*
 * Defines reusable controls and a sound wrapper: a labelled text field, a text control, a die
 * picture box that takes its face images from AppContext, an image button, and a caller of the
 * native PlaySound function. OverlayTextControl and ImageButton share one paint path. They obtain
 * a buffer from ImageHelper.GetBuffer and clear it. If the parent is an IBackgroundSource, they
 * copy the slice of its image under them, which makes them look transparent. They then draw a
 * colour-keyed image centred and copy the buffer to the screen. ImageButton is itself an
 * IBackgroundSource, so controls placed on it crop their backdrop from its normal image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using NiceDice.Logic;

#region LabeledTextBox
public sealed partial class LabeledTextBox : UserControl
{
	#region Constructors & Initializations
	public LabeledTextBox()
	{
		InitializeComponent();
	}

	public string GetLeftText()
	{
		return lblTitle.Text;
	}

	public void SetLeftText(string strTitle)
	{
		lblTitle.Text = strTitle;
	}

	public string GetRightText()
	{
		return lblShow.Text;
	}

	public void SetRightText(string strText)
	{
		lblShow.Text = strText;
	}

	public string GetValue()
	{
		return tbPoint.Text;
	}

	public void SetValue(string strValue)
	{
		tbPoint.Text = strValue;
	}

	public bool IsReadOnly()
	{
		return tbPoint.ReadOnly;
	}

	public void SetReadOnly(bool bValue)
	{
		tbPoint.ReadOnly = bValue;
	}

	#endregion

	#region Events Handlers

	/// <summary>
	/// Cancelling the event keeps focus in the box while its text is blank or whitespace.
	/// </summary>
	private void tbPoint_Validating(object sender, CancelEventArgs e)
	{
		if (tbPoint.Text.Trim() == string.Empty)
			e.Cancel = true;
	}

	#endregion
}
#endregion

#region OverlayTextControl
public sealed class OverlayTextControl : Control
{
	#region Variables
	/// <summary>
	/// sf and br belong to this control and are disposed or replaced here. backBuffer is kept
	/// between paints and handed back to ImageHelper.GetBuffer each time.
	/// </summary>
	StringFormat sf;
	Brush br;
	Bitmap backBuffer;
	Bitmap overlayImage;
	/// <summary>
	/// When true, the parent's background is not copied and the overlay image is drawn without a
	/// colour key, over plain BackColor.
	/// </summary>
	bool bDisableTransparency = false;
	#endregion

	#region Constructors & Initializations
	public OverlayTextControl()
	{
		sf = new StringFormat();
		sf.Alignment = StringAlignment.Near;
		sf.LineAlignment = StringAlignment.Near;
		br = new SolidBrush(ForeColor);
	}
	#endregion

	#region Get/Set Properties

	public bool GetDisableTransparency()
	{
		return bDisableTransparency;
	}

	public void SetDisableTransparency(bool bValue)
	{
		bDisableTransparency = bValue;
	}

	public Bitmap GetOverlayImage()
	{
		return overlayImage;
	}

	/// <summary>
	/// Dispose disposes whatever bitmap is set here, so the control takes ownership of it.
	/// </summary>
	public void SetOverlayImage(Bitmap bmp)
	{
		overlayImage = bmp;
	}

	public StringFormat GetTextFormat()
	{
		return sf;
	}

	public void SetTextFormat(StringFormat format)
	{
		sf = format;
	}
	#endregion

	#region Overrides

	/// <summary>
	/// OnPaint draws the text with br, so the brush is replaced to follow the new colour, and the
	/// old one is disposed.
	/// </summary>
	public override Color ForeColor
	{
		get { return base.ForeColor;} 
		set
		{
			base.ForeColor = value;
			br.Dispose();
			br = new SolidBrush(base.ForeColor);
		}
	}

	protected override void Dispose(bool disposing)
	{
		// remove reference to overlay image
		if (GetOverlayImage() != null)
		{
			GetOverlayImage().Dispose();
			SetOverlayImage(null);
		}

		if (backBuffer != null)
		{
			backBuffer.Dispose();
			backBuffer = null;
		}

		br.Dispose();
		base.Dispose(disposing);
	}

	/// <summary>
	/// Left empty so no separate erase happens before OnPaint, which covers the whole area from the
	/// buffer.
	/// </summary>
	protected override void OnPaintBackground(PaintEventArgs e)
	{
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		// nothing to draw in an empty area
		if (this.ClientSize.Width == 0 || this.ClientSize.Height == 0)
			return;

		// GetBuffer receives the previous buffer and the current size; its result is kept for the
		// next paint.
		backBuffer = ImageHelper.GetBuffer(backBuffer, this.ClientSize);

		Graphics memoryGraphics = Graphics.FromImage(this.backBuffer);
		memoryGraphics.Clear(this.BackColor);

		// Bounds is in parent coordinates, so cropping the parent's background by it yields
		// exactly the part this control covers.
		if (this.Parent is IBackgroundSource && !GetDisableTransparency())
		{
			IBackgroundSource panel = (IBackgroundSource)this.Parent;
			memoryGraphics.DrawImage(ImageHelper.Crop(panel.Background, this.Bounds),
				0, 0);
		}

		if (null != overlayImage)
		{
			// Centres the overlay. For example, a 100x40 control and a 60x20 image give destX = 20
			// and destY = 10. A larger image gives negative offsets.
			int destX = (this.Width - overlayImage.Width) / 2;
			int destY = (this.Height - overlayImage.Height) / 2;

			Rectangle destRectangle = new Rectangle( destX, destY, overlayImage.Width, overlayImage.Height);
			System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
			// The same key colour is used as both the low and high bound, so only pixels of
			// exactly that colour are left undrawn.
			if (!GetDisableTransparency())
				imageAttributes.SetColorKey(ImageHelper.GetKeyColor(overlayImage), ImageHelper.GetKeyColor(overlayImage));

			memoryGraphics.DrawImage(
				overlayImage,
				destRectangle,
				0,
				0,
				overlayImage.Width,
				overlayImage.Height,
				GraphicsUnit.Pixel,
				imageAttributes);
			imageAttributes.Dispose();
		}

		memoryGraphics.Dispose();
		// The text is drawn onto the screen after the buffer, not into it, inside a rectangle 2
		// pixels narrower than the control.
		e.Graphics.DrawImage(backBuffer, 0, 0);
		e.Graphics.DrawString(this.Text, this.Font, br, new RectangleF(0f, 0f, this.Width - 2f, this.Height), sf);

		// Invoke Base Class onPaint Event
		base.OnPaint(e);
	}
	#endregion
}
#endregion

#region DicePictureBox
public sealed class DicePictureBox : PictureBox, System.ComponentModel.ISupportInitialize
{
	#region Variables
	/// <summary>
	/// diceState chooses between the held and the normal image sets; DiceValue is the face shown, 0
	/// until set.
	/// </summary>
	DiceState diceState;
	int DiceValue = 0;
	#endregion

	#region Constructors & Initializations
	public DicePictureBox()
	{
	}
	#endregion

	#region Get/Set Properties

	public DiceState GetDiceState()
	{
		return diceState;
	}

	/// <summary>
	/// Does not redraw; the image changes only on the next UpdateImage or SetFaceValue call.
	/// </summary>
	public void SetDiceState(DiceState state)
	{
		diceState = state;
	}

	public int GetFaceValue()
	{
		return DiceValue;
	}

	public void SetFaceValue(int value)
	{
		DiceValue = value;
		UpdateImage();
	}
	#endregion

	#region Delegated Methods

	/// <summary>
	/// Values outside 1 to 6, including the initial 0, leave the current Image unchanged. For
	/// example, value 3 in state Hold shows AppContext.GetHeldDiceImage3().
	/// </summary>
	public void UpdateImage()
	{
		if (DiceValue > 0)
		{
			switch (DiceValue)
			{
				case 1:
					this.Image = GetDiceState() == DiceState.Hold ? AppContext.GetHeldDiceImage1() : AppContext.GetDiceImage1();
					break;
				case 2:
					this.Image = GetDiceState() == DiceState.Hold ? AppContext.GetHeldDiceImage2() : AppContext.GetDiceImage2();
					break;
				case 3:
					this.Image = GetDiceState() == DiceState.Hold ? AppContext.GetHeldDiceImage3() : AppContext.GetDiceImage3();
					break;
				case 4:
					this.Image = GetDiceState() == DiceState.Hold ? AppContext.GetHeldDiceImage4() : AppContext.GetDiceImage4();
					break;
				case 5:
					this.Image = GetDiceState() == DiceState.Hold ? AppContext.GetHeldDiceImage5() : AppContext.GetDiceImage5();
					break;
				case 6:
					this.Image = GetDiceState() == DiceState.Hold ? AppContext.GetHeldDiceImage6() : AppContext.GetDiceImage6();
					break;
			}
		}
	}

	#endregion

	#region ISupportInitialize: to create Designer entries

	/// <summary>
	/// Kept empty so that designer-generated code can call BeginInit and EndInit around setup.
	/// </summary>
	public void BeginInit()
	{
	}

	public void EndInit()
	{
	}
	#endregion
}
#endregion

#region SoundPlayer
public sealed class SoundPlayer
{
    #region Variables
    /// <summary>
    /// Native PlaySound flags: SND_ASYNC returns at once, SND_MEMORY treats the argument as an
    /// in-memory sound image, SND_LOOP repeats, and SND_FILENAME treats it as a file path.
    /// </summary>
    const int SND_ASYNC = 0x0001;
    const int SND_MEMORY = 0x0004;
    const int SND_LOOP = 0x0008;
    const int SND_FILENAME = 0x00020000;

    /// <summary>
    /// The file constructor sets only sndName and the stream constructor sets only bytes; Play
    /// checks sndName first to pick the source.
    /// </summary>
    byte[] bytes = null;
    string sndName = null;
    bool bLoop = false;
    GCHandle hBytes;	// keeps bytes in place while a sound plays from them
    #endregion

    #region Constructors & Destructors
    public SoundPlayer(string strFileName)
    {
        sndName = strFileName;
    }

    /// <summary>
    /// Reads the whole stream from its current position into one array and pins it. Asynchronous
    /// native playback can then keep reading that memory while the garbage collector runs.
    /// </summary>
    public SoundPlayer(System.IO.Stream stream)
    {
        bytes = new byte[stream.Length];
        stream.Read(bytes, 0, (int)stream.Length);
        hBytes = GCHandle.Alloc(bytes, GCHandleType.Pinned);
    }

    /// <summary>
    /// Only the stream constructor allocates the handle, so file-based players skip this. A null
    /// sound with no flags halts any sound still playing.
    /// </summary>
    ~SoundPlayer()
    {
        // stop the sound before its buffer may move
        if (hBytes.IsAllocated)
        {
            PlaySound((string)null, IntPtr.Zero, 0);
            hBytes.Free();
        }
    }
    #endregion

    #region Methods

    public bool IsLooping()
    {
        return bLoop;
    }

    public void SetLooping( bool bValue )
    {
        bLoop = bValue;
    }

    /// <summary>
    /// The two overloads bind the same native entry point, so either a path string or a byte buffer
    /// can be marshalled as the first argument.
    /// </summary>
    [DllImport("CoreDll.DLL", EntryPoint = "PlaySound", SetLastError = true)]
    private extern static int PlaySound(string szSound, IntPtr hMod, int flags);

    [DllImport("CoreDll.DLL", EntryPoint = "PlaySound", SetLastError = true)]
    private extern static int PlaySound(byte[] szSound, IntPtr hMod, int flags);

    /// <summary>
    /// Nothing plays when settings are absent or SoundOn is false. With looping on, the sound
    /// repeats until another PlaySound call halts it.
    /// </summary>
    public void Play()
    {
        bool bSound = (AppContext.GetSettings() != null &&
	        AppContext.GetSettings().SoundOn);

        if (!bSound)
	        return;

        if (sndName != null)
            PlaySound(sndName, IntPtr.Zero, SND_FILENAME | SND_ASYNC | (IsLooping() ? SND_LOOP : 0));
        else
            PlaySound(bytes, IntPtr.Zero, SND_ASYNC | (IsLooping() ? SND_LOOP : 0) | SND_MEMORY);
    }
    #endregion
}
#endregion

#region ImageButton

public sealed class ImageButton : System.Windows.Forms.Control, IBackgroundSource
{
    #region Variables
    bool	bPressed;
    StringFormat	sf;
    Brush	br;
    Bitmap	backBuffer;
    Bitmap	img_Default;	// Normal image
    Bitmap	img_Pressed;	// Pressed image
    Bitmap	img_Disabled;	// Disabled image
    #endregion

    #region Constructors & Initializations
    public ImageButton()
    {
        sf = new StringFormat();
        sf.LineAlignment = StringAlignment.Center;
        sf.Alignment = StringAlignment.Center;
        br = new SolidBrush(ForeColor);
    }
    #endregion

    #region Get/Set Properties
    /// <summary>
    /// Serves both as the normal image and as IBackgroundSource.Background, so children of the
    /// button crop their backdrop from it.
    /// </summary>
    public Bitmap Background
    {
        get { return img_Default; }
        set { img_Default = value; }
    }

    public Bitmap GetPressedImage()
    {
        return img_Pressed;
    }

    public void SetPressedImage(Bitmap bmp)
    {
        img_Pressed = bmp;
    }

    public Bitmap GetDisabledImage()
    {
        return img_Disabled;
    }

    public void SetDisabledImage(Bitmap bmp)
    {
        img_Disabled = bmp;
    }

    public StringFormat GetTextFormat()
    {
        return sf;
    }
    #endregion

    #region Overrides 

    public override Color ForeColor
    {
        get { return base.ForeColor;}
        set
        {
            base.ForeColor = value;
            br.Dispose();
            br = new SolidBrush(base.ForeColor);
        }
    }

    /// <summary>
    /// All three images are disposed here, so the button owns any bitmap passed to it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // remove reference to image
        if (Background != null)
        {
            Background.Dispose();
            Background = null;
        }

        // remove reference to pressed image
        if (GetPressedImage() != null)
        {
            GetPressedImage().Dispose();
            SetPressedImage(null);
        }

        // remove reference to disabled image
        if (GetDisabledImage() != null)
        {
            GetDisabledImage().Dispose();
            SetDisabledImage(null);
        }

        if (backBuffer != null)
        {
            backBuffer.Dispose();
            backBuffer = null;
        }

        br.Dispose();
        base.Dispose(disposing);
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        // Disabled overrides pressed, and pressed overrides normal. Without a pressed image, the
        // normal one is used. When disabled with no disabled image, no image is drawn.
        Bitmap ProcessedImage = (bPressed && GetPressedImage() != null) ? GetPressedImage() : Background;

        if (!this.Enabled)
            ProcessedImage = GetDisabledImage();

        // nothing to draw in an empty area
        if (this.ClientSize.Width == 0 || this.ClientSize.Height == 0)
            return;

        backBuffer = ImageHelper.GetBuffer(backBuffer, this.ClientSize);

        Graphics memoryGraphics = Graphics.FromImage(this.backBuffer);
        memoryGraphics.Clear(this.BackColor);

        if (this.Parent is IBackgroundSource)
        {
            IBackgroundSource panel = (IBackgroundSource)this.Parent;
            memoryGraphics.DrawImage(ImageHelper.Crop(panel.Background, this.Bounds),
                0, 0);
        }

        // Draws a fixed 60x27 pixel area from the image's top-left corner, centred. For example,
        // an 80x35 button gives destX = 10 and destY = 4.
        int imageWidth = 60;
        if (ProcessedImage != null)
        {
            int destX = (this.Width - imageWidth) / 2;
            int destY = (this.Height - 27) / 2;

            Rectangle destRectangle = new Rectangle( destX, destY, imageWidth, 27);
            System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
            imageAttributes.SetColorKey(ImageHelper.GetKeyColor(ProcessedImage), ImageHelper.GetKeyColor(ProcessedImage));

            memoryGraphics.DrawImage(
                ProcessedImage,
                destRectangle,
                0,
                0,
                imageWidth,
                27,
                GraphicsUnit.Pixel,
                imageAttributes);
            imageAttributes.Dispose();
        }

        memoryGraphics.Dispose();
        e.Graphics.DrawImage(backBuffer, 0, 0);
        base.OnPaint(e);
    }

    /// <summary>
    /// A key press shows the pressed image only while the button has focus; key and mouse releases
    /// always clear it.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
        bPressed = this.Focused;
        Invalidate();
        base.OnKeyDown(e);
    }

    protected override void OnKeyUp(KeyEventArgs e)
    {
        bPressed = false;
        Invalidate();
        base.OnKeyUp(e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        bPressed = true;
        Invalidate();
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        bPressed = false;
        Invalidate();
    }
	#endregion
}
#endregion
