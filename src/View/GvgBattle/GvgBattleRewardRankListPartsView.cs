/*
 * Fills one row of the reward list: win and lose reward images loaded from Resources with their
 * counts, plus the current rank badge. Start calls Initialize, which sets fixed values for both
 * rewards and shows the badge.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgBattle
{
    /// <summary>
    /// 報酬確認WindowのスクロールViewの変数郡
    /// </summary>
    public class GvgBattleRewardRankListPartsView : MonoBehaviour
    {
        [SerializeField]
        private Image winRewardItemImage;

        [SerializeField]
        private Text winRewardValueText;

        [SerializeField]
        private Image loseRewardItemImage;

        [SerializeField]
        private Text loseRewardValueText;

        [SerializeField]
        private GameObject currentRankBadgeImage;

        private void Start()
        {
            this.Initialize();
        }

        public void Initialize()
        {
            this.SetWinReward("Image", "無意義字串");
            this.SetLoseReward("Image", "無意義字串");
            this.SetCurrentRankingBadge(true);
        }

        /// <summary>
        /// viewから報酬のアイテム画像と個数を設定
        /// </summary>
        private void SetWinReward(string settingImageString, string settingRewardTextString)
        {
            // A null argument logs an error and returns before either field changes; an empty
            // string passes. The sprite comes from Resources under Image/Alice/Gvg/ plus the given
            // name, and Resources.Load gives null when nothing is there.
            if (settingImageString == null)
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }
            if (settingRewardTextString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            //画像を更新
            winRewardItemImage.sprite = Resources.Load<Sprite>($"Image/Alice/Gvg/{settingImageString}");
            //値を更新
            winRewardValueText.text = settingRewardTextString + "個";
        }

        /// <summary>
        /// Applies the same checks and path as SetWinReward to the lose reward image and count.
        /// </summary>
        private void SetLoseReward(string settingImageString, string settingRewardTextString)
        {
            if (settingImageString == null)
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }
            if (settingRewardTextString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            //画像を更新
            loseRewardItemImage.sprite = Resources.Load<Sprite>($"Image/Alice/Gvg/{settingImageString}");
            //値を更新
            loseRewardValueText.text = settingRewardTextString + "個";
        }

        /// <summary>
        /// True shows the badge and false hides it.
        /// </summary>
        private void SetCurrentRankingBadge(bool currentRankBool)
        {
            currentRankBadgeImage.SetActive(currentRankBool);
        }
    }
}
