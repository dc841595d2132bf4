/*
 * Drives one digit of a timer display. The digit first flickers through random values and then
 * settles on a given number. SetAnimation starts a repeating SetDigit call after a random delay
 * and schedules StopAnimation. StopAnimation cancels the flicker and writes the real value. For
 * the last digit it first shows a different random digit and then writes the real value after
 * another 0.4 s.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.LifeTime
{
    /// <summary>
    /// タイマーの表示演出に関するView
    /// 秒数のDigitと個数のDigitでそれぞれ1つずつアタッチされる
    /// </summary>
    public class LifeTimeDigitView : MonoBehaviour {

        public FlashingUIElement FlashingUIElement
        {
            get { return flashingUIElement; }
        }

        public Text Digit
        {
            get { return digit; }
        }

        #region private

        [SerializeField] private FlashingUIElement flashingUIElement;
        [SerializeField] private Text digit;

        /// <summary>
        /// The value the digit finally settles on. It is set by SetAnimation and read by
        /// StopAnimation.
        /// </summary>
        private int lastDigit;
        /// <summary>
        /// When true, the next StopAnimation shows a decoy digit first. StopAnimation clears it, so
        /// its rescheduled call writes the real value.
        /// </summary>
        private bool last;

        #region 定数

        private const float minDelay = 0.1f; // 数値がランダムに変化するまでのディレイ時間(最小値)
        private const float maxDelay = 0.5f; // 数値がランダムに変化するまでのディレイ時間(最大値)
        private const float minRepeatRate = 0.05f; // 数値がランダムに変化する際の繰り返しレート時間(最小値)
        private const float maxRepeatRate = 0.3f; // 数値がランダムに変化する際の繰り返しレート時間(最大値)
        private const float lastStopRange = 0.55f; // 値を確定させるまでの時間範囲(最後の桁)
        private const float stopRange = 0.2f; // 値を確定させるまでの時間範囲
        private const float lastDelay = 0.4f; // 最後のDigitのダメ押し演出のディレイ時間

        #endregion 定数

        #endregion private

        /// <summary>
        /// LifeTimeDigitViewに表示させる処理
        /// 壊れた状態の場合はすぐに確定する
        /// </summary>
        /// <param name="stopAnimation">値を確定させるまでの時間</param>
        /// <param name="digit">表示させる数値</param>
        /// <param name="broken">壊れた状態かどうか</param>
        /// <param name="last">最後のDigitかどうか</param>
        public void SetAnimation(float stopAnimation, int digit, bool broken, bool last)
        {
            lastDigit = digit;
            this.last = last;

            // The broken path skips the flicker. If last is also true, StopAnimation still shows
            // the decoy first and the real digit 0.4 s later.
            if (broken)
            {
                StopAnimation();
                return;
            }

            var delay = Random.Range(minDelay, maxDelay);
            var repeatRate = Random.Range(minRepeatRate, maxRepeatRate);

            // The repeating rate is fixed for this run. For example, a rate of 0.1 changes the
            // digit ten times a second.
            InvokeRepeating(nameof(SetDigit), delay, repeatRate);

            // 最後のDigitでなければstopAnimation~stopAnimation+lastDelayの範囲でランダムに
            // 最後のDigitならstopAnimation+lastStopRange秒後に値の確定
            var invokeTime = !last ? Random.Range(stopAnimation, stopAnimation + lastDelay) : (stopAnimation + lastStopRange);

            // Example: with stopAnimation 1.0, a last digit settles at 1.55 s and then shows its
            // real value at 1.95 s, while the other digits settle somewhere from 1.0 to 1.4 s.
            Invoke(nameof(StopAnimation), invokeTime);
        }

        /// <summary>
        /// 確定した数値をセットする
        /// </summary>
        private void StopAnimation()
        {
            // CancelInvoke with no arguments cancels every pending Invoke on this component. That
            // includes the repeating SetDigit and any scheduled StopAnimation.
            CancelInvoke();

            if (!last)
            {
                digit.text = lastDigit.ToString();
                return;
            }

            last = false;

            // 一番下の桁はダメ押し演出
            // 表示されている桁と別の数字をランダムに決定する
            var random = 0;

            // The integer Random.Range excludes its upper bound, so the values are 0 to 9. The
            // loop ends because at most one of them can equal lastDigit.
            do
            {
                random = Random.Range(0, 10);
            }
            while (random == lastDigit);

            digit.text = random.ToString();

            Invoke(nameof(StopAnimation), lastDelay);
        }

        /// <summary>
        /// LifeTimeDigitViewにDigitの値をセットする
        /// </summary>
        private void SetDigit()
        {
            // The integer overload returns 0 to 9, so the text is always a single digit.
            var number = Random.Range(0, 10);
            digit.text = number.ToString();
        }
    }
}
