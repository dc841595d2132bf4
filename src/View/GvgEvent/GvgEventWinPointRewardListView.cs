/*
 * Shows one win-point reward tier of the final battle. The grouped reward entries fill the preset
 * object part slots in order. The tier's required win points are shown as text, and the complete
 * image is enabled once the player's points reach that value.
 */
using System.Linq;
using Alice.Data;
using Alice.EventHandler;
using Alice.EventHandler.Common;
using Alice.Model;
using Alice.Model.GvgEvent;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

using static System.Linq.Enumerable;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// 本戦勝利ポイント報酬を表示するパーツ
    /// </summary>
    public class GvgEventWinPointRewardListView : MonoBehaviour
    {
        /// <summary>
        /// プレゼント名の値テキスト
        /// </summary>
        [SerializeField] private Text presentNameValueText;

        /// <summary>
        /// Part
        /// </summary>
        [SerializeField] private ObjectPartView[] objectPartView;

        /// <summary>
        /// 必要勝利ポイント数の値テキスト
        /// </summary>
        [SerializeField] private Text winPointValueText;

        /// <summary>
        /// 完了済み
        /// </summary>
        [SerializeField] private Image gvgEventCompleteImage;
        
        /// <summary>
        /// オブジェクト表示
        /// </summary>
        public void SetObjectView(IGrouping<int, GvgUltimateWinPointRewardMstModel> gvgUltimateWinPointRewardMstModelList)
        {
            // Pairs each entry with its index. Entries beyond the slot count are dropped, e.g.
            // five rewards with four slots show the first four. Slots past the entry count are not
            // touched, so they keep their current active state.
            foreach (var i in gvgUltimateWinPointRewardMstModelList.Select((v, i) => new { v, i }))
            {
                if (i.i >= objectPartView.Length)
                {
                    break;
                }

                objectPartView[i.i].gameObject.SetActive(true);
                objectPartView[i.i].SetData(i.v.ObjectType, i.v.ObjectId, i.v.Num);
                objectPartView[i.i].Instantiate(ObjectPartView.ObjectImageSize.M);
            }
        }

        public void SetUI(IGrouping<int, GvgUltimateWinPointRewardMstModel> gvgUltimateWinPointRewardMstModelList, int winPoint)
        {
            SetObjectView(gvgUltimateWinPointRewardMstModelList);
            // The required points are read from the group's first entry, so every entry in a group
            // is treated as sharing that value, and the group must not be empty.
            var gvgUltimatePointMstModel = gvgUltimateWinPointRewardMstModelList.FirstOrDefault().WinPoint;
            winPointValueText.text = gvgUltimatePointMstModel.ToString();
            // The comparison is inclusive: with 100 required, 100 points marks the reward
            // complete. The image is never hidden here.
            if (winPoint >= gvgUltimatePointMstModel)
            {
                gvgEventCompleteImage.enabled = true;
            }
        }
    }
}
