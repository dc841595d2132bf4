namespace Alice.View.Tips
{
	/// <summary>
	/// ロード画面の表示の種類
	/// </summary>
	public enum LoadingImageType
	{
		/// <summary> 通常のイメージ</summary>
		normal,

		/// <summary> 動画</summary>
		movie,
	}
}
