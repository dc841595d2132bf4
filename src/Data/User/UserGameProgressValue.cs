/*
 * Stores a quest map group type and a first-boot flag, which starts as true on every new instance.
 */
using System;
using Alice.Model.QuestOutBattle;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Local;

namespace Alice.Data.User
{
    [Serializable]
    public class UserGameProgressValue : StoredValueBase
    {
        public QuestMapGroupType questMapGroupType;
        public bool isFirstBoot = true;
    }
}
