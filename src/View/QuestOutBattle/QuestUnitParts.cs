/*
 * Fills one cell of an EnhancedScroller list of joinable quest stages from a QuestJoinStageModel.
 * SetQuestUnitView writes the button data and the texts, then starts an asynchronous load of the
 * boss sprite. It then runs three helpers in a fixed order. The tag helper picks a map-type tag.
 * The not-join helper may replace that tag with its locked variant and dim the cell. The count
 * helper fills in the number for each weapon. The tag array is indexed by position, so its order
 * in the inspector matters.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using Alice.AssetBundle.Enemy;
using Alice.Config.QuestMenu;
using Alice.Model.QuestOutBattle;
using Aries.Common;
using Aries.Coroutines;

namespace Alice.View.QuestOutBattle
{
    public class QuestUnitParts : EnhancedScrollerCellView
    {
        // クエスト名
        [Header("クエスト名")]
        [SerializeField] private Text questStageNameValueText;

        // フレンド名
        [Header("フレンド名")]
        [SerializeField] private Text friendUserNameValueText;

        // ボス画像
        [Header("ボス画像")]
        [SerializeField] private Image questListBossImage;

        // 難易度
        [Header("難易度")]
        [SerializeField] private Text questStageLevelValueText;

        // 行動力
        [Header("行動力")]
        [SerializeField] private Text questStageApValueText;

        /// <summary>
        /// Seven-slot arrays. The initializers set only the default length, which serialized
        /// inspector data can override.
        /// </summary>
        [Header("参加中役割")]
        public Text[] jobRoleTypeValueTextList = new Text[7];

        public int[] jobRoleTypeList = new int[7];

        [Header("刀剣")]
        //刀剣
        [SerializeField] private Text weaponIcon005CountValueText;

        [Header("槍")]
        //槍
        [SerializeField] private Text weaponIcon008CountValueText;

        [Header("ハンマー")]
        //ハンマー
        [SerializeField] private Text weaponIcon006CountValueText;

        [Header("楽器")]
        //楽器
        [SerializeField] private Text weaponIcon001CountValueText;

        [Header("魔書")]
        //魔書
        [SerializeField] private Text weaponIcon002CountValueText;

        [SerializeField, Header("杖")]
        //杖
        private Text weaponIcon004CountValueText;

        [SerializeField, Header("弓")]
        //弓
        private Text weaponIcon007CountValueText;

        [Header("参戦不可")]
        [SerializeField] private GameObject unitQuestBlackBackGround;
        [SerializeField] private Text friendListNotExpText;

        /// <summary>
        /// Tag slots are read by index: 0 is normal, 1 is normal and not joinable, 2 is event, 3 is
        /// event and not joinable. The array needs at least four entries whenever these map types
        /// occur.
        /// </summary>
        [SerializeField, Header("クエストタグ")]
        private GameObject[] unitQuestListTag;

        // 自身のObject高さを変更するLayoutElement
        [SerializeField] private LayoutElement layoutElement = null;

        // クエスト参加可能ボタン
        [SerializeField] private QuestJoinStageSelectButton questJoinStageSelectButton = null;

        // クエスト詳細ボタン
        [SerializeField] private QuestBossDetailPopupButton questBossDetailPopupButton;

        private int questDataId;

        public void SetQuestUnitView(QuestJoinStageModel questJoinStageModel)
        {
            questJoinStageSelectButton.SetQuestDataId(questJoinStageModel.QuestJoinStageDataModel.QuestDataId);

            questBossDetailPopupButton.Set(questJoinStageModel.BossQuestEnemyMstModel, questJoinStageModel.QuestEnemyConfigModel);

            questStageNameValueText.text = questJoinStageModel.StageName;

            friendUserNameValueText.text = questJoinStageModel.QuestJoinStageDataModel.Name;

            questStageLevelValueText.text = questJoinStageModel.QuestJoinStageDataModel.QuestLevel.ToString();

            questStageApValueText.text = questJoinStageModel.QuestJoinStageDataModel.QuestUseStamina.ToString();

            //Bossの初期化
            AriesCoroutine.Process(EnemyAssetLoader.Instance.LoadEnemySSprite(questJoinStageModel.BossQuestEnemyMstModel,
            (sprite) =>
            {
                // The sprite arrives after the load finishes, and by then the cell may have been
                // destroyed. Unity's overloaded null check on the destroyed Image stops the
                // assignment in that case.
                if (questListBossImage == null)
                {
                    return;
                }
                questListBossImage.sprite = sprite;
            }));

            // Order matters. The not-join step clears the tag chosen here and sets its locked
            // variant. If these calls were swapped, a locked cell would show the joinable tag.
            SetQuestTag(questJoinStageModel.AliceQuestMapMstModel.MapType);
            SetNotJoinQuestBg(questJoinStageModel);
            SetJobRoleTypeNum(questJoinStageModel.QuestJoinStageDataModel);
        }

        /// <summary>
        /// Hides every tag, then shows slot 0 for normal maps or slot 2 for event maps. Any other
        /// map type leaves all tags hidden.
        /// </summary>
        private void SetQuestTag(QuestMapType mapType)
        {
            foreach (GameObject quest in unitQuestListTag)
            {
                quest.SetActive(false);
            }

            switch (mapType)
            {
                case QuestMapType.Normal:
                    unitQuestListTag[0].SetActive(true);
                    break;
                case QuestMapType.Event:
                    unitQuestListTag[2].SetActive(true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A joinable stage enables the select button component and hides the dark overlay.
        /// Otherwise the button component is disabled, the overlay and the model's reason text are
        /// shown, and the tag switches to slot 1 or slot 3. The reason text is written only in the
        /// locked case, so a joinable cell keeps its previous text under the hidden overlay.
        /// </summary>
        private void SetNotJoinQuestBg(QuestJoinStageModel questJoinStageModel)
        {
            if (questJoinStageModel.QuestJoinStageDataModel.IsJoin)
            {
                questJoinStageSelectButton.enabled = true;
                unitQuestBlackBackGround.SetActive(false);
            }
            else
            {
                foreach (var quest in unitQuestListTag)
                {
                    quest.SetActive(false);
                }
                questJoinStageSelectButton.enabled = false;
                unitQuestBlackBackGround.SetActive(true);
                friendListNotExpText.text = questJoinStageModel.getNotJoinText();

                switch (questJoinStageModel.AliceQuestMapMstModel.MapType)
                {

                    case QuestMapType.Normal:
                        unitQuestListTag[1].SetActive(true);
                        break;
                    case QuestMapType.Event:
                        unitQuestListTag[3].SetActive(true);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Each Text field shows one weapon count from the data model. The numeric suffixes in the
        /// field names do not follow any order, so match each field by the property it reads; for
        /// example, weaponIcon007 shows Gun.
        /// </summary>
        private void SetJobRoleTypeNum(QuestJoinStageDataModel questJoinStageDataModel)
        {
            weaponIcon005CountValueText.text = questJoinStageDataModel.Sword.ToString();

            weaponIcon008CountValueText.text = questJoinStageDataModel.Spear.ToString();

            weaponIcon006CountValueText.text = questJoinStageDataModel.Hammer.ToString();

            weaponIcon001CountValueText.text = questJoinStageDataModel.Instrument.ToString();

            weaponIcon002CountValueText.text = questJoinStageDataModel.Grimoire.ToString();

            weaponIcon004CountValueText.text = questJoinStageDataModel.Stick.ToString();

            weaponIcon007CountValueText.text = questJoinStageDataModel.Gun.ToString();
        }

        /// <summary>
        /// Objectの高さを返します
        /// </summary>
        public float CheckObjectHeight()
        {
            // Returns the LayoutElement's configured preferred height, not the height the
            // RectTransform actually renders at.
            return layoutElement.preferredHeight;
        }
    }
}
