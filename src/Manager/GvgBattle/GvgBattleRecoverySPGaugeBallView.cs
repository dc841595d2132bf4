/*
 * Holds a reference to the fill object of one SP gauge ball and exposes it read-only through
 * GaugeFill.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.Manager.GvgBattle
{
    /// <summary>
    /// start演出のSPメーターボールのView
    /// </summary>
    public class GvgBattleRecoverySPGaugeBallView : MonoBehaviour
    {
        [SerializeField]
        private GameObject gaugeFill;

        public GameObject GaugeFill
        {
            get { return this.gaugeFill; }
        }
    }
}
