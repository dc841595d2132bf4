using Alice.Model.QuestOutBattle;
using Alice.View.Museum;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Museum
{
    /// <summary>
    /// メインストーリー用のイベントハンドラ
    /// </summary>
    public interface IMuseumMainStoryEventHander : IEventSystemHandler
    {
        /// <summary>
        /// メインストーリー一覧のボタンのハンドラ
        /// </summary>
        /// <param name="questAreaMstId">エリアのID</param>
        /// <param name="museumMainStoryListParts">メインストーリー一覧のスクリプト</param>
        void OnMuseumMainStoryListButton(int questAreaMstId, MuseumMainStoryListParts museumMainStoryListParts); 
        
        /// <summary>
        /// シナリオのボタンのハンドラ
        /// </summary>
        /// <param name="scenarioButtonListIndex">ボタンを作成するループ回数の値(何番目のボタンを押したかを取得)</param>
        /// <param name="storyIndex">作成可能な画面数分のループ回数の値</param>
        /// <param name="questSageMstId">セージID</param>
        /// <param name="questScenarioType">クエストのシナリオタイプ</param>
        void OnMuseumMainStoryScenarioButton(int scenarioButtonListIndex, int storyIndex, int questSageMstId, QuestScenarioType questScenarioType);
        
        /// <summary>
        /// キャラクターボタンのハンドラ
        /// </summary>
        /// <param name="characterUniqueId">キャラクターのユニークID</param>
        /// <param name="selectedCharacterButtonObj">選択されたキャラクターボタンGameObject</param>
        void OnCharacterButton(int characterUniqueId, GameObject selectedCharacterButtonObj);
    }
}
