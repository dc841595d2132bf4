/*
 * Fills the quest map heading from a QuestAreaMenuModel: the map name, the level display and the
 * two movie buttons. Awake hides both movie buttons, and SetQuestMapTitleView later shows each one
 * only if the model's movie data allows it.
 */
using Alice.Model.QuestOutBattle;
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    public class QuestMapMenuHeading : MonoBehaviour
    {
        [SerializeField]
        private QuestMapNameValue questMapNameValue;

        [SerializeField]
        private QuestMapLevel questMapLevel;

        [SerializeField]
        private QuestNoticeMovieButton questNoticeMovieButton;

        [SerializeField]
        private QuestIntroductionMovieButton questIntroductionMovieButton;

        private void Awake()
        {
            questNoticeMovieButton.gameObject.SetActive(false);
            questIntroductionMovieButton.gameObject.SetActive(false);
        }

        /// <summary>
        /// Heading設定
        /// </summary>
        /// <param name="questAreaMenuModel"></param>
        public void SetQuestMapTitleView(QuestAreaMenuModel questAreaMenuModel)
        {
            // Name and level come from the map master model and the movie buttons read
            // QuestAreaMovieDataModel, so the model must carry both.
            questMapNameValue.SetQuestMapNameValueView(questAreaMenuModel.AliceQuestMapMstModel.Name);
            questMapLevel.Initialize(questAreaMenuModel);
            SetNoticeMovieButton(questAreaMenuModel);
            SetIntroductionMovieButton(questAreaMenuModel);
        }

        /// <summary>
        /// お知らせ
        /// </summary>
        /// <param name="questAreaMenuModel"></param>
        private void SetNoticeMovieButton(QuestAreaMenuModel questAreaMenuModel)
        {
            // Active exactly when CanShowNoticeMovie is true, so a later call with a model that
            // disallows it hides the button again.
            questNoticeMovieButton.gameObject.SetActive(questAreaMenuModel.QuestAreaMovieDataModel.CanShowNoticeMovie);
        }

        /// <summary>
        /// 紹介
        /// </summary>
        /// <param name="questAreaMenuModel"></param>
        private void SetIntroductionMovieButton(QuestAreaMenuModel questAreaMenuModel)
        {
            questIntroductionMovieButton.gameObject.SetActive(questAreaMenuModel.QuestAreaMovieDataModel.CanShowIntroductionMovie);
        }
    }
}
