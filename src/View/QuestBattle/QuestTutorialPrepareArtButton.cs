/*
 * Prepare button in the tutorial art popup that sends the art and card ids, assigned by the popup
 * before display, to OnClickUseArt.
 */
using UnityEngine;
using System;
using Alice.EventHandler.QuestBattle;
using Alice.Manager.QuestBattle;
using Alice.Model.QuestBattle;
using Alice.View.Common;

namespace Alice.View.QuestBattle
{
    public class QuestTutorialPrepareArtButton : BaseButton<IQuestTutorialEventHandler>
    {
        /// <summary>
        /// These are not serialized, so both start at 0 until the popup assigns them.
        /// </summary>
        [NonSerialized] public int artMstId;
        [NonSerialized] public int cardMstId;

        public override void Execute(IQuestTutorialEventHandler controller)
        {
            controller.OnClickUseArt(artMstId, cardMstId);
        }
    }
}
