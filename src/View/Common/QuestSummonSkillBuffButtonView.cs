/*
 * Handles taps on a battle buff button by asking the event handler to show the skill detail for
 * this button's skill ID, ownership flag and player ID. A private flag and a one-second coroutine
 * throttle taps. Execute sets the flag and schedules its reset, and any tap while the flag is set
 * is ignored.
 */
using Alice.Config;
using Alice.EventHandler;
using Alice.Manager;
using Alice.Model.Art;
using Alice.Model.QuestBattle;
using Alice.Model.User;
using Alice.View.QuestBattle;
using System.Collections;
using System.Collections.Generic;
using Alice.Config.Battle;
using Alice.EventHandler.QuestBattle;
using Aries.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common {
  /// <summary>
  /// クエストバトル中悪夢バフボタンビュー
  /// </summary>
  public class QuestSummonSkillBuffButtonView : BaseButton<IQuestBattleUiEventHandler> {
    /// <summary>
    /// Passed unchanged, together with isOwn and usedPlayerID, to OnShowSummonSkillDetail on every
    /// accepted tap.
    /// </summary>
    public int artMstId;

    public bool isOwn;

    public int usedPlayerID;

    /// <summary>
    /// クエストバトル中悪夢バフボタンビュー内部クリック制御フラグ
    /// </summary>
    private bool clicked;

    /// <summary>
    /// クエストバトル中悪夢バフボタンビュー内部クリック制御　タップから次の制御許可までの時間
    /// </summary>
    /// <param name="waitTime">制御許可までに経過させたい時間</param>
    private IEnumerator ClickReset(float waitTime) {
      yield return new WaitForSeconds(waitTime);
      // Runs after the delay given to StartCoroutine; clearing the flag lets Execute accept the
      // next tap.
      clicked = false;
    }

    #region -ExecuteClick-  /--------------------------------------------------

    public override void Execute(IQuestBattleUiEventHandler controller) {
      if (!clicked) {
        clicked = true;
        // Started by method name with one argument, so renaming ClickReset breaks this call at run
        // time rather than at compile time.
        StartCoroutine("ClickReset", 1f);

        // 僅かに間をはさみタップしても処理されず、一定時間後に許可
        controller.OnShowSummonSkillDetail(artMstId, isOwn, usedPlayerID);
      }
    }

    #endregion
  }
}
