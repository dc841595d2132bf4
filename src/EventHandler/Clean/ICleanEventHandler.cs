using System.Collections;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Clean
{
    /// <summary>
    /// Handles the cleaning mini-game wave and its ending.
    /// </summary>
    public interface ICleanEventHandler : IEventSystemHandler
    {

        /// <summary> クリーン１Waveの終了時 </summary>
        /// <param name="currentWave">実行したWaveの番号</param>
        /// <param name="getAp">獲得AP</param>
        /// <param name="getExp">獲得経験値</param>
        /// <param name="getEnemyDown">獲得したナイトメアの数</param>
        void OnCleanWaveEnd(int currentWave, int getAp, int getExp, int getEnemyDown, int currentSpecialPoint);

        /// <summary> クリーン演出終了時 </summary>
        /// <param name="currentWave">実行したWaveの番号</param>
        /// <param name="getAp">獲得AP</param>
        /// <param name="getExp">獲得経験値</param>
        /// <param name="getEnemyDown">獲得したナイトメアの数</param>
        IEnumerator OnCleanEnd(int currentWave, int getAp, int getExp, int getEnemyDown);
    }
}
