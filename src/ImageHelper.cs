using System.Drawing;

public static class ImageHelper
{
	#region Methods
	// The part of the bitmap under the rectangle
	public static Bitmap Crop(Bitmap bmp, Rectangle rect)
	{
		rect.Intersect(new Rectangle(Point.Empty, bmp.Size));
		return bmp.Clone(rect, bmp.PixelFormat);
	}

	// The transparent colour: the top-left pixel
	public static Color GetKeyColor(Bitmap bmp)
	{
		return bmp.GetPixel(0, 0);
	}

	// A bitmap of the size: the old one while it fits, else a new one in its place
	public static Bitmap GetBuffer(Bitmap old, Size size)
	{
		if (old != null && old.Size == size)
			return old;
		if (old != null)
			old.Dispose();
		return new Bitmap(size.Width, size.Height);
	}
	#endregion
}
