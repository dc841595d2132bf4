/*
 * Drives the main guild box gacha screen. Init hands pickup records to the pickup view, and
 * separate Set methods fill the event end date, the guild membership parts, the item count, price
 * and remaining-draws text, and the latest log message. SetUI loads the card and skill for the
 * chosen pickup, picks a skill icon by category, finds the card's story record, fills the weapon
 * pickup view and records the card master id. DisableRarityEffect forwards to the weapon pickup
 * view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Data.GuildBoxGacha;
using Alice.Model.Card;
using Alice.Model.Skill;
using UnityEngine;
using UnityEngine.UI;
using Alice.AssetBundle.Common;

using Alice.View.Gacha;
using Aries.Common;
using RenvaNix.Core.Common;
using RenvaNix.Util;

namespace Alice.View.GuildBoxGacha
{
    /// <summary>
    /// ギルドボックスガチャ画面のビュー
    /// </summary>
    public class GachaMainView : MonoBehaviour
    {
        /// <summary>
        /// 表示日付フォーマット
        /// </summary>
        private string dateformat = $"{DateUtil.FullDateFormat} {DateUtil.TimeFormat}";

        /// <summary>
        /// ピックアップビュー
        /// </summary>
        [SerializeField]
        GachaPickupView gachaPickupView;
        /// <summary>
        /// Exposed so other code can reach the pickup sub-views that this class also fills.
        /// </summary>
        public GachaPickupView GachaPickupView { get { return gachaPickupView;} }

        /// <summary>
        /// ガチャボックステキスト
        /// </summary>
        [SerializeField]
        GameObject guildBoxTextImage;

        /// <summary>
        /// 履歴コメントフレーム(ガチャ演出してない時)
        /// </summary>
        [SerializeField]
        GameObject guildBoxGachaNoCommentFrame;

        /// <summary>
        /// 履歴コメントフレーム
        /// </summary>
        [SerializeField]
        GameObject guildBoxGachaCommentFrame;

        /// <summary>
        /// 履歴コメント
        /// </summary>
        [SerializeField]
        Text guildBoxGachaCommentText;

        /// <summary>
        /// 「血色の…」アイテム数
        /// </summary>
        [SerializeField]
        Text bloodItemCountText;

        /// <summary>
        /// ギルドに入っている時のガチャ価格テキスト
        /// </summary>
        [SerializeField]
        Text gachaButtonPriceText;

        /// <summary>
        /// 報酬までの残り回数テキスト
        /// </summary>
        [SerializeField]
        Text informationText;

        /// <summary>
        /// ギルドに入っていない時のガチャ価格テキスト
        /// </summary>
        [SerializeField]
        Text notJoinGuildGachaButtonPriceText;

        /// <summary>
        /// ギルドに入っている時のガチャボタン
        /// </summary>
        [SerializeField]
        GameObject joinGuildParts;

        /// <summary>
        /// ギルドに入っていない時のガチャボタン
        /// </summary>
        [SerializeField]
        GameObject notJoinGuildParts;

        /// <summary>
        /// 期間タイトル
        /// </summary>
        [SerializeField]
        Text guildBoxEventDateText;

        /// <summary>
        /// カードマスタID
        /// </summary>
        int currentCardMstId;
        /// <summary>
        /// Holds 0 until SetUI runs, then the CardMstId of the last card shown.
        /// </summary>
        public int CurrentCardMstId { get { return currentCardMstId;} }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init(GuildBoxGachaPickupDataRecord[] pickupDataRecord)
        {
            gachaPickupView.Init(pickupDataRecord);

        }

        /// <summary>
        /// ギルドボックスの期間表示を設定する
        /// </summary>
        /// <param name="Time">ギルドのギャチャ期間</param>
        public void SetGuildBoxEventDateTextView(DateTime Time)
        {
            // Only the date-time part varies, formatted with DateUtil's date and time patterns
            // joined by a space. The surrounding labels are fixed text in the same string.
            guildBoxEventDateText.text = "舉行時間 " + Time.ToString(dateformat) + "為止";
        }

        /// <summary>
        /// ギルドに所属しているかどうかの表示設定
        /// </summary>
        /// <param name="isJoinGuild">ギルドに所属しているかどうか</param>
        public void SetIsJoinGuildView(bool isJoinGuild)
        {
            // The two button groups are exclusive: exactly one is active for either value of
            // isJoinGuild.
            joinGuildParts.SetActive(isJoinGuild);
            notJoinGuildParts.SetActive(!isJoinGuild);
        }

        /// <summary>
        /// ガチャボタンビューの表示設定
        /// </summary>
        /// <param name="bloodCountInt">「血色の」数</param>
        /// <param name="gachaPriceInt">ガチャ価格</param>
        /// <param name="moreCountInt">あと何回ガチャを引いたら報酬をもらえるかの回数</param>
        public void SetGachaButtonView(int bloodCountInt, int gachaPriceInt, int moreCountInt)
        {
            // Counts use "#,0", so 1500 items shows as 1,500. The same price goes to both the
            // in-guild and the not-in-guild button labels.
            bloodItemCountText.text = $"持有數：{bloodCountInt.ToString("#,0")}個";
            notJoinGuildGachaButtonPriceText.text = gachaPriceInt.ToString("#,0");
            gachaButtonPriceText.text = gachaPriceInt.ToString("#,0");
            // moreCountInt is inserted raw, without grouping, inside a rich-text color tag.
            informationText.text = $"還要<color=#B42F00FF>{moreCountInt}</color>次轉蛋才會獲得報酬";

            // The hint shows only when at least one more draw is needed. A value of 0 or below
            // hides it, even though its text was already written above.
            informationText.gameObject.SetActive(moreCountInt >= 1);
        }

        /// <summary>
        /// コメント表示を設定する
        /// </summary>
        /// <param name="gachaLogMessageList">ログ最新情報</param>
        public void SetCommentFrameView(GuildBoxGachaLogMessageListDataRecord[] gachaLogMessageList)
        {
            // A null or empty log list shows the no-comment frame instead. Otherwise only the
            // first entry, index 0, is displayed.
            if (gachaLogMessageList == null || gachaLogMessageList.Length <= 0)
            {
                guildBoxGachaNoCommentFrame.SetActive(true);
                guildBoxGachaCommentFrame.SetActive(false);
                return;
            }
            var gachaLogMessage = gachaLogMessageList[0];

            // isReturn selects the return message or the obtained message. Both show the comment
            // frame and color the user and object names with the same tag.
            if(gachaLogMessage.isReturn)
            {
                guildBoxGachaNoCommentFrame.SetActive(false);
                guildBoxGachaCommentFrame.SetActive(true);
                guildBoxGachaCommentText.text = "<color=#B42F00FF>" + gachaLogMessage.userName +
                    "</color>將\n<color=#B42F00FF>" + gachaLogMessage.objectName + "</color>退貨";
            }
            else
            {
                guildBoxGachaNoCommentFrame.SetActive(false);
                guildBoxGachaCommentFrame.SetActive(true);
                guildBoxGachaCommentText.text = "<color=#B42F00FF>" + gachaLogMessage.userName + "</color>已獲得\n<color=#B42F00FF>" + gachaLogMessage.objectName + "</color>";
            }
        }

        /// <summary>
        /// ギルドボックスガチャ画面全体モデルに表示内容を設定する
        /// </summary>
        /// <param name="pickupDataRecord">ギルドボックスガチャのピックアップ詳細データ群</param>
        /// <param name="pickupIndex">ピックアップインデックス番号</param>
        /// <param name="cardStoryMstModelList">カードのマスタデータ群</param>
        public GachaPickupView.GachaPickupType SetUI(GuildBoxGachaPickupDataRecord[] pickupDataRecord, int pickupIndex, IEnumerable<CardStoryMstModel> cardStoryMstModelList)
        {
            // いったん全部非表示
            gachaPickupView.GachaPickupSpecialWeaponView.gameObject.SetActive(false);
            // The special weapon and nightmare views are hidden first so only the view filled
            // below stays visible. The weapon view's visibility is not changed here.
            gachaPickupView.GachaPickupNightmareView.gameObject.SetActive(false);

            // モデル取得
            CardModel cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(pickupDataRecord[pickupIndex].objectId);
            // pickupIndex must be a valid index into pickupDataRecord. That one record supplies
            // the card id, the skill id and the remaining count.
            SkillMstModel skillMstModel = AriesSingleton<SkillMstModelRepository>.Instance.GetBySkillId(pickupDataRecord[pickupIndex].pickupSkillMstId);

            string skillNameString = skillMstModel.Name;
            Sprite skillIconSprite = null;

            // スキル
            switch (skillMstModel.Category)
            {
                // Front, Auto and Quest each get their own icon from LocalImageAssetProvider. Any
                // other category value falls back to the empty image.
                case (int)SkillCategory.Front:
                    skillIconSprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetSkillImage(SkillCategory.Front);
                    break;
                case (int)SkillCategory.Auto:
                    skillIconSprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetSkillImage(SkillCategory.Auto);
                    break;
                case (int)SkillCategory.Quest:
                    skillIconSprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetSkillImage(SkillCategory.Quest);
                    break;
                default:
                    skillIconSprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetEmptyImage();
                    break;
            }

            var cardMstModel = cardModel.cardMstModel;
            // Stored before the story lookup so CurrentCardMstId reflects the card just displayed.
            currentCardMstId = cardMstModel.CardMstId;

            //ストーリー開放状態か
            CardStoryMstModel cardStoryMstModel = cardStoryMstModelList.FirstOrDefault(x =>
            {
                // Matches on CardUniqueId. With no match, FirstOrDefault yields null and that null
                // is passed on to the weapon view.
                return x.CardUniqueId == cardMstModel.CardUniqueId;
            });

            // The type is set to Weapon here, so the Weapon branch runs and Weapon is returned to
            // the caller.
            var gachaPickupType = GachaPickupView.GachaPickupType.Weapon;
            switch (gachaPickupType)
            {
                case GachaPickupView.GachaPickupType.Weapon:
                    // Only this branch passes the remaining count and the story record.
                    gachaPickupView.GachaPickupWeaponView.SetUI(cardModel, skillNameString, skillIconSprite, pickupDataRecord[pickupIndex].remainNum, cardStoryMstModel);
                    break;
                case GachaPickupView.GachaPickupType.SpecialWeapon:
                    gachaPickupView.GachaPickupSpecialWeaponView.SetUI(cardModel, skillNameString, skillIconSprite);
                    break;
                case GachaPickupView.GachaPickupType.Nightmare:
                    gachaPickupView.GachaPickupNightmareView.SetUI(cardModel);
                    break;
                default:
                    Debug.LogWarning("その他");
                    break;
            }
            return gachaPickupType;
        }

        /// <summary>
        /// レアリティー演出を無効をにする
        /// </summary>
        public void DisableRarityEffect() {
            // Affects the weapon pickup view only.
            gachaPickupView.GachaPickupWeaponView.DisableRarityEffect();
        }
    }
}
