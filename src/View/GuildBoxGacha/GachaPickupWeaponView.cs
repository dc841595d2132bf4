/*
 * Shows a weapon pickup. SetUI fills the title, skill, status, stats and description sub-views,
 * writes the box stock count and starts loading the card sprite. The image object stays hidden
 * until CardAssetLoader's callback sets the sprite. OnEnable starts the same load again and turns
 * on the rarity effect.
 */
using Alice.View.GuildBoxGacha;
using Alice.Model.Card;
using Alice.AssetBundle.Card;
using Aries.Coroutines;
using Aries.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GuildBoxGacha
{
    public class GachaPickupWeaponView : MonoBehaviour
    {
        [SerializeField] private GachaPickupTitleView gachaPickupTitleView; //タイトル
        [SerializeField] private GachaPickupCommonSkillView gachaPickupCommonSkillView; //共通スキル
        [SerializeField] private GachaPickupStatusView gachaPickupStatusView; //コスト、ATKタイプ、武器ジョブ
        [SerializeField] private GachaPickupStatsView gachaPickupStatsView; //HP、ATK...ゾーン
        [SerializeField] private GachaPickupDescriptionView gachaPickupDescriptionView; //武器説明
        [SerializeField] private Image cardImage; //武器のビジュアル
        [SerializeField] private GameObject rarityEffectPrefab;
        [SerializeField] private Text itemCountText; //武器ボックス在庫数

        private GameObject rarityEffect;

        private CardMstModel cardMstModel;

        public void SetUI( CardModel cardModel, string skillName, Sprite skillIcon, int itemCountInt, CardStoryMstModel cardStoryMstModel)
        {
            cardMstModel = cardModel.cardMstModel;

            gachaPickupTitleView.SetUI( cardMstModel );
            gachaPickupCommonSkillView.SetUI( skillName, skillIcon );
            gachaPickupStatusView.SetUI( cardMstModel );
            gachaPickupStatsView.SetUI( cardMstModel );
            gachaPickupDescriptionView.SetUI( cardStoryMstModel );

            // The count sits inside a rich-text color tag, which Text renders only when its rich
            // text option is on.
            itemCountText.text = $"剩下<color=#B42F00FF>{itemCountInt}</color>個";
            SetCardLImage();
        }


        private void SetCardLImage()
        {
            // Before SetUI has stored master data, as on a first enable, nothing loads and the
            // image keeps its current state.
            if ( cardImage == null || cardMstModel == null )
            {
                return;
            }
            cardImage.gameObject.SetActive( false );
            AriesCoroutine.Process( AriesSingleton<CardAssetLoader>.Instance.LoadCardLSprite( cardMstModel, (res) =>
            {
                cardImage.sprite = res;
                cardImage.gameObject.SetActive( true );
            }, false ), null );
        }
        
        private void OnEnable()
        {
            SetRarityEffect();
            SetCardLImage();
        }

        public void DisableRarityEffect()
        {
            if ( rarityEffect == null )
            {
                return;
            }
            
            rarityEffect.SetActive( false );
        }

        private void SetRarityEffect()
        {
            // The serialized object itself is turned on, not a copy, so DisableRarityEffect hides
            // that same object and nothing is destroyed.
            rarityEffect = rarityEffectPrefab;
            rarityEffect.SetActive( true );
        }
    }
}
