namespace AG.Protocol
{
    /// <summary>
    /// The gameButtonMstId of a switchable feature button (GameButtonDataModel.GetOpenStateById).
    /// </summary>
    public enum GameButtonType
    {
        ArenaType = 1,
        MeseumType = 2,
        DownloadAllType = 3,
    }
}
