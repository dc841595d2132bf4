/*
 * Area selection button. SetData stores the area master id, the character order number and the
 * area status, and Execute forwards all three to the handler's OnClickSelectAreaButton. If Execute
 * runs before SetData, the fields still hold their defaults: 0, 0 and the enum's default value.
 */
using UnityEngine;
using Alice.EventHandler.QuestOutBattle;
using Alice.View.Common;
using Alice.Model.QuestOutBattle;

namespace Alice.View.QuestOutBattle
{
	/// <summary>
	/// クエストエリア選択
	/// </summary>
    public class QuestSelectAreaButton : BaseButton<IQuestSelectAreaButtonEventHandller>
    {
        /// <summary>
		/// クエストマップMstのid
		/// </summary>
		private int questAreaMstId;

		/// <summary>
		/// クエストキャラクター
		/// </summary>
		private int characterOrderNo;

        /// <summary>
        /// クエストエリアのステータス
        /// </summary>
        private QuestAreaStatus areaStatus;

		/// <summary>
		/// Overwrites all three values, so calling it again retargets the button.
		/// </summary>
		public void SetData(int questAreaMstId, int characterOrderNo, QuestAreaStatus areaStatus)
        {
			this.questAreaMstId = questAreaMstId;
			this.characterOrderNo = characterOrderNo;
            this.areaStatus = areaStatus;
        }

        /// <summary>
        /// クリック処理
        /// </summary>
        /// <param name="controller"></param>
		public override void Execute(IQuestSelectAreaButtonEventHandller controller)
		{
			controller.OnClickSelectAreaButton(questAreaMstId, characterOrderNo, areaStatus);
		}


    }
}
