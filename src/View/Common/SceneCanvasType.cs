namespace Alice.View.Common
{
	/// <summary>
	/// Implicit values 0 to 2, in declaration order.
	/// </summary>
	public enum SceneCanvasType
	{
		/// <summary> 背景に表示するキャンバス </summary>
		Back,

		/// <summary> メインのキャンバス </summary>
		Main,

		/// <summary> ポップアップ用のキャンバス </summary>
		Popup,
	}
}
