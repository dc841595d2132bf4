/*
 * One selectable thread icon: SetImage records the id and shows the sprite at that index, and
 * SetFocus shows or hides the selection effect.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Bbs.NewThread
{
    /// <summary>
    /// 掲示板 スレッドアイコン View Script.
    /// </summary>
    public class BbsNewThreadIconView : MonoBehaviour
    {
        /// <summary> スレッドアイコンImage. </summary>
        [SerializeField] private Image selectableIconImage;

        /// <summary> フォーカスImage. </summary>
        [SerializeField] private Image selectedEffectImage;

        [SerializeField]
        private Sprite[] iconList;

        /// <summary> Id. </summary>
        public int Id { get; private set; }

        public void SetImage(int id)
        {
            Id = id;
            // The id must be a valid index into iconList or the lookup throws; Id has already been
            // updated by then.
            var img = iconList[id];
            selectableIconImage.sprite = img;
        }

        public void SetFocus(bool isEnable)
        {
            selectedEffectImage.gameObject.SetActive(isEnable);
        }
    }
}
