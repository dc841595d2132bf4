/*
 * Shows a popup that describes a quest boss enemy. Show opens the popup, unpacks an InitialData
 * holder and passes its two models to Initialize. Initialize fills six star-rating texts, the
 * attribute icon, the name, the kind label and the description from the enemy master model, and
 * looks the kind label up in the config model by the enemy's kind id. The large boss sprite
 * arrives later through a coroutine, so the image can stay empty for a while after the popup
 * opens.
 */
using Alice.AssetBundle.Common;
using Alice.AssetBundle.Enemy;
using Alice.Config;
using Alice.Model.Card;
using Alice.Model.Common;
using Alice.Model.Config;
using Alice.Model.QuestBattle;
using Alice.View.Common;
using Aries.Common;
using Aries.Coroutines;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;


namespace Alice.View.QuestOutBattle
{
    public class QuestStageBossEnemyConfirmPopup : PopupView
    {
        /// <summary>
        /// Filled and empty marks used by GetRankString; each rating line is MaxRankCount
        /// characters long.
        /// </summary>
        private const char RankChar = '★';
        private const char EmptyRankChar = '☆';
        private const int MaxRankCount = 5;

        [SerializeField]
        private Image attributeIcon;

        [SerializeField]
        private Text stageBossEnemyNameValueText;

        [SerializeField]
        private Text stageBossEnemyTypeValueText;

        [SerializeField]
        private Image bossImage;

        [SerializeField]
        private Text attackValueText;
        [SerializeField]
        private Text defenceValueText;
        [SerializeField]
        private Text magicAttackValueText;
        [SerializeField]
        private Text magicDefenceValueText;
        [SerializeField]
        private Text attackSpeedValueText;
        [SerializeField]
        private Text attackRangeValueText;

        [SerializeField]
        private HyphenationTextComponent bossDescription;


        /// <summary>
        /// data must be an InitialData instance, because any other type becomes null through the as
        /// cast and Initialize then fails on its first field access. DoShow runs before the texts
        /// are set, so the popup is opened and filled in the same call.
        /// </summary>
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            DoShow(container, action);

            var initialData = data as InitialData;

            Initialize(initialData.questEnemyMstModel, initialData.questEnemyConfigModel);
        }


        /// <summary>
        /// Builds a fixed-width star bar of rank filled marks followed by maxRank - rank empty
        /// ones, so rank 3 with maxRank 5 gives three filled marks and then two empty ones. rank
        /// must lie between 0 and maxRank, because a negative count makes the string constructor
        /// throw.
        /// </summary>
        private string GetRankString(int rank, int maxRank)
        {
            return new string(RankChar, rank) + new string(EmptyRankChar, maxRank - rank);
        }

        // ボス名特徴等を初期化
        public void Initialize(QuestEnemyMstModel questEnemyMstModel, QuestEnemyConfigModel questEnemyConfigModel)
        {
            //---パラメーター
            attackValueText.text = GetRankString(questEnemyMstModel.InfoAttack, MaxRankCount);
            defenceValueText.text = GetRankString(questEnemyMstModel.InfoDefence, MaxRankCount);
            magicAttackValueText.text = GetRankString(questEnemyMstModel.InfoMagicAttack, MaxRankCount);
            magicDefenceValueText.text = GetRankString(questEnemyMstModel.InfoMagicDefence, MaxRankCount);
            attackSpeedValueText.text = GetRankString(questEnemyMstModel.InfoAttackSpeed, MaxRankCount);
            attackRangeValueText.text = GetRankString(questEnemyMstModel.InfoAttackArea, MaxRankCount);

            // The enemy's attribute number is cast straight to CardAttribute, so enemies and cards
            // share one attribute numbering.
            attributeIcon.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetAttributeImage((CardAttribute)questEnemyMstModel.Attribute);

            //--ボス情報
            stageBossEnemyNameValueText.text = questEnemyMstModel.Name;
            stageBossEnemyTypeValueText.text = questEnemyConfigModel.GetKindNameByKindId(questEnemyMstModel.Kind);
            bossDescription.SetText(questEnemyMstModel.InfoDetail);

            // The callback checks bossImage against null because the popup can be destroyed before
            // loading ends, and Unity reports destroyed objects as null.
            AriesCoroutine.Process(AriesSingleton<EnemyAssetLoader>.Instance.LoadEnemyLSprite(questEnemyMstModel, (sprite) =>
            {
                if (bossImage == null)
                {
                    return;
                }
                bossImage.sprite = sprite;
            }));
        }

        /// <summary>
        /// Carries the enemy master model and the enemy config model through Show's generic data
        /// parameter.
        /// </summary>
        public class InitialData
        {
            public QuestEnemyMstModel questEnemyMstModel;

            public QuestEnemyConfigModel questEnemyConfigModel;

            public InitialData(QuestEnemyMstModel questEnemyMstModel, QuestEnemyConfigModel questEnemyConfigModel)
            {
                this.questEnemyMstModel = questEnemyMstModel;
                this.questEnemyConfigModel = questEnemyConfigModel;
            }
        }
    }
}
