/*
 * Fills one row of the full log list from a history record: player name, long time string and
 * readable text, with a different name base sprite when isOwnGuild is 1.
 */
using Alice.Data.GvgBattle;
using Alice.Model.GvgBattle;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgBattle
{
    /// <summary>
    /// ログ一覧の1行
    /// </summary>
    public class GvgBattleLogAllDataArticle : MonoBehaviour
    {
        #region フィールド

        [SerializeField]
        private GameObject textLog;
        [SerializeField]
        private Text logText;
        [SerializeField]
        private Text playerNameText;
        [SerializeField]
        private Image playerNamaBaseImage;
        [SerializeField]
        private Text timerText;
        [SerializeField]
        private Sprite baseImageEnemy;


        #endregion

        #region メソッド



        public void Init(GvgBattleHistoryRecord data)
        {
            //IDが0であれば
            if (data.userId == 0)
            {
                // Destroy is deferred to the end of the frame, so the return keeps the row from
                // being filled; records with userId 0 never appear.
                Destroy(this.gameObject);
                return;
            }
            var playerModel = Aries.Common.AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(data.userId);

            playerNameText.text = playerModel.Name;
            timerText.text = data.actTime.ToLongTimeString();
            logText.text = data.readableText;

            if (data.isOwnGuild == 1)
            {
                // Any other isOwnGuild value keeps the prefab's sprite.
                playerNamaBaseImage.sprite = baseImageEnemy;
            }
        }

        #endregion
    }
}
