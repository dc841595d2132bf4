/*
 * Shows a nightmare pickup. SetUI fills the title and stats from the card's master data, and each
 * enable creates a rarity effect and starts the enemy spine from transparent. Init sets the spine
 * material's alpha to 0. One end-of-frame later, it lets Update copy spineMaterialColor into the
 * material every frame until the alpha is exactly 1. Nothing in this class raises that alpha, so
 * the fade ends only if spineMaterialColor is changed from outside. OnDisable destroys the effect,
 * clears both flags and stops the coroutines, so each enable starts over.
 */
using System.Collections;
using System.Collections.Generic;
using Alice.View.Common;
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GuildBoxGacha
{
    public class GachaPickupNightmareView : MonoBehaviour
    {        
        private const string spineLayer = "MainUI";
        
        [SerializeField] private GachaPickupTitleView gachaPickupTitleView; //タイトル
        [SerializeField] private GachaPickupNightmareSkillView gachaPickupNightmareSkillView; //召喚技能
        [SerializeField] private GachaPickupStatsView gachaPickupStatsView; //HP、ATK...ゾーン
        
        [SerializeField] private GameObject rarityEffectPrefab;
        [SerializeField] private EnemySpineShaderView enemySpineShaderView; //ナイトメアスパイン

        /// <summary>
        /// Public so it can be set from outside; Update writes whatever value it holds into the
        /// spine material.
        /// </summary>
        public Color spineMaterialColor;

        private GameObject rarityEffect;
        
        private bool initComplete;
        private bool updateComplete;

        /// <summary>
        /// Local offset of the rarity effect inside this view, applied after each instantiation.
        /// </summary>
        private readonly Vector3 rarityEffectPosition = new Vector3( 300, 0, 0 );
        private readonly Vector3 rarityEffectScale = Vector3.one;
        
        private IEnumerator coroutine;
        private Coroutine ariesCoroutine;

        private CardMstModel cardMstModel;

        public void SetUI( CardModel cardModel )
        {
            cardMstModel = cardModel.cardMstModel;
            
            gachaPickupTitleView.SetUI(cardMstModel);
            gachaPickupStatsView.SetUI(cardMstModel);
        }

        private void OnEnable()
        {
            initComplete = false;
            updateComplete = false;
            
            //レアリティエフェクト
            SetRarityEffect();

            // The fade-in starts only when the spine is set up, as Init reads its material.
            if ( enemySpineShaderView.EnemySpineManager != null )
            {
                coroutine = Init();
                StartCoroutine( coroutine );
            }
        }
        
        /// <summary>
        /// アルファ値を0からフルにしたい
        /// </summary>
        private IEnumerator Init()
        {
            spineMaterialColor = enemySpineShaderView.GetShaderMaterial().color;
            spineMaterialColor.a = 0f;
            
            enemySpineShaderView.SetShaderMaterialColor( spineMaterialColor );
            
            //初期化完了まで待たせる、初期化中に透明度最大になってしまった場合はスキップになるため
            yield return new WaitForEndOfFrame();
            initComplete = true;
        }

        public void Update()
        {
            if ( !initComplete || updateComplete )
            {
                return;
            }
            
            enemySpineShaderView.SetShaderMaterialColor( spineMaterialColor );

            // This is an exact comparison, so an alpha that stops short of 1 keeps Update writing
            // the color every frame.
            if ( spineMaterialColor.a == 1f )
            {
                updateComplete = true;
            }
        }

        public void DisableRarityEffect()
        {
            if ( rarityEffect == null )
            {
                return;
            }
            
            rarityEffect.SetActive( false );
        }

        /// <summary>
        /// レアリティ状態をエフェクトで更新
        /// </summary>
        private void SetRarityEffect()
        {
            // A copy of the serialized object is used as the effect, so the original is kept.
            rarityEffect = Instantiate( rarityEffectPrefab, transform );
            rarityEffect.transform.localPosition = rarityEffectPosition;
            rarityEffect.transform.localScale = rarityEffectScale;
            rarityEffect.SetActive( true );
        }

        private void OnDisable()
        {
            // A new effect is made on every enable, so it is destroyed here to keep copies from
            // stacking. Setting the field to null makes DisableRarityEffect return early until the
            // next enable.
            Destroy(rarityEffect);
            rarityEffect = null;
            
            initComplete = false;   
            updateComplete = false;
            
            if ( coroutine != null )
            {
                StopCoroutine( coroutine );
            }

            if ( ariesCoroutine != null )
            {
                StopCoroutine( ariesCoroutine );
            }
        }
    }
}
