/*
 * Fills one row of the guild box gacha draw-count reward list. CreateReward writes reward records,
 * in order, into a fixed set of preassigned slot objects and builds each slot's display. SetUI
 * sets the row's draw-count label and toggles the completed marker.
 */
using Alice.Data.GuildBoxGacha;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GuildBoxGacha 
{
    /// <summary>
    /// ギルドボックスガチャのガチャ回数報酬アイテムパーツビュー
    /// </summary>
    public class GachaCountRewardListPartsView : MonoBehaviour
    {
        /// <summary>
        /// ガチャ回数値を表示するテキスト
        /// </summary>
        [SerializeField]
        Text gachaCountValueText;

        /// <summary>
        /// 報酬の親オブジェクト（親をもとに反転設定してる）
        /// </summary>
        [SerializeField]
        Transform listContainer = null;

        /// <summary>
        /// ガチャ報酬オブジェクトプレハブ
        /// </summary>
        [SerializeField]
        GameObject gachaCountRewardObject;

        /// <summary>
        /// 完了済みの時に表示するイメージ
        /// </summary>
        [SerializeField]
        GameObject completeImage;

        /// <summary>
        /// オブジェクトパーツ
        /// </summary>
        [SerializeField]
        ObjectPartView objectPartView;

        /// <summary>
        /// ドロップ報酬のアイテム
        /// </summary>
        [Header("ドロップ報酬画像リスト")]
        [SerializeField]
        GameObject[] dropRewardItem;

        /// <summary>
        /// ドロップ報酬のアイテム
        /// </summary>
        [SerializeField]
        GameObject dropRewardItemContent;

        /// <summary>
        /// ドロップ報酬の生成処理
        /// </summary>
        public void CreateReward(RewardDataRecord[] rewardDataRecordList)
        {
            int count = 0;

            foreach (var record in rewardDataRecordList)
            {
                // Slots are fixed in the Inspector, so records beyond dropRewardItem.Length are
                // dropped: with 3 slots and 5 records, only the first 3 show. Slots past the
                // record count are left untouched.
                if (count >= dropRewardItem.Length) break;
                // Each slot must carry an ObjectPartView. Its type, id and amount are set before
                // Instantiate builds the S-size display.
                dropRewardItem[count].GetComponent<ObjectPartView>().SetData(record.objectType, record.objectId, record.num);
                dropRewardItem[count].GetComponent<ObjectPartView>().Instantiate(ObjectPartView.ObjectImageSize.S);
                count++;
            }
        }

        /// <summary>
        /// 表示を設定する
        /// </summary>
        /// <param name="gachaCountValueInt">ガチャを引いた回数</param>
        /// <param name="objectSprite">オブジェクト画像配列</param>
        /// <param name="objectCuntValueInt">オブジェクトの個数配列</param>
        /// <param name="isComplete">報酬を達成しているかどうか</param>
        public void SetUI(int gachaCountValueInt, Sprite[] objectSprite, int[] objectCuntValueInt, bool isComplete)
        {
            // 回数表示
            gachaCountValueText.text = gachaCountValueInt.ToString();

            // 完了済みの時用イメージを設定
            completeImage.SetActive(isComplete);
        }
    }
}
