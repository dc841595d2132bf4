namespace Alice.View.Common
{
	/// <summary>
	/// None is last, so the default value 0 is Expand.
	/// </summary>
	public enum PopupAnimationType
	{
		Expand, 	// 拡縮アニメーション
		Fade,		// フェードアニメーション
		Slide,		// スライドアニメーション
		None,		// どれでもない
	}
}
