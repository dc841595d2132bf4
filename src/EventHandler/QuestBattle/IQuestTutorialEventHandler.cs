/*
 * Declares the tutorial hooks for quest battles: character death and revival, control button taps
 * with an isSkill flag, and art detail, close and use.
 */
using Alice.View.Character;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestBattle
{
    /// <summary>
    /// クエストバトル チュートリアル用EventHandler
    /// チュートリアルを実行する箇所
    /// QuestTutorialControllerに追加を行い実行する
    /// </summary>
    public interface IQuestTutorialEventHandler : IEventSystemHandler
    {
        void OnQuestCharacterDie(QuestCharacterStatusUiView characterStatus);
        void OnQuestCharacterLive(QuestCharacterStatusUiView characterStatus);
        void OnTapControllButton(bool isSkill);
        /// <summary>
        /// Unlike the battle UI handler's art calls, these also carry the card master id.
        /// </summary>
        void OnClickShowArtDetail(int artMstId, int cardMstId);
        void OnArtPopupClose();
        void OnClickUseArt(int artMstId, int cardMstId);
    }

}
