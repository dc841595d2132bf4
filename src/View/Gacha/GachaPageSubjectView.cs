/*
 * Controls the layout of the gacha presentation page: it can show or hide the return button and
 * move the page to the end of its parent's children. Initialize does both, hiding the button and
 * bringing the page to the front.
 */
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
    /// <summary>
    /// 演出ページのレイアウトを操作するクラス
    /// </summary>
    public class GachaPageSubjectView : MonoBehaviour
    {
        [SerializeField]
        private Button returnButton;

        public void SetReturnButton(bool enable)
        {
            // An unassigned button is tolerated, so pages without one can share this component.
            if (returnButton == null)
            {
                return;
            }
            returnButton.gameObject.SetActive(enable);
        }

        public void SetSibling()
        {
            // In a UI Canvas the last sibling is drawn over the earlier ones.
            transform.SetAsLastSibling();
        }

        public void Initialize()
        {
            SetReturnButton(false);
            SetSibling();
        }
    }
}
