/*
 * Fills a popup explaining why a job's limit break cannot go ahead, from a
 * JobLimitBreakErrorPopupData that carries the character model, a material item and the owned
 * count of that item. Show first runs the base popup display. It then copies the name, levels,
 * weapons and limit-break count into child views, and starts coroutines that set the job and item
 * sprites when their loaders call back. Last, it picks the error text: the material message when
 * the count is zero or less, overwritten by the level message when the job is below its maximum
 * level, so the level message wins when both apply. SetAuthorizeWeaponIcon fills the four weapon
 * slots from one of two fixed sets.
 */
using System;
using Alice.AssetBundle.Character;
using Alice.AssetBundle.Item;
using Alice.Model.Card;
using Alice.Model.Character;
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.View.Job
{
    /// <summary>
    /// 限界突破エラーポップアップView
    /// </summary>
    public class JobLimitBreakErrorPopup : PopupView
    {
        //--------------------------定数--------------------------

        /// <summary>
        /// マージ可能最低レベル
        /// </summary>
        private const int mergeMinimunLevel = 10;

        //--------------------------インスペクター--------------------------

        /// <summary>
        /// ジョブ画像
        /// </summary>
        [SerializeField, Header("ジョブ画像（共通prefab使用）")] private Image jobImage;

        /// <summary>
        /// 限界突破アイコン画像
        /// </summary>
        [SerializeField] private GameObject limitBreakIconImage;

        /// <summary>
        /// 限界突破テキスト
        /// </summary>
        [SerializeField] private Text limitBreakValueText;

        /// <summary>
        /// ジョブ名
        /// </summary>
        [Header("ジョブ名")]
        [SerializeField] private JobNameValue jobNameValue;

        /// <summary>
        /// ジョブレベル
        /// </summary>
        [Header("ジョブレベル/最大レベル")]
        [SerializeField] private JobLevelValue jobLevelValue;

        /// <summary>
        /// 最大ジョブレベル
        /// </summary>
        [SerializeField] private JobLevelMaxValue jobLevelMaxValue;

        /// <summary>
        /// Receives the "(現在Lv.…)" string that Show builds, with the current level colored by how
        /// it compares to mergeMinimunLevel.
        /// </summary>
        [SerializeField] private Text jobLevelValueText;
        
        /// <summary>
        /// 得意な武器
        /// </summary>
        [SerializeField, Header("得意武器アイコン")]
        private WeaponCardDetailIcon favoriteWeaponIcon;

        /// <summary>
        /// 装備可能な武器_01
        /// </summary>
        [Header("装備可能武器アイコン")]
        [SerializeField] private WeaponCardDetailIcon authorizeWeaponIcon001;

        /// <summary>
        /// 装備可能な武器_02
        /// </summary>
        [SerializeField] private WeaponCardDetailIcon authorizeWeaponIcon002;

        /// <summary>
        /// 装備可能な武器_03
        /// </summary>
        [SerializeField] private WeaponCardDetailIcon authorizeWeaponIcon003;

        /// <summary>
        /// 装備可能な武器_04
        /// </summary>
        [SerializeField] private WeaponCardDetailIcon authorizeWeaponIcon004;

        /// <summary>
        /// JOB解放レベル
        /// </summary>
        [Header("限界突破可能レベル")]
        [SerializeField] private JobLevelValue jobLimitBreakLevelValue;

        /// <summary>
        /// アイテム画像
        /// </summary>
        [SerializeField, Header("アイテム（共通prefab使用）")]
        private Image materialItemImage;

        /// <summary>
        /// アイテム名
        /// </summary>
        [SerializeField] private Text itemNameValueText;

        /// <summary>
        /// アイテム所持数
        /// </summary>
        [SerializeField] private Text itemCountValueText;

        /// <summary>
        /// マージ変化数値
        /// </summary>
        [SerializeField] private Text materialCountValueText;

        /// <summary>
        /// アイテム数マスク画像
        /// </summary>
        [SerializeField] private Image materialItemMaskImage;

        /// <summary>
        /// 残りアイテム数
        /// </summary>
        [SerializeField] private CanvasGroup itemLeftValueCanvasGroup;

        /// <summary>
        /// アイテム不足数
        /// </summary>
        [SerializeField] private Text itemNoLeftValueText;

        /// <summary>
        /// 不足数
        /// </summary>
        [SerializeField] private Text itemLeftValueText;

        /// <summary>
        /// エラー文言
        /// </summary>
        [SerializeField, Header("エラー文言")]
        private Text errorMessage;

        //--------------------------初期化--------------------------

        public JobLimitBreakErrorPopup()
        {
        }
        
        /// <summary>
        /// 表示処理
        /// </summary>
        /// <param name="container">コンテナ</param>
        /// <param name="data">「ジョブ限界突破確認ポップアップデータ」、「ジョブ限界突破エラーポップアップデータ」</param>
        /// <param name="action">Action</param>
        /// <typeparam name="T">Type</typeparam>
        public override void Show<T>(Transform container, T data, Action action)
        {
            // The `as` cast yields null for any other data type, and every later access through
            // useData would then throw, so callers must pass a JobLimitBreakErrorPopupData.
            var useData = data as JobLimitBreakErrorPopupData;

            // The base display runs before any field is filled; the lines below only write into
            // child views and text.
            base.Show(container, data, action);

            // ジョブ名
            jobNameValue.SetJobNameValueView(useData.characterModel.Name);

            // ジョブレベル
            jobLevelValue.SetLevelValueView(useData.characterModel.Level);

            // 最大ジョブレベル
            jobLevelMaxValue.SetLevelMaxValueView(useData.characterModel.MaxLevel);

            // 得意武器
            favoriteWeaponIcon.SetWeaponCardDetailIconView(useData.characterModel.FavoriteWeapon);

            // 装備可能武器
            SetAuthorizeWeaponIcon(useData.characterModel.IsFrontRole);

            // ジョブ解放レベル
            jobLimitBreakLevelValue.SetLevelValueView(useData.characterModel.MaxLevel);

            // The badge is hidden for a count of zero, but the text below is still written (as
            // "0"), so it stays correct if the badge is turned on later.
            limitBreakIconImage.SetActive(useData.characterModel.LimitBreakCount > 0);
            limitBreakValueText.text = useData.characterModel.LimitBreakCount.ToString();
            
            // The sprite is assigned inside the callback, so the image keeps whatever sprite it
            // had until the loader invokes it.
            StartCoroutine(CharacterAssetLoader.Instance.LoadCharacterIconSprite(useData.characterModel,
                                                                                 x => jobImage.sprite = x));

            // アイテム画像
            StartCoroutine(ItemAssetLoader.Instance.LoadItemSprite(useData.itemMstModel,
                                                                   x => materialItemImage.sprite = x));

            // アイテム名
            itemNameValueText.text = useData.itemMstModel.Name;

            // アイテム所持数
            itemCountValueText.text = useData.itemCount.ToString("#,0");

            // The label is built in three appends. For example, Level 9 is below mergeMinimunLevel
            // (10), so the result is "(現在Lv.<color=#B42F00FF>9</color>)", while Level 10 takes the
            // other color.
            jobLevelValueText.text = $"(現在Lv.";
            if (useData.characterModel.Level >= mergeMinimunLevel)
            {
                jobLevelValueText.text += $"<color=#382F28FF>{useData.characterModel.Level}</color>";
            }
            else
            {
                jobLevelValueText.text += $"<color=#B42F00FF>{useData.characterModel.Level}</color>";
            }
            jobLevelValueText.text += $")";

            // A count of zero or less switches the material area to its shortage state: mask on,
            // the "no left" text hidden, full opacity and a shortfall value shown.
            if (useData.itemCount <= 0)
            {
              errorMessage.text = "由於素材不足，無法進行突破界限";
              materialItemMaskImage.gameObject.SetActive(true);
              itemNoLeftValueText.gameObject.SetActive(false);
              itemLeftValueCanvasGroup.alpha = 1.0f;
              // The interpolation formats the constant 1 with "#,0", so this always writes "1"
              // inside the color tag, whatever itemCount is.
              itemLeftValueText.text = $"<color=#B42F00FF>" + $"{1:#,0}" + "</color>";           
            }
            else
            {
                // With material in hand, the shortfall text is hidden and the remaining-count
                // group is dimmed to half opacity.
                itemLeftValueText.gameObject.SetActive(false);
                materialItemMaskImage.gameObject.SetActive(false);
                itemNoLeftValueText.gameObject.SetActive(true);
                itemLeftValueCanvasGroup.alpha = 0.5f;
            }
            
            // This check runs after the material check and overwrites errorMessage, so a job below
            // MaxLevel always shows the level message. When the level is at max and material is
            // present, errorMessage keeps its previous text.
            if (useData.characterModel.Level < useData.characterModel.MaxLevel)
            {
                errorMessage.text = "由於未達到MAX等級，無法進行突破界限";
            }
            else
            {
                // SetTextColor is called only when Level has reached MaxLevel.
                jobLimitBreakLevelValue.SetTextColor();
            }
        }

        /// <summary>
        /// 装備可能武器表示
        /// </summary>
        /// <param name="isWeaponTypeFront"></param>
        public void SetAuthorizeWeaponIcon(bool isWeaponTypeFront)
        {
            // Front-role jobs get the first set of four weapon types, all others the second; each
            // slot receives the enum value cast to int.
            if (isWeaponTypeFront)
            {
                authorizeWeaponIcon001.SetWeaponCardDetailIconView((int)CardDetailType.Sword);
                authorizeWeaponIcon002.SetWeaponCardDetailIconView((int)CardDetailType.Hammer);
                authorizeWeaponIcon003.SetWeaponCardDetailIconView((int)CardDetailType.Gun);
                authorizeWeaponIcon004.SetWeaponCardDetailIconView((int)CardDetailType.Spear);
            }
            else
            {
                authorizeWeaponIcon001.SetWeaponCardDetailIconView((int)CardDetailType.Instrument);
                authorizeWeaponIcon002.SetWeaponCardDetailIconView((int)CardDetailType.Grimoire);
                authorizeWeaponIcon003.SetWeaponCardDetailIconView((int)CardDetailType.Talisman);
                authorizeWeaponIcon004.SetWeaponCardDetailIconView((int)CardDetailType.Stick);
            }
        }
    }
}
