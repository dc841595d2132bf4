/*
 * Builds the special login bonus popup. It creates one stamp part per reward record, fills in
 * today's reward text and marks earlier days with an already-received trigger. It also features
 * the reward with the highest day count as a pickup. Card pickups are detailed by SetCard, which
 * picks the art or weapon layout and loads the large card sprite asynchronously. The parts are
 * only instantiated in Show; SetSprites fills them later, one per frame, so rewardPartsList must
 * hold one entry per day in day order, indexed by DayCount - 1. StampAnimators is rebuilt from
 * that list on each read and is passed, with the popup animator, to the login bonus event handler.
 */
using System;
using Aries.Common;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Alice.AssetBundle.Card;
using Alice.AssetBundle.Character;
using Alice.Controller.Common;
using Alice.EventHandler.MyPage;
using Alice.Model.Card;
using Alice.Model.Character;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using RenvaNix.Manager.Sound;

namespace Alice.View.MyPage
{
    /// <summary>
    /// 特別ログインボーナス表示
    /// </summary>
    public class SpecialLoginBonusPopup : BaseLoginBonusPopup
    {
        /// <summary>
        /// ピックアップの種類
        /// </summary>
        public enum PickupType
        {
            /// <summary>
            /// Values start at 1 because the bonus master's PickupSkillType is cast to this enum
            /// and is also used, minus one, as an index into specialSkillTypeImages: Front=1 gives
            /// index 0 and Quest=3 gives index 2.
            /// </summary>
            Front = 1,
            Auto,
            Quest
        }

        [SerializeField]
        private Text specialNameText;

        [SerializeField]
        private Text specialTodayBonusText;

        [SerializeField]
        private Text specialTitleText;

        [SerializeField]
        private Image specialAssetBackgroundImage;

        [SerializeField]
        private GameObject rewardPartsPrefab;

        [SerializeField]
        private RectTransform specialRewardListRectTrans;

        /// <summary>
        /// Filled in Show in reward record order; Show and SetSprites both index it with DayCount -
        /// 1, so entry i is taken as day i+1.
        /// </summary>
        private List<StampPartsView> rewardPartsList = new List<StampPartsView>();

        [SerializeField]
        private Text specialRewardNameText;

        [SerializeField]
        private Text specialStatusPhysicsAttackValueText;

        [SerializeField]
        private Text specialStatusPhysicsDefenseValueText;

        [SerializeField]
        private Text specialStatusMagicAttackValueText;

        [SerializeField]
        private Text specialStatusMagicDefenseValueText;

        [SerializeField]
        private Image[] specialRareImages;

        [SerializeField]
        private GameObject specialWeaponSkillParts;

        [SerializeField]
        private GameObject specialWeaponRewardBackground;

        [SerializeField]
        private Text specialWeaponSkillNameText;

        [SerializeField]
        private Image specialWeaponRewardImage;

        [SerializeField]
        private Image[] specialSkillTypeImages;

        [SerializeField]
        private Image[] specialTypeIconImages;

        [SerializeField]
        private Text specialCostValueText;

        [SerializeField]
        private GameObject specialArtSkillParts;

        [SerializeField]
        private GameObject specialArtRewardBackground;

        [SerializeField]
        private Text specialArtSkillNameText;

        [SerializeField]
        private Image specialArtRewardImage;

        [SerializeField]
        private Animator popupAnimationParts;

        /// <summary>
        /// Resolved from DefaultContainer inside the BaseShow callback, just before the login bonus
        /// sound is played.
        /// </summary>
        private RenvaNix.Config.ICommonSeConfig commonSeSoundConfig;

        public override Animator[] StampAnimators
        {
            get
            {
                // Builds a new array on every read from each part's stampAnimators, so it covers
                // only parts already added to rewardPartsList.
                return rewardPartsList.Select(x => x.stampAnimators).ToArray();
            }
        }

        [SerializeField]
        private GameObject specialPickUpCardParts;

        public override void Show<T>(Transform container, T data, Action action)
        {
            BaseShow(container, data, () =>
            {
                ExecuteEvents.Execute<ILoginBonusEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
                {
                    controller.OnChangeAnimation(popupAnimationParts, StampAnimators);
                });


                // DayCount is 1-based: on day 3 the trigger goes to StampAnimators[2], the third
                // stamp.
                StampAnimators[currentLoginBonusData.DayCount - 1].SetTrigger(NowTrigger);

                // SE再生
                commonSeSoundConfig = DefaultContainer.Resolve<RenvaNix.Config.ICommonSeConfig>();
                SingletonMonoBehaviour<SoundManager>.Instance.Play(commonSeSoundConfig.SeLoginBonus, false);
            });
            // One reward part prefab per reward record, parented with worldPositionStays false so
            // it keeps its prefab layout inside the list; the parts stay empty until SetSprites
            // runs.
            currentLoginBonusRewardMstItr.For((elem, index) =>
                {
                    var rewardPartsGo = UnityEngine.Object.Instantiate(rewardPartsPrefab);
                    rewardPartsGo.transform.SetParent(specialRewardListRectTrans, false);
                    rewardPartsList.Add(rewardPartsGo.GetComponent<StampPartsView>());
                });
            // Today's record is the one whose DayCount equals the current day; it is null if none
            // matches and is passed as is to TodayRewardType and TodayRewardText.
            var todayBonusMst = currentLoginBonusRewardMstItr.FirstOrDefault(x => x.DayCount == currentLoginBonusData.DayCount);

