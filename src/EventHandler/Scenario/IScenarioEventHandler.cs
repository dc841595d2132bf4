using UnityEngine.EventSystems;

namespace Alice.EventHandler.Scenario
{
    /// <summary>
    /// シナリオEventHandler
    /// </summary>
    public interface IScenarioEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ボタンをクリックした際の動作
        /// </summary>
        void OnSkipButtonClicked();

        /// <summary>
        /// シーンスキップボタンをクリックした際の動作
        /// </summary>
        void OnSkipSceneButtonClicked();

        /// <summary>
        /// ボタンをクリックした際に次のシーンに遷移する動作
        /// </summary>
        void OnNextScene();

        /// <summary>
        /// 回想を再生していて前のシナリオに戻るボタンをクリックした時
        /// </summary>
        void OnMuseumBackScenarioButton();

        /// <summary>
        /// 回想を再生していて次のシナリオに進めるボタンをクリックした時
        /// </summary>
        void OnMuseumNextScenarioButton();

        /// <summary>
        /// 回想再生画面を閉じるボタンが押された時
        /// </summary>
        void OnMuseumSceneCloseButton();
    }
}
