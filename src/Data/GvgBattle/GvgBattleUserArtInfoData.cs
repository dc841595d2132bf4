
/*
 * Carries one flag telling whether the user's art has already been used.
 */
namespace Alice.Data.GvgBattle
{
    [System.Serializable]
    [MsgpackTypemap]
    [DumpAttribute]
    public class GvgBattleUserArtInfoData
    {
        public bool isArtAlreadyUse;
    }
}
