namespace Alice.View.Option
{
	/// <summary>
	/// Implicit values from 0 in declaration order.
	/// </summary>
	public enum OptionType
	{
		Notification,		// 通知設定

		Overuse,			// 過剰使用

		PoemSkip,			// 詩スキップ

		QuestCameraZoom,	// クエストカメラズーム

		GvgCameraZoom,		// Gvgカメラズーム
	}
}
