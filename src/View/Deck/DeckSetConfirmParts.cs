/*
 * Fills a deck's confirmation panel from a DeckModel: it either shows the GvG usage icon or the
 * set button, and it shows the character's level, name and favourite-weapon icon. It also shows a
 * character sprite fetched through CharacterAssetLoader. Text and icon are written straight away
 * in Initialize. The sprite load is handed to AriesCoroutine.Process, and jobImage only changes
 * when that load's callback runs.
 */
using Alice.AssetBundle.Character;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Deck;
using Aries.Common;
using Aries.Coroutines;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Deck
{
    public class DeckSetConfirmParts : MonoBehaviour
    {
        [SerializeField]
        private GameObject deckGvgUsedIcon = null;
        
        [SerializeField]
        private GameObject deckSetButton = null;

        [SerializeField]
        private Image jobImage = null;

        [SerializeField]
        private Image jobFavoriteWeponTypeIconImage = null;

        [SerializeField]
        private Text jobLevelValueText = null;

        [SerializeField]
        private Text jobNameValueText = null;

        [SerializeField]
        private DeckStatus deckStatus = null;


        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="deckModel"> デッキ情報 </param>
        public void Initialize(DeckModel deckModel)
        {
            // The icon and the set button are exclusive: a deck with IsGvg true shows the icon and
            // hides the button, and false does the reverse.
            SetDeckGvgUsedIcon(deckModel.IsGvg);
            SetJobLevelValueText(deckModel.characterModel.Level);
            SetJobNameText(deckModel.characterModel.Name);
            var weptype = deckModel.characterModel.FavoriteWeapon;
            // D3 pads the value to at least three digits, so a weapon value of 5 builds
            // "WeaponIcon005Image", which is then loaded from the Common/Icon folder.
            var imgname = "WeaponIcon" + weptype.ToString("D3") + "Image";
            SetJobFavoriteWeponTypeIconImage(imgname);

            // SSイメージ読み込み
            var loader = AriesSingleton<CharacterAssetLoader>.Instance;
            AriesCoroutine.Process(loader.LoadCharacterSSprite(
                deckModel.characterModel,
                res =>
                {
                    // The callback can run after Initialize has returned, so the sprite is only
                    // written if the Image reference is still set and its object not destroyed by
                    // then.
                    if (jobImage != null)
                        jobImage.sprite = res;
                }
            ));

        }

        private void SetDeckGvgUsedIcon(bool isGvg)
        {
            deckGvgUsedIcon.SetActive(isGvg);
            deckSetButton.SetActive(!isGvg);
        }
        
        private void SetJobLevelValueText(int jobLevelValue)
        {
            // A level of 0 or below logs an error and keeps the previous text; 12 is shown as
            // "JLv.12".
            if (jobLevelValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
                
            }

            jobLevelValueText.text = "JLv." + jobLevelValue;
        }
        
        private void SetJobNameText(string jobName)
        {
            jobNameValueText.text = jobName;
        }
        
        //武器タイプアイコン
        public void SetJobFavoriteWeponTypeIconImage(string jobFavoriteWeponTypeIconImageString)
        {
            if (string.IsNullOrEmpty(jobFavoriteWeponTypeIconImageString))
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }
        
            jobFavoriteWeponTypeIconImage.sprite = Resources.Load<Sprite>("Image/Alice/Common/Icon/" + jobFavoriteWeponTypeIconImageString);
        }

        /// <summary>
        /// This writes the same jobImage as the loader callback in Initialize, so whichever of the
        /// two runs last decides the sprite shown.
        /// </summary>
        public void SetJobImage(string jobImageString)
        {
            if (string.IsNullOrEmpty(jobImageString))
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }
        
            jobImage.sprite = Resources.Load<Sprite>("Image/Alice/Dummy/" + jobImageString);
        }
    }
}
