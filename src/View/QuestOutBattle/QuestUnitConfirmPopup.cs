/*
 * Confirmation popup for a quest area. Show accepts an InitData payload, fills in the boss name,
 * the boss image, the story text and two progress percentages, and then opens through the base
 * popup. A payload of any other type is ignored, and the popup is then not shown. Each percentage
 * setter also toggles a completed marker, which appears only at exactly 100.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Character;
using Alice.Model.QuestOutBattle;
using Alice.View.Common;

namespace Alice.View.QuestOutBattle
{
    public class QuestUnitConfirmPopup : PopupView
    {
        // ボス名
        [SerializeField] private QuestCharacterNameValue questCharacterNameValue;

        // キャラクター
        [SerializeField] private QuestCharacter questCharacterImage;

        // エリアキャラクターリスト
        [SerializeField] private GameObject[] questMapCharacterImageList;

        // ステージ物語
        [SerializeField] private QuestUnitStoryValue questUnitStoryValue;

        // ステージ達成度
        [SerializeField] private Text stagePercentValueText;

        // 達成
        [SerializeField] private GameObject stageCompleteImage;

        // ミッション達成度
        [SerializeField] private Text missionPercentValueText;

        // 達成
        [SerializeField] private GameObject missionCompleteImage;

        /// <summary>
        /// Bundles the four values that Show needs, so they can travel through the generic data
        /// parameter of the base popup.
        /// </summary>
        public class InitData
        {
            public CharacterModel characterModel; //ボスの初期化用
            public Sprite characterSprite;       //ボスの初期化用
            public QuestAreaCharacterPercentModel questAreaCharacterPercentModel;
            public string areaWindowText;

            public InitData(CharacterModel characterModel, Sprite characterSprite, QuestAreaCharacterPercentModel questAreaCharacterPercentModel, string areaWindowText)
            {
                this.characterModel = characterModel;
                this.characterSprite = characterSprite;
                this.questAreaCharacterPercentModel = questAreaCharacterPercentModel;
                this.areaWindowText = areaWindowText;
            }
        }

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            if (data is InitData)
            {
                InitData initData = data as InitData;

                //ボスの設定
                this.Initialize(
                   initData.characterModel,
                   initData.characterSprite,
                   initData.questAreaCharacterPercentModel,
                   initData.areaWindowText,
                   0);

                // The base popup opens even when Initialize returned early on a null argument. In
                // that case the fields keep whatever they showed before.
                base.Show(container, data, action);
            }
        }

        /// <summary>
        /// Returns with no changes if the character, the sprite or the percent model is null. The
        /// story text is not checked and is passed straight to the story view. The steps run in
        /// order, so a failure partway leaves the earlier fields updated.
        /// </summary>
        public void Initialize(
            CharacterModel characterModel,
            Sprite characterSprite,
            QuestAreaCharacterPercentModel questAreaCharacterPercentModel,
            string areaWindowText,
            int characterNum
        )
        {
            if (characterModel == null)
                return;
            if (characterSprite == null)
                return;

            if (questAreaCharacterPercentModel == null)
                return;

            questCharacterNameValue.SetQuestCharacterNameValueView(characterModel.CharacterUniqueEnglishName);

            questCharacterImage.SetQuestCharacterImageView(characterSprite);

            questUnitStoryValue.SetQuestUnitStoryValueView(areaWindowText);

            SetStagePercentValueView(questAreaCharacterPercentModel.AreaPercent);

            SetMissionPercentValueView(questAreaCharacterPercentModel.MissionPercent);
        }

        /// <summary>
        /// A negative value is logged and ignored, which leaves the previous text and marker in
        /// place. Any other value is shown as is. For example, 100 shows "100%" with the completed
        /// marker, while 120 shows "120%" without it.
        /// </summary>
        public void SetStagePercentValueView(int stagePercentValueNum)
        {
            if (stagePercentValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            if (stagePercentValueNum == 100)
            {
                stageCompleteImage.SetActive(true);
            }
            else
            {
                stageCompleteImage.SetActive(false);
            }

            stagePercentValueText.text = stagePercentValueNum + "%";
        }

        /// <summary>
        /// Follows the same rules as the stage setter, applied to the mission text and the mission
        /// completed marker.
        /// </summary>
        public void SetMissionPercentValueView(int missionPercentValueNum)
        {
            if (missionPercentValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            if (missionPercentValueNum == 100)
            {
                missionCompleteImage.SetActive(true);
            }
            else
            {
                missionCompleteImage.SetActive(false);
            }

            missionPercentValueText.text = missionPercentValueNum + "%";
        }
    }
}
