/*
 * Updates the wave header and progress bar from the current battle model. The text reads WAVE
 * current/total, and the bar fill and the marker position tween over two seconds to the ratio of
 * current to total.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RenvaNix.Core.Extension;
using Alice.Model.QuestBattle;

namespace Alice.View.QuestBattle
{
    public class QuestBattleWaveProgressListView : MonoBehaviour
    {
        [SerializeField] private Image currentMarkerImage;
        [SerializeField] private Image progressCurrentImage;

        [SerializeField] private Text headerTopWaveText;
        private const float tweenDuration = 2;
        
        public void UpdateProgress()
        {
            var model = QuestBattleModelRepository.Instance.FindCurrent();
            var WaveNum = model.CurrentWaveNum;
            var TotalWaveNum = model.TotalWaveNum;
            
            headerTopWaveText.text = "WAVE " + WaveNum.ToString() + "/" + TotalWaveNum.ToString();
            
            var rect_transform = currentMarkerImage.GetComponent<RectTransform>();

            // Example: wave 2 of 5 gives 0.4, so the fill goes to 40% and the marker moves to 0.4
            // times the bar's width.
            float progressValue = (float)WaveNum / TotalWaveNum;

            progressCurrentImage.DOFillAmount(progressValue, tweenDuration);
            rect_transform.DOAnchorPosX(progressCurrentImage.rectTransform.sizeDelta.x * progressValue, tweenDuration);
            
            var questDataId = model.QuestDataId;
            Debug.Log(questDataId.ToString().WithColor("yellow"));
            Debug.Log(model.CurrentWaveMstId.ToString().WithColor("yellow"));
        }
    }
}
