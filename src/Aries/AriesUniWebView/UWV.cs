namespace Aries.AriesUniWebView
{
	/// <summary>
	/// Layout values for UniWebViewEx: where the view is anchored on the screen, and how it is sized.
	/// </summary>
	public static class UWV
	{
		/// <summary>The point of the screen the view's offset is measured from.</summary>
		public enum Anchor
		{
			Center,
			Top,
			Bottom,
			Left,
			Right,
		}

		/// <summary>How the view's rect is worked out.</summary>
		public enum ScaleMode
		{
			/// <summary>Full screen.</summary>
			None,
			/// <summary>From Size (width, height and offset in screen pixels).</summary>
			BySize,
		}

		/// <summary>
		/// The view's size in screen pixels, and its offset from the anchor point
		/// (x to the right, y downwards).
		/// </summary>
		public class Size
		{
			public Anchor anchor;
			public int width;
			public int height;
			public int offsetX;
			public int offsetY;

			public Size(Anchor anchor, int width, int height, int offsetX = 0, int offsetY = 0)
			{
				this.anchor = anchor;
				this.width = width;
				this.height = height;
				this.offsetX = offsetX;
				this.offsetY = offsetY;
			}
		}
	}
}
