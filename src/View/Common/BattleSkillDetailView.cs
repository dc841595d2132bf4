/*
 * Shows a skill detail popup. Init fills the texts from skill master data, slides the panel up
 * from y = -170 and fades the canvas group in over 0.4 s. The next mouse button release seen in
 * Update slides it back down, fades it out over 0.2 s, then disables the background and destroys
 * the object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections;
using DG;
using DG.Tweening;
using Alice.Model.Skill;
using Aries.Common;

namespace Alice.View.Common
{
    /// <summary>
    /// スキルの詳細ビュー
    /// </summary>
    public class BattleSkillDetailView : MonoBehaviour
    {
        [SerializeField] private Transform detailView;

        [SerializeField] private Image background;

        // 詳細表示枠のサイズ調整用
        [SerializeField] private DetailPopupFrameSize frameSet;

        [SerializeField] private CanvasGroup canvasGroup;

        [SerializeField] private Text skillNameText;

        [SerializeField] private Text skillTargetAndTime;

        [SerializeField] private Text skillNeedSp;

        [SerializeField] private Text skillDescription;

        /// <summary>
        /// True from Init until the first release, so the close sequence runs only once and never
        /// before Init.
        /// </summary>
        private bool isCreate = false;

        /// <summary>
        /// Fade duration in seconds. FadeAnimation reads it every frame, so it is set before each
        /// fade starts.
        /// </summary>
        private float appearSpeed = 0.1f;

        private void Update()
        {
            if(isCreate && Input.GetMouseButtonUp(0))
            {
                isCreate = false;
                detailView.DOLocalMove(new Vector3(0.0f, -170.0f, 0.0f), 0.5f).SetEase(Ease.OutQuart);
                appearSpeed = 0.2f;
                Action action = () =>
                {
                    background.enabled = false;
                    Destroy(gameObject);
                };
                StartCoroutine(FadeAnimation(1.0f, 0.0f, action));
            }
        }

        /// <summary>
        /// スキル詳細ページ初期化
        /// </summary>        
        public void Init(int skillMstId)
        {
            isCreate = true;
            SkillDataInput(skillMstId);
            // 背景を有効化
            background.enabled = true;
            detailView.localPosition = new Vector3(0.0f, -170.0f, 0.0f);
            detailView.DOLocalMove(new Vector3(0.0f, 0.0f, 0.0f), 0.5f).SetEase(Ease.OutQuart);
            appearSpeed = 0.4f;
            StartCoroutine(FadeAnimation(0.0f, 1.0f));
        }

        // フェード
        private IEnumerator FadeAnimation(float startAlpha, float endAlpha, Action callback = null)
        {
            var time = 0.0f;
            // Alpha follows elapsed time over the duration; Mathf.Lerp clamps past 1. The wait
            // continues while time is at most the duration, so the frame that passes it sets
            // endAlpha exactly.
            yield return new WaitWhile(() =>
            {
                time += Time.deltaTime;
                canvasGroup.alpha = Mathf.Lerp(startAlpha, endAlpha, time / appearSpeed);
                return time <= appearSpeed;
            });

            // The callback runs only after the fade completes; on close it destroys this object.
            if (!ReferenceEquals(callback, null))
            {
                callback();
            }
        }

        /// <summary>
        /// データ入力
        /// </summary>
        private void SkillDataInput(int skillMstId)
        {
            // SkillMstModelの取得
            var infoModel = AriesSingleton<SkillMstModelRepository>.Instance.GetBySkillId(skillMstId);
            skillNameText.text = infoModel.Name;
            // Target type and SP cost share one rich-text line, and the SP cost is also written
            // alone to skillNeedSp.
            var data = "<color=white> 效果對象：</color>" + infoModel.TypeLabel + "  <color=white> 消費SP：</color>" + infoModel.Sp.ToString() + "\n";
            skillTargetAndTime.text = data;
            skillNeedSp.text = infoModel.Sp.ToString();
            skillDescription.text = infoModel.Description;
        }
    }
}
