/*
 * One mission row. SetUI stores the mission ID, title ID and priority, and works out progress from
 * the player's count against the required count. That progress drives the count text, the gauge
 * width, and which of the detail and claim buttons shows. The list views and buttons read the
 * stored IDs, priority and completion flag. RewardIconImage takes its sprite from the reward
 * object view.
 */
using Alice.Model.Mission;
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.View.Mission
{
    /// <summary>
    /// ミッションのリストにあったアイテム
    /// </summary>
    public class MissionItemView : MonoBehaviour
    {
        private const string conditionCountStr          = "{0}/{1}";

        [SerializeField]
        private Text missionTitleValueText              = null;

        [SerializeField]
        private Text conditionsCountValueText           = null;

        [SerializeField]
        private RectTransform conditionsCountGaugeTransForm = null;

        [SerializeField]
        private GameObject completeStamp                = null;

        [SerializeField]
        private Button getRewardButton                  = null;

        [SerializeField]
        private Button descriptionButton                = null;

        [SerializeField]
        private GameObject clearEffect                  = null;

        [SerializeField]
        private ObjectPartView objectPartView           = null;

        private int missionMstId;

        private int missionTitleMstId;

        private bool isCompleted = false;

        private int priority;

        /// <summary>
        /// Gauge width at full progress; the gauge is drawn at this value times the progress rate.
        /// </summary>
        private float conditionsCountGaugeMaxWidthSize  = 256f;

        public Sprite RewardIconImage
        {
            get
            {
                return objectPartView.GetImageSprite();
            }
        }

        public int MissionMstId => missionMstId;
        public int MissionTitleMstId => missionTitleMstId;
        public bool IsCompleted => isCompleted;
        public int Priority => priority;

        public void SetObjectView(MissionMstModel missionMstModel)
        {
            objectPartView.SetData(missionMstModel.missionMstRecord.objectType, missionMstModel.missionMstRecord.objectId, missionMstModel.missionMstRecord.num);
            objectPartView.Instantiate(ObjectPartView.ObjectImageSize.M);
        }

        /// <summary>
        /// UIのセッティング
        /// タブ区分する必要がないです当分。
        /// </summary>
        /// <param name="missionMstModel"></param>
        /// <param name="missionDataModel"></param>
        public void SetUI(MissionMstModel missionMstModel, MissionDataModel missionDataModel)
        {
            missionMstId        = missionMstModel.missionMstRecord.missionMstId;
            missionTitleMstId   = missionMstModel.missionMstRecord.missionTitleMstId;
            priority            = missionMstModel.missionMstRecord.priority;

            //ミッションの状態　現時点の状態
            int nowCount        = (missionDataModel != null) ? Mathf.Clamp(missionDataModel.missionDataRecord.count, 0, missionMstModel.missionMstRecord.conditionsCount) : 0;
            //達成率を求める
            float rate          = (missionMstModel.missionMstRecord.conditionsCount) != 0? (float)nowCount / missionMstModel.missionMstRecord.conditionsCount : 0f;
            // Completion needs a rate of exactly 1, which holds only when the clamped count equals
            // the required count, as in 10/10.
            isCompleted         = rate == 1f;
            //報酬のOjbectViewを設定
            SetObjectView(missionMstModel);
            //ミッション内容
            missionTitleValueText.text = missionMstModel.missionMstRecord.title;
            //ミッションの進捗
            conditionsCountValueText.text = string.Format(conditionCountStr, nowCount.ToString("#,0"), missionMstModel.missionMstRecord.conditionsCount.ToString("#,0"));
            // 「詳細」ボタンと「受け取り」ボタン
            descriptionButton.gameObject.SetActive(!isCompleted);
            getRewardButton.gameObject.SetActive(isCompleted);
            // 「コンプリートのスタンプ」設定
            completeStamp.gameObject.SetActive(isCompleted);
            clearEffect.gameObject.SetActive(isCompleted);
            //ゲージのSetting
            var size = conditionsCountGaugeTransForm.sizeDelta;
            // Example: with 3 of 4 done, the gauge is 256 × 0.75 = 192 wide.
            size.x = conditionsCountGaugeMaxWidthSize * rate;
            conditionsCountGaugeTransForm.sizeDelta = size;
        }
    }
}
