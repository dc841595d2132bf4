namespace Alice.View.Common
{
    /// <summary>
    /// 会話するナビゲーター (the navigator type values of the talk story master)
    /// </summary>
    public enum TalkCharacterType
    {
        Gishin = 1, // ギシン王子
        Anki = 2,   // アンキB
    }
}
