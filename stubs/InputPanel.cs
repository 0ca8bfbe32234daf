// Stand-in for the Compact Framework's soft keyboard (Microsoft.WindowsCE.Forms), a device part:
// a desktop has a real keyboard, so Enabled only records the wish.
namespace Microsoft.WindowsCE.Forms
{
	public sealed class InputPanel
	{
		public bool Enabled;
	}
}
