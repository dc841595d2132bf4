/*
 * Holds the character, item master record and item count handed to the limit-break warning popup;
 * it has no behavior of its own.
 */
using Alice.Model.Character;
using Alice.Model.Item;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;
using Alice.Model.Mst;

namespace Alice.View.Job
{
    /// <summary>
    /// 限界突破時の注意喚起画面用データ
    /// </summary>
    public class JobLimitBreakErrorPopupData
    {
        public CharacterModel characterModel;
        public ItemMstModel itemMstModel;
        public int itemCount;
    }
}
