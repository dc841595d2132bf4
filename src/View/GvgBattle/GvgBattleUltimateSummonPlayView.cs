/*
 * Spawns the short ultimate-art effect for a summon under a given root. The art id is resolved to
 * a god type through the art master, and 0 means nothing is played. Otherwise
 * ultimateArtEffectPrefabs[godType - 1] is instantiated; for example, god type 3 uses element 2.
 * The copy is placed at the root's origin on the FrontSprite layer, mirrored on X for the enemy,
 * given an EffectDel component and activated.
 */
using UnityEngine;
using Alice.EventHandler.GvgBattle;
using Alice.Controller.Common;
using UnityEngine.EventSystems;
using Alice.AssetBundle.Art;
using Alice.View.Common;
using Alice.Model.Art;
using Aries.Common;

namespace Alice.View.GvgBattle
{
    public class GvgBattleUltimateSummonPlayView : MonoBehaviour
	{
		public GameObject[] ultimateArtEffectPrefabs;

		public void PlayUltimateArtEffect(Transform effectRoot ,int artMstId, bool isOwn)
            
		{
			// 召喚獣の神タイプを取得
			int godType = AriesSingleton<ArtMstModelRepository>.Instance.GetGodTypeByArtId(artMstId);
			Debug.LogWarning("PlayUltimateArtEffect ::: artMstId = " + artMstId + ", godType = " + godType);

			if (godType == 0) { return; }

			GameObject artEffect = Instantiate(ultimateArtEffectPrefabs[godType - 1]);
            // worldPositionStays false keeps the prefab's local transform relative to effectRoot
            // instead of its world placement.
            artEffect.transform.SetParent(effectRoot, false);
            artEffect.transform.localPosition = Vector3.zero;
			// Only the root object's layer changes; child objects keep their own layers.
			artEffect.layer = LayerMask.NameToLayer("FrontSprite");
            if (isOwn)
            {
                artEffect.transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                artEffect.transform.localScale = new Vector3(-1, 1, 1);
            }

            EffectDel effectDel = artEffect.AddComponent<EffectDel>();
            effectDel.selfcheck = true;
            effectDel.timerForDelLim = 3;

            artEffect.SetActive(true);
		}
    }
}
