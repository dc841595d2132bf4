/*
 * Shows a special weapon pickup with title, skill, status and stats sub-views, a card image and a
 * character spine that fades in. SetUI stores the card's master data and hides the image. OnEnable
 * then instantiates a rarity effect and starts an asynchronous load of the card sprite, which
 * shows the image when it arrives. When the spine manager exists, OnEnable also starts the fade.
 * Init sets alpha to 0 on all spine materials, and Update copies spineMaterialColor into them
 * until the alpha is exactly 1. OnDisable destroys the effect, stops the stored coroutines and
 * hides the image.
 */
using System.Collections;
using Alice.View.GuildBoxGacha;
using Alice.Model.Card;
using Aries.Coroutines;
using Alice.AssetBundle.Card;
using Aries.Common;
using Alice.View.Common;

using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GuildBoxGacha
{
    public class GachaPickupSpecialWeaponView : MonoBehaviour
    {
        [SerializeField] private GachaPickupTitleView gachaPickupTitleView; //タイトル
        [SerializeField] private GachaPickupCommonSkillView gachaPickupCommonSkillView; //共通スキル
        [SerializeField] private GachaPickupStatusView gachaPickupStatusView; //コスト、ATKタイプ、武器ジョブ
        [SerializeField] private GachaPickupStatsView gachaPickupStatsView; //HP、ATK...ゾーン
        [SerializeField] private Image cardImage; //カードのビジュアル
        [SerializeField] private CharacterSpineShaderView characterSpineShaderView;
        [SerializeField] private GameObject rarityEffectPrefab;

        private GameObject rarityEffect;
        
        /// <summary>
        /// Public so outside code can set it; Update only copies it into the materials.
        /// </summary>
        public Color spineMaterialColor;

        private bool initComplete;
        private bool updateComplete;

        private readonly Vector3 rarityEffectPosition = Vector3.zero;
        private readonly Vector3 raritySEffectPosition = new Vector3(0, -50, -0);
        /// <summary>
        /// Shrinks the effect to 70% on x and y and leaves z at 1.
        /// </summary>
        private readonly Vector3 rarityEffectScale = new Vector3(0.7f, 0.7f, 1f);

        private IEnumerator spineInitCoroutine;
        private Coroutine spineLoadAriesCoroutine;

        /// <summary>
        /// Both the IEnumerator and the handle returned by AriesCoroutine.Process are kept, so
        /// OnDisable can pass each to StopCoroutine.
        /// </summary>
        private Coroutine spineAssetBundleAriesCoroutine;
        private IEnumerator spineAssetBundleCoroutine;
        
        private CardMstModel cardMstModel;

        public void SetUI( CardModel cardModel, string skillName, Sprite skillIcon)
        {
            cardMstModel = cardModel.cardMstModel;

            gachaPickupTitleView.SetUI( cardMstModel );
            gachaPickupCommonSkillView.SetUI(skillName, skillIcon);
            gachaPickupStatusView.SetUI(cardMstModel);
            gachaPickupStatsView.SetUI(cardMstModel);
            
            cardMstModel = cardMstModel;
            // SetUI does not start a sprite load; the image shows only after the next OnEnable, so
            // SetUI has to run before the object is enabled.
            cardImage.enabled = false;
        }

        private void OnEnable()
        {
            SetRarityEffect();
            SetCardLImage();

            // The fade-in starts only when the spine is set up, as Init reads its materials.
            if ( characterSpineShaderView.CharacterSpineManager != null )
            {
                spineInitCoroutine = Init();
                StartCoroutine( spineInitCoroutine );
            }
        }
        
        /// <summary>
        /// RealImageのセット。<see cref="GachaPickupWeaponView"/>からコピー
        /// </summary>
        private void SetCardLImage()
        {
            if ( cardImage == null )
            {
                return;
            }

            cardImage.enabled = false;

            // Without master data, as on an enable before the first SetUI, the image stays hidden.
            if ( cardMstModel != null )
            {
                spineAssetBundleAriesCoroutine =
                    AriesCoroutine.Process( spineAssetBundleCoroutine = AriesSingleton<CardAssetLoader>.Instance.LoadCardLSprite(cardMstModel,
                        ( res ) =>
                        {
                            cardImage.sprite = res;
                            cardImage.enabled = true;
                        }, false ), null );
            }
        }

        /// <summary>
        /// アルファ値を0からフルにしたい
        /// </summary>
        private IEnumerator Init()
        {
            // The first material's color is the base for all materials, so they all start with its
            // RGB and zero alpha.
            spineMaterialColor = characterSpineShaderView.GetShaderMaterials()[0].color;
            spineMaterialColor.a = 0f;

            characterSpineShaderView.SetShaderMaterialsColor( spineMaterialColor );
            
            // initComplete turns true one end-of-frame later, so Update does not write the color
            // in the frame Init ran.
            yield return new WaitForEndOfFrame();
            
            initComplete = true;
        }


        public void Update()
        {
            if ( !initComplete || updateComplete )
            {
                return;
            }

            characterSpineShaderView.SetShaderMaterialsColor( spineMaterialColor );

            if ( spineMaterialColor.a == 1f )
            {
                updateComplete = true;
            }
        }

        /// <summary>
        /// Unityの不具合を回避する。
        /// インゲームでオブジェクトを非表示にしたり数秒後再表示にすると座標がバグる。座標をリセットするとだめ。
        /// 元の値をセットするとうまくいく。
        /// </summary>
        private void ResetPosition()
        {
            // The object ends at its starting local position; going through zero makes the last
            // line a fresh write of the saved value, as the summary describes.
            var currentPosition = this.transform.localPosition;

            gameObject.transform.localPosition = Vector3.zero;
            
            this.transform.localPosition = currentPosition;
        }

        public void DisableRarityEffect()
        {
            if ( rarityEffect == null )
            {
                return;
            }
            
            rarityEffect.SetActive( false );
        }

        private void OnDisable()
        {
            // A new effect is made on every enable, so it is destroyed here. Setting the field to
            // null lets DisableRarityEffect return early until then.
            Destroy(rarityEffect);
            rarityEffect = null;
            
            initComplete = false;
            updateComplete = false;
            
            if ( spineInitCoroutine != null )
            {
                StopCoroutine( spineInitCoroutine );
            }

            if ( spineLoadAriesCoroutine != null )
            {
                StopCoroutine( spineLoadAriesCoroutine );
            }
            
            if ( spineAssetBundleAriesCoroutine != null )
            {
                StopCoroutine( spineAssetBundleAriesCoroutine );
            }

            if ( spineAssetBundleCoroutine != null )
            {
                StopCoroutine( spineAssetBundleCoroutine );
            }
            
            cardImage.enabled = false;

        }

        /// <summary>
        /// レアリティ状態をエフェクトで更新
        /// </summary>
        private void SetRarityEffect()
        {
            rarityEffect = Instantiate( rarityEffectPrefab, transform );
            rarityEffect.transform.localPosition = rarityEffectPosition;
            rarityEffect.transform.localScale = rarityEffectScale;
            rarityEffect.SetActive( true );
        }
    }
}
