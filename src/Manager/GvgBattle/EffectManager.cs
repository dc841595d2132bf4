/*
 * Keeps at most five battle effects shown at once and recycles hidden ones. Active effects sit in
 * effectList in creation order. Creating one when five are shown first hides the oldest into
 * effectPool. The pool is then searched by name for an object to reactivate before a new one is
 * instantiated. Update drops destroyed objects from both lists.
 */
using Aries.Common;
using System.Collections.Generic;
using UnityEngine;

namespace Alice.Manager.GvgBattle
{
    public class EffectManager:MonoBehaviour
    {
        private const int effectLimit = 5;

        private List<GameObject> effectList = new List<GameObject>();
        private List<GameObject> effectPool = new List<GameObject>();

        public GameObject CreateFromPoolOrInstantiate(GameObject effectPrefab)
        {
            //エフェクトの上限を超えないようにする。5個以上は出さない
            if(effectList.Count >= effectLimit)
            {
                HideOldestEffect();
            }
            int index = -1;
            //プールしてるエフェクトを再利用できればする
            if(effectPool.Count > 0)
            {
                // Matching is by name only, so a pooled object is reused for any prefab of the
                // same name.
                index = effectPool.FindIndex(x => x.name == effectPrefab.name);
            }
            GameObject retObj;
            if (index >= 0)
            {
                retObj = effectPool[index];
                effectPool.RemoveAt(index);
                // A pooled entry destroyed since it was hidden is dropped here, and a fresh
                // instance is made instead.
                if (retObj != null)
                {
                    retObj.SetActive(true);
                    effectList.Add(retObj);
                    return retObj;
                }
            }
            retObj = Instantiate(effectPrefab);
            // Instantiate adds a "(Clone)" suffix to the name; copying the prefab's name keeps
            // later pool lookups matching.
            retObj.name = effectPrefab.name;
            effectList.Add(retObj);
            return retObj;
        }

        //全部非表示にする
        public void EffectAllClear()
        {
            // Each pass removes the first entry from effectList, so the loop ends once every entry
            // is gone.
            while (effectList.Count > 0)
            {
                HideOldestEffect();
            }
        }

        //渡されたGameobjectを隠して、プールに戻す
        public void HideEffect(GameObject effect)
        {
            // Hiding an object that is not in the list still puts it into the pool, unless it is already pooled.
            effectList.Remove(effect);
            if (effect != null && !effectPool.Contains(effect))
            {
                effect.SetActive(false);
                effectPool.Add(effect);
            }
        }

        //一番古いエフェクトを隠す
        private void HideOldestEffect()
        {
            if (effectList.Count == 0)
            {
                return;
            }
            GameObject hideEffect = effectList[0];
            HideEffect(hideEffect); //古いエフェクトを非表示にする
        }

        private void Update()
        {
            //無効になっていたらListから消す
            effectList.RemoveAll(effect => effect == null);
            effectPool.RemoveAll(effect => effect == null);
        }
    }
}
