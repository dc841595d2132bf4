namespace Alice.View.Tutorial
{
	/// <summary> 会話 でチュートリアル用 に設定した際にトリガーされるイベント（ローカルセーブ用の識別IDも兼ねる）  </summary>
	public enum TutorialConversationEventType
	{
		/// <summary> 指定なし </summary>
		none,

		/// <summary>
		/// The summary says these values double as local save IDs, so reordering or inserting
		/// members changes which saved entry each one matches.
		/// </summary>
		testEvent,                                      // テスト用

		// クエスト
		beforeQuestTutorialCharacterSpotlightEvent,     // クエスト選択画面のチュートリアルのキャラ一覧にスポットライト
		/// <summary>
		/// Add new events after this one so earlier values keep their saved meaning.
		/// </summary>
		beforeQuestTutorialStartButtonSpotlightEvent,   // クエスト選択画面のチュートリアルの開始ボタンにスポットライト
	}
}