            specialNameText.text = currentLoginBonusMst.Title;
            specialTodayBonusText.text = string.Empty;
            // Each of the RewardNum reward slots adds one line when its type is nonzero; type 0
            // marks an empty slot and is skipped.
            for (int i = 0; i < RewardNum; i++)
            {
                var todayRewardType = TodayRewardType(todayBonusMst, i);
                if (todayRewardType == 0)
                {
                    continue;
                }
                specialTodayBonusText.text += TodayRewardText(todayBonusMst, todayRewardType, i) + "\n";
            }
            // Removes the trailing newline left by the loop, so "A\nB\n" becomes "A\nB"; the check
            // avoids a Substring length of -1 when no slot had a reward.
            if (specialTodayBonusText.text != string.Empty)
            {
                specialTodayBonusText.text = specialTodayBonusText.text.Substring(0, specialTodayBonusText.text.Length - 1);
            }

            base.Show(container, data, action);

            // Days before today get AlreadyTrigger: with DayCount 3, Take(2) hits the first two
            // stamps. This relies on rewardPartsList having been filled by the loop above.
            StampAnimators.Take(currentLoginBonusData.DayCount - 1).ForEach((x) =>
                {
                    x.SetTrigger(AlreadyTrigger);
                });

            // The featured reward is the record with the highest DayCount; the reward list must
            // not be empty, since lastRewardMst is dereferenced directly below.
            var lastRewardMst = currentLoginBonusRewardMstItr.OrderBy(x => x.DayCount).LastOrDefault();
            var bonusName = string.Empty;
            // Only the first reward slot of the last day (ObjectType1, ObjectId1, Num1) decides
            // the shown name and whether card details are shown.
            switch ((Config.ObjectType)lastRewardMst.ObjectType1)
            {
                case Config.ObjectType.Item:
                case Config.ObjectType.RareItem:
                    var item = itemMstList.FirstOrDefault(y => y.itemMstRecord.itemMstId == lastRewardMst.ObjectId1);
                    bonusName = item.itemMstRecord.name;
                    specialPickUpCardParts.SetActive(false);
                    break;
                case Config.ObjectType.Card:
                case Config.ObjectType.RareCard:
                    // Card rewards use the card repository model so that SetCard can show stats,
                    // rarity, skill and cost.
                    var card = AriesSingleton<CardModelRepository>.Instance.GetCardModel(lastRewardMst.ObjectId1);
                    bonusName = card.Name;
                    SetCard(card);
                    specialPickUpCardParts.SetActive(true);
                    break;
                case Config.ObjectType.Money:
                    var moneyAmount = lastRewardMst.Num1;
                    bonusName = moneyAmount + Currency;
                    break;
                case Config.ObjectType.CurrentCoin:
                case Config.ObjectType.FreeCoin:
                    bonusName = "魔晶石×" + lastRewardMst.Num1;
                    specialPickUpCardParts.SetActive(false);
                    break;
            }
            // The title text is built from the featured record's DayCount.
            specialTitleText.text = "登入第" + lastRewardMst.DayCount + "次後獲得";
            specialRewardNameText.text = bonusName;
            // The background sprite is replaced and shown only when assetSprite is set; otherwise
            // the image keeps its prefab state.
            if (assetSprite != null)
            {
                specialAssetBackgroundImage.sprite = assetSprite;
                specialAssetBackgroundImage.enabled = true;
            }
            // The stamp parts are filled over the following frames, not within Show itself.
            StartCoroutine(SetSprites());
        }

