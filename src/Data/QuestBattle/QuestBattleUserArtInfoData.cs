/*
 * Carries one flag telling whether the art has already been used.
 */
using System;
using RenvaNix.Core.Extension;

namespace Alice.Data.QuestBattle
{
    [System.Serializable]
    [MsgpackTypemap]
    [Dump]
    public class QuestBattleUserArtInfoData
    {
        public bool isArtAlreadyUse;
    }
}
