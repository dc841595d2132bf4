namespace Alice.Config.Tutorial
{
    /// <summary>
    /// Steps are numbered in play order from 1 to 7. Complete is 100 so that new steps can be added
    /// before it.
    /// </summary>
    public enum TutorialMstId
    {
        // 1:利用規約
        LegalAgreement = 1,
        // 2:ガチャ
        Gacha = 2,
        // 3:ユーザーネーム
        UserName = 3,
        // 4:キャラクター選択
        CharacterSelection = 4,
        // 5:クリーン
        Clean = 5,
        // 6:クエスト
        Quest = 6,
        // 7:クエスト結果受取
        QuestResult = 7,
        // 終了
        Complete = 100,
    }
}
