namespace Alice.Data.Gacha
{
    /// <summary>
    /// ガチャ結果データのインターフェイス
    /// </summary>
    public interface IGachaRecord
    {
        /// <summary>
        /// 識別IDの取得
        /// </summary>
        /// <returns>識別ID</returns>
        int GetId();
    }
}
