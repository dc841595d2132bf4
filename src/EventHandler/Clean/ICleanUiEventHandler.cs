using Alice.Manager.Clean;
using Alice.Model.Clean;
using Alice.Model.User;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Clean
{
    /// <summary>
    /// Messages from the UI side to the play manager; this mirrors ICleanPlayEventHandler.
    /// </summary>
    public interface ICleanUiEventHandler : IEventSystemHandler
    {
        /// <summary> CleanUiManagerのインスタンスをPlayManager側に送る </summary>
        void OnSendInstance(CleanUiManager uiManager);

        /// <summary>
        /// isPaused turns the pause state on or off.
        /// </summary>
        void OnPauseSetting(bool isPaused);

        /// <summary> UIの更新 </summary>
        void OnUiUpdate(int gainAp, int gainExp, Vector3 targetPos, float typeSize);

        /// <summary> UIに現在のランク、経験値から演出実行する </summary>
        void OnRankUp(int exp, int level);

        /// <summary> チュートリアル演出の実行 </summary>
        void OnTutorialPlay(int tutorialNum, System.Collections.Generic.List<Vector2> targetPos);
        
        /// <summary> チュートリアル準備演出の実行 </summary>
        void OnTutorial01Prepare(System.Collections.Generic.List<Vector2> targetPos);

        /// <summary> チュートリアルの終了演出 </summary>
        void OnTutorial03End();

        /// <summary> チュートリアル演出の状態を返す {認知なし:false,認知あり:true} </summary>
        void OnGetIsComment(ref bool isComment);
        
        /// <summary> クリーン終了演出へ飛ばす </summary>
        void OnClickCleanEnd();

        /// <summary> クリーン終了演出のランクアップ演出終了後 </summary>
        void OnClickCleanRankupEnd();

        /// <summary> クリーンプレイデータの初期化を行いたい時に呼ぶ </summary>
        void OnStartInit(UserModel ownModel, float limitTime, float elapsedTime, float startdelay);

        /// <summary>
        /// Sets up the character comments for the given story type.
        /// </summary>
        void OnCharacterCommentInit(CleaningStoryType type);
    }
}
