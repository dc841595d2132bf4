using RenvaNix.Core.Local;

namespace Alice.ControllerExtension.QuestOutBattle {

    /// <summary>
    /// 出陣クエストの最新ステージIDデータ
    /// </summary>
    [System.Serializable]
    public class LatestQuestStageMstIdValue : StoredValueBase {

        /// <summary>
        /// クエストステージID
        /// </summary>
        public int questStageMstId;
    }
}
