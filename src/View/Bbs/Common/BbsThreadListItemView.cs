/*
 * Cell of a scrolling thread list that copies one BbsThreadModel into its title, time, icon, reply
 * count and registration button. Setup takes the thread id first, because SetFavorite hands that
 * id to the favorite button. It then passes the same id to the reply button on this object. Reset
 * clears only the icon sprite.
 */
using System;
using Alice.Model.Bbs;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Bbs.Common
{
    /// <summary>
    /// 掲示板のスレッド一覧の項目
    /// </summary>
    [RequireComponent(typeof(BbsShowReplyButton))]
    public class BbsThreadListItemView : EnhancedScrollerCellView
    {
        /// <summary> スレッドId. </summary>
        public int Id { get; private set; }
        
        /// <summary> スレッドタイトル. </summary>
        [SerializeField] private Text threadTitleText;

        /// <summary> 返信カウンタ. </summary>
        [SerializeField] private Text replyCountText;

        /// <summary> 更新時刻. </summary>
        [SerializeField] private Text updatedTimeText;

        /// <summary> スレッドアイコン画像. </summary>
        [SerializeField] private Image threadListIconImage;

        /// <summary> 登録ボタン. </summary>
        [SerializeField] private BbsThreadFavoriteButton favoriteButton;
        
        /// <summary>
        /// Fetched in Setup from this object and given the thread id there.
        /// </summary>
        private BbsShowReplyButton showReplyButton;

        /// <summary>
        /// Indexed directly by the model's IconId; SetIcon rejects ids outside the array.
        /// </summary>
        [SerializeField]
        private Sprite[] iconSpriteList;

        /// <summary> 初期化. </summary>
        public void Setup(BbsThreadModel model)
        {
            // Must come before SetFavorite and showReplyButton.Setup, which both read Id.
            this.Id = model.Id;
            this.ResetTransform();
            SetTitle(model.Title);
            SetUpdatedTime(model.UpdatedTime);
            SetIcon(model.IconId);
            SetFavorite(model.IsFavorite);
            SetReplyCount(model.ReplyCount);

            // RequireComponent keeps a BbsShowReplyButton on this object, so this lookup finds it.
            showReplyButton = GetComponent<BbsShowReplyButton>();
            showReplyButton.Setup(Id);
        }
        
        /// <summary>
        /// 移動拡大をリセットする.
        /// </summary>
        public void ResetTransform()
        {
            this.transform.localScale = Vector3.one;
            this.transform.localPosition = Vector3.zero;
        }
        
        /// <summary>
        /// スレッドタイトルをセットする.
        /// </summary>
        /// <param name="title">スレッドタイトル名.</param>
        public void SetTitle(string title)
        {
            this.threadTitleText.text = title;
        }
        
        /// <summary>
        /// 返信数を設定する.
        /// </summary>
        /// <param name="count">返信数.</param>
        public void SetReplyCount(int count)
        {
            // Adds group separators and no decimals, for example 1234 becomes 1,234 under a
            // culture that groups with commas.
            this.replyCountText.text = count.ToString("#,0");
        }
        
        /// <summary>
        /// 更新時刻を設定する.
        /// </summary>
        /// <param name="time">更新時刻.</param>
        public void SetUpdatedTime(DateTime time)
        {
            // Month and day without leading zeros, a 24-hour hour without a leading zero, and
            // two-digit minutes.
            this.updatedTimeText.text = time.ToString("M/d H:mm");
        }

        /// <summary>
        /// アイコンを設定する.
        /// </summary>
        /// <param name="icon">アイコンID.</param>
        public void SetIcon(int icon)
        {
            // An out-of-range id logs a warning and leaves whatever sprite the image already had.
            if (icon < 0 || icon >= this.iconSpriteList.Length)
            {
                Debug.LogWarning("no icon image");
                return;
            }

            this.threadListIconImage.sprite = this.iconSpriteList[icon];
        }
        
        /// <summary>
        /// スレッドを登録済みかどうかを設定する.
        /// </summary>
        /// <param name="isFavorite">スレッドを登録済みかどうかフラグ.</param>
        public void SetFavorite(bool isFavorite)
        {
            this.favoriteButton.Setup(Id, isFavorite);
        }
        
        /// <summary>
        /// 掲示板のスレッド一覧の項目
        /// 再利用される前に呼ばれる.
        /// </summary>
        public void Reset() {
            // Because the sprite is cleared here, a later out-of-range SetIcon shows no icon
            // rather than the previous thread's one.
            threadListIconImage.sprite = null;
        }
    }
}
