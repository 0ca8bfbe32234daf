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
	#endregion
}
