using System.Drawing;

// A control whose image shows through its transparent children
public interface IBackgroundSource
{
	Bitmap Background { get; }
}
