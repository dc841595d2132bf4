/*
 * Spawns the own or enemy cut-in prefab as a child of this object, chosen by isOwn.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgBattle{
	/// <summary>
	/// 切り込みの自分、敵の初期配置オブジェクト
	/// </summary>
    public class GvgBattleSceneCutinRootView : MonoBehaviour
	{
        [SerializeField]
        private GameObject ownCutinSprite;
        [SerializeField]
        private GameObject enemyCutinSprite;

        public void CutinPlay(bool isOwn)
        {
			GameObject spriteObj; 
            if (isOwn)
            {
                spriteObj = Instantiate(ownCutinSprite, Vector3.zero, Quaternion.identity);
                // false keeps the prefab's local position, rotation and scale under this object;
                // nothing here removes earlier instances, so each call adds one.
                spriteObj.transform.SetParent(this.transform, false);
            }
            else
            {
                spriteObj = Instantiate(enemyCutinSprite, Vector3.zero, Quaternion.identity);
                spriteObj.transform.SetParent(this.transform, false);
            }            
        }


    }
}
