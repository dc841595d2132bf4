/*
 * Fills a job status panel from a CharacterModel. Init writes the name, level and max level, the
 * favourite-weapon icon and four permitted-weapon icons chosen by the front-role flag. It then
 * starts an asynchronous load whose callback, SetCharacterImage, sets the portrait sprite. The
 * limit-break icon is filled only through its own method.
 */
using Alice.AssetBundle.Character;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Util;
using Alice.View.Card;
using Aries.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Job
{
    /// <summary>
    /// ステータスベースView
    /// </summary>
    public class BaseJobStatusView : MonoBehaviour
    {
        [SerializeField, Header("キャラクター画像（共通prefab使用）")]
        private Image characterImage;
        [Header("限界突破アイコン")]
        [SerializeField]
        private LimitBreakIcon limitBreakIcon;
        [Header("ジョブ名")]
        [SerializeField]
        private JobNameValue jobNameValue;
        [Header("ジョブレベル/最大レベル")]
        [SerializeField]
        private LevelValue levelValue;
        [SerializeField]
        private JobLevelMaxValue jobLevelMaxValue;

        [SerializeField, Header("得意武器アイコン")]
        private WeaponCardDetailIcon favoriteWeaponIcon;

        [Header("装備可能武器アイコン")]
        [SerializeField]
        private WeaponCardDetailIcon authorizeWeaponIcon001;
        [SerializeField]
        private WeaponCardDetailIcon authorizeWeaponIcon002;
        [SerializeField]
        private WeaponCardDetailIcon authorizeWeaponIcon003;
        [SerializeField]
        private WeaponCardDetailIcon authorizeWeaponIcon004;

        /// <summary>
        /// BaseJobStatusView初期化
        /// </summary>
        /// <param name="characterModel">表示するキャラクターModel</param>
        public void Init(CharacterModel characterModel)
        {
            // Each optional part is filled only when assigned, so a prefab may leave any of them
            // out; the four permitted-weapon icons have no such check and must all be assigned.
            if (this.jobNameValue != null)
            {
                this.jobNameValue.SetJobNameValueView(characterModel.Name);
            }
            if (this.levelValue != null)
            {
                // The second argument is true only for a model whose CharacterDataId is 0.
                this.levelValue.SetLevelValueView(characterModel.Level, characterModel.CharacterDataId == 0);
            }
            if (this.jobLevelMaxValue != null)
            {
                this.jobLevelMaxValue.SetLevelMaxValueView(characterModel.MaxLevel);
            }
            if (this.favoriteWeaponIcon != null)
            {
                this.favoriteWeaponIcon.SetWeaponCardDetailIconView(characterModel.FavoriteWeapon);
            }
            this.SetAuthorizeWeaponIcon(characterModel.IsFrontRole);

            // The sprite arrives through SetCharacterImage once loading ends; the object must be
            // active for StartCoroutine to start the load.
            StartCoroutine(AriesSingleton<CharacterAssetLoader>.Instance.LoadCharacterSSprite(characterModel, this.SetCharacterImage));
        }

        public void SetCharacterImage(Sprite characterSprite)
        {
            if (this.characterImage != null)
            {
                this.characterImage.sprite = characterSprite;
            }
        }
        /// <summary>
        /// Init does not call this, so the limit-break icon needs a separate call; the same
        /// LimitBreakCount is passed as both arguments.
        /// </summary>
        public void SetLimitBreakIcon(CharacterModel characterModel)
        {
            if (this.limitBreakIcon != null)
            {
                this.limitBreakIcon.SetLimitBreakIconTypeView(characterModel.LimitBreakCount, characterModel.LimitBreakCount);
            }
        }
        public void SetAuthorizeWeaponIcon(bool isWeaponTypeFront)
        {
            // Front role fills slots 1 to 4 with sword, hammer, gun and spear; any other role gets
            // instrument, grimoire, talisman and stick.
            if (isWeaponTypeFront)
            {
                this.authorizeWeaponIcon001.SetWeaponCardDetailIconView((int)CardDetailType.Sword);
                this.authorizeWeaponIcon002.SetWeaponCardDetailIconView((int)CardDetailType.Hammer);
                this.authorizeWeaponIcon003.SetWeaponCardDetailIconView((int)CardDetailType.Gun);
                this.authorizeWeaponIcon004.SetWeaponCardDetailIconView((int)CardDetailType.Spear);
            }
            else
            {
                this.authorizeWeaponIcon001.SetWeaponCardDetailIconView((int)CardDetailType.Instrument);
                this.authorizeWeaponIcon002.SetWeaponCardDetailIconView((int)CardDetailType.Grimoire);
                this.authorizeWeaponIcon003.SetWeaponCardDetailIconView((int)CardDetailType.Talisman);
                this.authorizeWeaponIcon004.SetWeaponCardDetailIconView((int)CardDetailType.Stick);
            }
        }
    }
}
