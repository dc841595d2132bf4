/*
 * Toggle button that shows whether a thread is registered and reports each change to the global
 * controller. Setup stores the thread id and draws the starting state. A pointer release flips
 * IsFavorite and swaps the background sprite and label through SetFavorite. It then sends the id
 * and the new state to the IBbsFavoriteThreadEventHandler on BaseController.Instance.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Bbs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.View.Bbs.Common
{
    [RequireComponent(typeof(Image))]
    public class BbsThreadFavoriteButton : MonoBehaviour, IPointerUpHandler
    {
        /// <summary> スレッドId. </summary>
        public int Id { get; private set; }

        /// <summary> スレッドIDが登録済みかどうか. </summary>
        public bool IsFavorite { get; private set; }
        
        /// <summary> 背景画像. </summary>
        [SerializeField] private Image image;

        /// <summary> 登録状態テキスト. </summary>
        [SerializeField] private Text favoriteText;

        /// <summary> 登録済みの時に表示する画像. </summary>
        [SerializeField] private Sprite favoriteSprite;

        /// <summary> 未登録の時に表示する画像. </summary>
        [SerializeField] private Sprite noFavoriteSprite;
        
        /// <summary>
        /// 初期化.
        /// </summary>
        /// <param name="id">スレッド名ID.</param>
        /// <param name="isFavorite">登録状態.</param>
        public void Setup(int id, bool isFavorite)
        {
            this.Id = id;
            // Going through SetFavorite keeps IsFavorite, the sprite and the label in step from
            // the start.
            SetFavorite(isFavorite);
        }

        /// <summary>
        /// スレッドIDの登録状態を変更する.
        /// </summary>
        /// <param name="isFavorite">登録状態.</param>
        public void SetFavorite(bool isFavorite)
        {
            IsFavorite = isFavorite;

            if (isFavorite)
            {
                image.sprite = favoriteSprite;
                favoriteText.text = "解除";
            }
            else
            {
                image.sprite = noFavoriteSprite;
                favoriteText.text = "登錄";
            }
        }
        
        /// <summary>
        /// マウスのボタンを離した時のメソッド.
        /// </summary>
        /// <param name="eventData">イベント.</param>
        void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
        {
            // The state is flipped before the event is sent, so the handler receives the new
            // value: a button that showed unregistered reports OnClickFavoriteThread(Id, true).
            SetFavorite(!IsFavorite);
            // No PointerEventData is passed on; the handler gets only the thread id and the state.
            ExecuteEvents.Execute<IBbsFavoriteThreadEventHandler>(BaseController.Instance.gameObject, null, (controller, data) =>
            {
                controller.OnClickFavoriteThread(Id, IsFavorite);
            });
        }
    }
}
