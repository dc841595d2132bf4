/*
 * Lists past raid logs. SetData stores the models, and SetUI rebuilds the list. SetUI stops the
 * scroll view, resets the content to the top, destroys the old rows and instantiates one prefab
 * row per model.
 */
using System.Collections.Generic;
using Alice.Model.GvgOutBattle;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgOutBattle
{
    /// <summary>
    /// 過去討伐ログビュー
    /// </summary>
    public class GvgBattleHistoryView : MonoBehaviour
    {
        /// <summary>
        /// 過去討伐ログパーツ生成親
        /// </summary>
        [SerializeField]
        private Transform parent;

        /// <summary> 過去討伐ログパーツ </summary>
        [SerializeField]
        private GameObject gvgHistoryList;

        private List<GvgBattleHistoryModel>    gvgBattleHistoryModelList;

        /// <summary>
        /// SetUIの前にモデルをセットしておく
        /// </summary>
        /// <param name="gvgBattleHistoryModelList"></param>
        public void SetData(List<GvgBattleHistoryModel> gvgBattleHistoryModelList)
        {
            this.gvgBattleHistoryModelList = gvgBattleHistoryModelList;
        }

        /// <summary>
        /// UI生成
        /// </summary>
        public void SetUI()
        {
            // The ScrollRect is found three levels above the content parent, so the hierarchy must
            // keep that depth. Zeroing the velocity stops any inertia before the content jumps.
            parent.parent.parent.GetComponent<ScrollRect>().velocity = Vector2.zero;
            var vec = parent.GetComponent<RectTransform>().localPosition;
            // Only y is reset to 0; x is kept and z becomes 0.
            parent.GetComponent<RectTransform>().localPosition = new Vector3(vec.x, 0);
            foreach (Transform n in parent)
            {
                // Destroy takes effect at the end of the frame, so old rows are still children
                // while the new rows are being added.
                Destroy(n.gameObject);
            }

            foreach(var model in gvgBattleHistoryModelList)
            {
                var instance = Instantiate(gvgHistoryList);
                instance.transform.SetParent(parent, false);

                instance.GetComponent<GvgHistoryList>().SetUI(model);
            }
        }
    }
}
