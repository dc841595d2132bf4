using Alice.Manager.Clean;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Clean
{
    /// <summary>
    /// Messages from the play side to the UI controller in the cleaning mini-game.
    /// </summary>
    public interface ICleanPlayEventHandler : IEventSystemHandler
    {
        /// <summary> PlayManagerのインスタンスをUIController側へ送る </summary>
        void OnSendInstance(CleanPlayManager playManager);

        /// <summary> クリーンの操作を可能にするかどうか </summary>
        void OnBattlePlayable(bool enable);

        /// <summary>  ナイトメア出現までの待ち時間を再計算し、実行 </summary>
        void OnCreateFirstEnemy(float waitTime);

        /// <summary> クリーン終了時に行う処理 </summary>
        void OnCleanEnd();

        /// <summary> 敵の出現時の演出 </summary>
        void OnEnemyAppearEffect(Vector3 createPos);

        /// <summary> 指定した時間カメラを揺らす </summary>
        void OnScreenCameraShakeWithTime(float term);

        /// <summary> 2Dなのでカメラを考慮して、フローティングテキストを出す </summary>
        /// <param name="target">表示する親となるゲームオブジェクト(pos取得するため)</param>
        /// <param name="damage">ダメージ</param>
        /// <param name="actionflag">表示するのが味方なのか敵なのか</param>
        /// <param name="property">属性</param>
        /// <param name="typeSize">属性によって変わる大きさ倍率</param>
        void OnViewCharacterActionValue(GameObject target, int damage, int actionflag, int property, float typeSize);
    }
}