        private void SetCard(CardModel cardModel)
        {
            // "N0" formats with group separators and no decimals, so 12345 becomes "12,345" in
            // cultures that group with commas.
            specialStatusPhysicsAttackValueText.text = cardModel.MaxAttack.ToString("N0");
            specialStatusPhysicsDefenseValueText.text = cardModel.MaxDefence.ToString("N0");
            specialStatusMagicAttackValueText.text = cardModel.MaxMagicAttack.ToString("N0");
            specialStatusMagicDefenseValueText.text = cardModel.MaxMagicDefence.ToString("N0");
            // Rarity is 1-based: rarity 1 activates specialRareImages[0]; the other rarity images
            // are left as they are.
            specialRareImages[cardModel.Rarity - 1].gameObject.SetActive(true);
            switch (cardModel.CardType)
            {
                // Art cards show the art skill block and hide the weapon block; every other card
                // type takes the weapon layout.
                case Model.Card.CardType.Art:
                    specialArtSkillParts.SetActive(true);
                    specialArtRewardBackground.SetActive(true);
                    specialWeaponSkillParts.SetActive(false);
                    specialWeaponRewardBackground.SetActive(false);
                    var artMstModel = AriesSingleton<Model.Art.ArtMstModelRepository>.Instance.GetByArtId(cardModel.ArtMstId);
                    specialArtSkillNameText.text = artMstModel.Name;
                    // The large card sprite arrives asynchronously through SetArtIcon; until then
                    // the image keeps its previous sprite.
                    StartCoroutine(AriesSingleton<CardAssetLoader>.Instance.LoadCardLSprite(cardModel.cardMstModel, SetArtIcon, false));
                    break;
                default:
                    specialWeaponSkillParts.SetActive(true);
                    specialWeaponRewardBackground.SetActive(true);
                    specialArtSkillParts.SetActive(false);
                    specialArtRewardBackground.SetActive(false);
                    var skillMstModel = GetSkillMstModel((PickupType)currentLoginBonusMst.PickupSkillType, cardModel);
                    specialWeaponSkillNameText.text = skillMstModel.Name;
                    // Same 1-based mapping as PickupType: PickupSkillType 2 (Auto) activates
                    // specialSkillTypeImages[1].
                    specialSkillTypeImages[(currentLoginBonusMst.PickupSkillType - 1)].gameObject.SetActive(true);
                    // Attribute None has no icon; other attributes are used as 1-based indices, so
                    // attribute value 1 maps to specialTypeIconImages[0].
                    if (cardModel.Attribute != Model.Card.CardAttribute.None)
                    {
                        specialTypeIconImages[(int)cardModel.Attribute - 1].gameObject.SetActive(true);
                    }
                    specialCostValueText.text = cardModel.DeckCost.ToString();
                    StartCoroutine(AriesSingleton<CardAssetLoader>.Instance.LoadCardLSprite(cardModel.cardMstModel, SetWeaponIcon, false));
                    break;
            }
        }

        /// <summary>
        /// Switches on the bonus master's PickupSkillType to choose the card's front, auto or quest
        /// skill id, then looks that skill up; any value outside 1 to 3 falls back to the front
        /// skill.
        /// </summary>
        private Model.Skill.SkillMstModel GetSkillMstModel(PickupType pickupType, CardModel cardModel)
        {
            switch ((PickupType)currentLoginBonusMst.PickupSkillType)
            {
                case PickupType.Front:
                    return AriesSingleton<Model.Skill.SkillMstModelRepository>.Instance.GetBySkillId(cardModel.FrontSkillMstId);
                case PickupType.Auto:
                    return AriesSingleton<Model.Skill.SkillMstModelRepository>.Instance.GetBySkillId(cardModel.AutoSkillMstId);
                case PickupType.Quest:
                    return AriesSingleton<Model.Skill.SkillMstModelRepository>.Instance.GetBySkillId(cardModel.QuestSkillMstId);
                default:
                    return AriesSingleton<Model.Skill.SkillMstModelRepository>.Instance.GetBySkillId(cardModel.FrontSkillMstId);
            }
        }

        private void SetWeaponIcon(Sprite sprite)
        {
            specialWeaponRewardImage.sprite = sprite;
        }

        private void SetArtIcon(Sprite sprite)
        {
            specialArtRewardImage.sprite = sprite;
        }

        /// <summary>
        /// For each reward record, initialises the stamp part at DayCount - 1 with the record's
        /// first object, using TodayRewardNum(record, 0) as the shown count, and then loads its
        /// image.
        /// </summary>
        private IEnumerator SetSprites()
        {
            foreach (var bonusReward in currentLoginBonusRewardMstItr)
            {
                // Init must come before Instantiate, because Instantiate reads the type, id and
                // count that Init stores.
                rewardPartsList[bonusReward.DayCount - 1].Init((Config.ObjectType)bonusReward.ObjectType1, bonusReward.ObjectId1, TodayRewardNum(bonusReward, 0));
                rewardPartsList[bonusReward.DayCount - 1].Instantiate();
                // Yielding null spreads the work over frames, one record per frame.
                yield return null;
            }
        }
    }
}
