using System;
using System.Collections;
using UnityEngine;

namespace Alice.View.LifeTime
{
    /// <summary>
    /// タイマーの表示演出に関するView
    /// Shows the life time from the server on its digits, one character a digit, right-aligned;
    /// a character that is not a number shows as a broken digit.
    /// </summary>
    public class LifeTimeView : MonoBehaviour {

        [SerializeField] private LifeTimeDigitView[] digitViews = new LifeTimeDigitView[0];

        #region 定数

        private const float stopAnimation = 1.0f; // 値を確定させるまでの時間
        private const float showTime = 3.0f; // 確定後に表示し続ける時間

        #endregion 定数

        /// <summary>
        /// 寿命を表示し、演出が終わったらcallbackを呼ぶ
        /// </summary>
        public IEnumerator SetUI(string lifeTime, Action callback)
        {
            lifeTime = lifeTime ?? string.Empty;
            for (int i = 0; i < digitViews.Length; i++)
            {
                // The last digit view shows the last character.
                int index = lifeTime.Length - digitViews.Length + i;
                char character = index >= 0 ? lifeTime[index] : '0';
                bool broken = !char.IsDigit(character);
                int digit = broken ? 0 : character - '0';
                digitViews[i].SetAnimation(stopAnimation, digit, broken, i == digitViews.Length - 1);
                if (broken)
                {
                    digitViews[i].Digit.text = character.ToString();
                }
            }

            yield return new WaitForSeconds(stopAnimation + showTime);

            if (callback != null)
            {
                callback();
            }
        }
    }
}
