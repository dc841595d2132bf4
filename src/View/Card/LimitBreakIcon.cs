/*
 * Sets each limit-break icon's animator state from a before count and an after count, and can
 * later trigger a shine on the icons up to the after count. The after count is kept in a field so
 * that ShineAnimation, called afterwards, knows how many icons to play.
 */
using UnityEngine;

namespace Alice.View.Card
{
  public class LimitBreakIcon : MonoBehaviour 
  {
    [SerializeField]
    private GameObject[] limitBreakIconPartsList;

    private int afterLimitBreakCountNum;

    public void SetLimitBreakIconTypeView(int limitBreakCountNum, int afterLimitBreakCountNum)
    {
      this.afterLimitBreakCountNum = afterLimitBreakCountNum;

      if (limitBreakCountNum < 0 || limitBreakCountNum > limitBreakIconPartsList.Length || afterLimitBreakCountNum < 0 || afterLimitBreakCountNum > limitBreakIconPartsList.Length)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      // Example with 5 icons, before 2 and after 4: icons 0–1 get state 1, icons 2–3 get state 2
      // and icon 4 gets state 0. If after is not above before, no icon gets state 2.
      for (int i = 0; i < limitBreakIconPartsList.Length; i++)
      {
        // 全部の限界突破アイコン
        Animator animator = limitBreakIconPartsList[i].GetComponent<Animator>();

        // 成長前まで灰色にする
        if (i < limitBreakCountNum)
        {
          animator.SetInteger("state", 1);
        }
        // 成長後まで白にする
        else if (i < afterLimitBreakCountNum)
        {
          animator.SetInteger("state", 2);
        }
        // その先から非表示
        else
        {
          animator.SetInteger("state", 0);
        }
      }
    }
    /// <summary>
    /// 輝きアニメーション
    /// </summary>
    public void ShineAnimation()
    {
      Debug.Log("ShineAnimation");

      // The 1-based index i maps to icon i-1, so with an after count of 3 only icons 0–2 are
      // triggered.
      for (int i = 1; i <= limitBreakIconPartsList.Length; i++)
      {
        if (i > afterLimitBreakCountNum)
        {
          continue;
        }

        Animator animator = limitBreakIconPartsList[i - 1].GetComponent<Animator>();
        animator.SetTrigger("shining");
      }
    }
  }
}
