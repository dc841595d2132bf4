/*
 * Self-closing detail panel for an ultimate skill, animated with DOTween. Init fills the name and
 * description from the art master, then scales the panel from 1.1 down to 1 while fading it in.
 * After that, the next left-button release seen in Update runs the reverse. The panel scales back
 * to 1.1 and fades to 0, and on completion the background is hidden and the object destroyed.
 */
using Alice.Model.Art;
using Aries.Common;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;

namespace Alice.View.GvgBattle
{
    public class GvgBattleUltimateSkillDetailView : MonoBehaviour
    {
        [SerializeField]
        private Transform detailView;
        [SerializeField]
        private Image background;
        [SerializeField]
        private Common.DetailPopupFrameSize frameSet;
        [SerializeField]
        private CanvasGroup canvasGroup;
        [SerializeField]
        private Text skillNameText;
        [SerializeField]
        private Text skillDescriptionText;

        /// <summary>
        /// True between Init and the first mouse release; it keeps the closing animation from
        /// starting more than once.
        /// </summary>
        private bool isCreate;

        /// <summary>
        /// Duration in seconds shared by the scale and fade tweens, so both finish together.
        /// </summary>
        private float appearSpeed = 0.2f;

        void Update()
        {
            // A release of mouse button 0 anywhere on screen closes the panel, not only one over
            // the panel.
            if (isCreate && Input.GetMouseButtonUp(0))
            {
                isCreate = false;
                detailView.DOScale(Vector3.one * 1.1f, appearSpeed)
                .SetEase(Ease.OutQuart);
                FadeAnimationTween(1, 0, false);
            }
        }

        public void Init(int ultimateSkillMstId)
        {
            isCreate = true;
            SkillDataInput(ultimateSkillMstId);
            background.enabled = true;
            detailView.localScale = Vector3.one * 1.1f;
            detailView.DOScale(Vector3.one, appearSpeed)
            .SetEase(Ease.OutQuart);
            FadeAnimationTween(0, 1, true);
        }

        void FadeAnimationTween(float startAlpha, float endAlpha, bool isView)
        {
            // Alpha is set to the start value first, so the fade begins from a known state
            // whatever an earlier tween left.
            canvasGroup.alpha = startAlpha;
            canvasGroup.DOFade(endAlpha, appearSpeed)
            .SetEase(Ease.OutSine)
            .OnComplete(() => {
                // Only the closing call (isView false) tears down; the opening call simply ends
                // fully visible.
                if (!isView)
                {
                    background.enabled = false;
                    Destroy(gameObject);
                }
            });
        }

        private void SkillDataInput(int ultimateSkillMstId)
        {
            Debug.Log("SkillDataInput ".WithColor("lime") + ultimateSkillMstId);

            // マスタデータ取得
            var ultimateSkillMstModel = AriesSingleton<ArtMstModelRepository>.Instance.GetByArtId(ultimateSkillMstId);
            if (ultimateSkillMstModel == null || !ultimateSkillMstModel.isMstExist) { return; }

            // データ表示
            skillNameText.text = ultimateSkillMstModel.Name;
            skillDescriptionText.text = ultimateSkillMstModel.Description;
            // Frame height is sized from the description's character count using the "Skill"
            // setting.
            frameSet.SetHeight(ultimateSkillMstModel.Description.Length, "Skill");
        }
    }
}
