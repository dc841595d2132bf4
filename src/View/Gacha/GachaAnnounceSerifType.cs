namespace Alice.View.Gacha
{
    /// <summary>
    /// ガチャ結果のセリフタイプ（GachaSerifMstRecord.serifType）。None はセリフなし
    /// </summary>
    public enum GachaAnnounceSerifType
    {
        None = 0,
    }
}
