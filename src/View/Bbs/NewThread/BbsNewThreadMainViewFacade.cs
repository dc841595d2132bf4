/*
 * New thread form that builds a grid of icon views for ids 0 through 11 and keeps one icon focused
 * and mirrored in a preview view. It also keeps the title and body counters, enables sending only
 * when both fields are non-empty, and presets category toggles from the tab it was opened from.
 * Setup must run first, since it creates the icon views that SetFocus walks. Callers read the
 * result through GetTitle, GetDescription and GetIconId, the last returning the id most recently
 * accepted by SetFocus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Config;
using Alice.View.Bbs.ThreadList;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Bbs.NewThread
{
    /// <summary>
    /// 掲示板新規スレッドメインViewのFacadeクラス.
    /// </summary>
    public class BbsNewThreadMainViewFacade : MonoBehaviour
    {
        /// <summary>
        /// Preview view; SetFocus writes the chosen id into it and GetIconId reads its Id.
        /// </summary>
        [SerializeField] private BbsNewThreadIconView selectedIconImage;

        [SerializeField] private Transform content;

        [SerializeField] private InputField threadTitleInputField;

        [SerializeField] private Text threadTitleCounterText;

        [SerializeField] private InputField threadDescriptionInputField;

        [SerializeField] private Text threadDescriptionCounterText;
        
        [SerializeField] private GameObject enableSendButton;
        [SerializeField] private GameObject disableSendButton;

        [SerializeField]
        private GameObject iconPrefab;

        [SerializeField]
        private BbsNewThreadCategorySelectButton[] categoryList;

        /// <summary>
        /// Holds the icons created by SetupIconList so that a repeated Setup can destroy them
        /// before building new ones.
        /// </summary>
        private List<BbsNewThreadIconView> selectableIconImageList = new List<BbsNewThreadIconView>();

        /// <summary>
        /// Inclusive bounds: the grid has 12 icons and SetFocus ignores ids outside 0 to 11.
        /// </summary>
        private const int MinIconId = 0;
        private const int MaxIconId = 11;

        private string descriptionText;

        /// <summary>
        /// True means the field is empty; both start true, so sending stays disabled until both
        /// fields have been changed to non-empty text.
        /// </summary>
        private bool isNotNameBlank = true;
        private bool isNotDescriptionBlank = true;

        public void ValueNameChange(string text)
        {
            // Example: typing a title while the body was never edited makes this false, but the
            // body flag is still true, so the enabled button stays hidden and the disabled one
            // shows.
            isNotNameBlank = string.IsNullOrEmpty(text);

            // The two send buttons always take opposite states.
            enableSendButton.SetActive(!isNotNameBlank && !isNotDescriptionBlank);
            disableSendButton.SetActive(isNotNameBlank || isNotDescriptionBlank);
        }

        public void ValueDescriptionChange(string text)
        {
            isNotDescriptionBlank = string.IsNullOrEmpty(text);

            enableSendButton.SetActive(!isNotNameBlank && !isNotDescriptionBlank);
            disableSendButton.SetActive(isNotNameBlank || isNotDescriptionBlank);
        }

        /// <summary>
        /// 初期化.
        /// </summary>
        public void Setup(BbsTabViewType category)
        {
            // Icons must exist before SetFocus(0), which focuses the first icon and copies it to
            // the preview.
            SetupIconList();
            SetFocus(0);

            // Counters start at zero whatever text the fields already hold.
            threadTitleCounterText.text = string.Format("{0} / {1}", 0, threadTitleInputField.characterLimit);
            threadDescriptionCounterText.text = string.Format("{0} / {1}", 0, threadDescriptionInputField.characterLimit);

            for (var i = 0; i < categoryList.Length; i++)
            {
                var categoryButton = this.categoryList[i];
                // Only the buttons whose category matches the tab's category are switched on;
                // every other toggle is switched off.
                categoryButton.gameObject.GetComponent<Toggle>().isOn = category.ToCategoryType() == categoryButton.GetCateogry();
            }
        }

        /// <summary>
        /// スレッドアイコンリストのセットアップ処理.
        /// </summary>
        private void SetupIconList()
        {
            // Unity defers Destroy to the end of the frame, but the list is cleared at once so
            // only the new views are tracked.
            selectableIconImageList.ForEach(image => {
                Destroy(image.gameObject);
            });
            selectableIconImageList.Clear();

            for (var i = MinIconId; i <= MaxIconId; i++)
            {
                var obj = Instantiate(iconPrefab, Vector3.zero, Quaternion.identity);
                // Passing false keeps the prefab's local position, rotation and scale under the
                // content parent.
                obj.transform.SetParent(content, false);
                var view = obj.GetComponent<BbsNewThreadIconView>();
                selectableIconImageList.Add(view);
                view.SetImage(i);
                view.SetFocus(false);

                // view is declared inside the loop, so each listener reports its own icon.
                view.GetComponent<Button>().onClick.AddListener(() =>
                {
                    OnSelectIconObject(view);
                });
            }
        }
        
        /// <summary>
        /// スレッドタイトルをテキストエリアから取得.
        /// </summary>
        /// <returns>スレッドタイトル.</returns>
        public string GetTitle()
        {
            return threadTitleInputField.text;
        }

        /// <summary>
        /// アイコンIDを取得.
        /// </summary>
        /// <returns>IconId.</returns>
        public int GetIconId()
        {
            return selectedIconImage.Id;
        }

        /// <summary>
        /// スレッド本文をテキストエリアから取得.
        /// </summary>
        /// <returns>スレッド本文.</returns>
        public string GetDescription()
        {
            return threadDescriptionInputField.text;
        }

        /// <summary>
        /// タイトルInputField選択時の処理.
        /// </summary>
        public void OnTitleInputSelected()
        {
            // Selects all of the title on focus and moves the caret child to a vertical position
            // of 12, as the body field does.
            threadTitleInputField.selectionFocusPosition = threadTitleInputField.selectionAnchorPosition = 0;
            threadTitleInputField.MoveTextEnd(true);

            var caret = threadTitleInputField.transform.Cast<Transform>().FirstOrDefault(child => child.name.EndsWith("Caret"));
            if (caret != null)
            {
                var caretRect = caret.GetComponent<RectTransform>();
                caretRect.anchoredPosition = new Vector2(caretRect.anchoredPosition.x, 12);
            }

        }

        /// <summary>
        /// 内容に変更が発生した時の処理.
        /// </summary>
        public void OnTitleInputChanged()
        {
            // Removes the platform's newline sequence so the title stays on one line.
            threadTitleInputField.text = threadTitleInputField.text.Replace(System.Environment.NewLine, string.Empty);
            var max = threadTitleInputField.characterLimit;
            var cur = threadTitleInputField.text.Count();

            threadTitleCounterText.text = string.Format("{0} / {1}", cur, max);
            // The counter turns red only when the count equals the limit, for example 20 of 20,
            // and stays dark brown otherwise.
            var color = (max != cur) ? ViewDefine.BaseDarkBrownColor : ViewDefine.BaseRedColor;

            threadTitleCounterText.color = color;
        }

        /// <summary>
        /// タイトルInputFieldカーソルが外した時に入力状況の判定.
        /// </summary>
        public void OnTitleInputEnded()
        {
            // Trimming turns a whitespace-only title into an empty one, which then brings back the
            // placeholder.
            threadTitleInputField.text = threadTitleInputField.text.Trim();
            if (threadTitleInputField.text.Count() <= 0)
            {
                var placeholder = threadTitleInputField.placeholder as Text;
                placeholder.enabled = true;
            }
        }

        /// <summary>
        /// 本文InputField選択時の処理.
        /// </summary>
        public void OnDescriptionInputSelected()
        {
            threadDescriptionInputField.selectionFocusPosition = threadDescriptionInputField.selectionAnchorPosition = 0;
            threadDescriptionInputField.MoveTextEnd(true);

            var caret =
                threadDescriptionInputField.transform.Cast<Transform>()
                    .FirstOrDefault(child => child.name.EndsWith("Caret"));
            if (caret != null)
            {
                var caretRect = caret.GetComponent<RectTransform>();
                caretRect.anchoredPosition = new Vector2(caretRect.anchoredPosition.x, 12);
            }
        }

        /// <summary>
        /// 内容に変更が発生した時の処理..
        /// </summary>
        public void OnDescriptionInputChanged()
        {
            // Same counter rule as the title, but line breaks in the body are kept.
            var max = threadDescriptionInputField.characterLimit;
            var cur = threadDescriptionInputField.text.Count();

            threadDescriptionCounterText.text = string.Format("{0} / {1}", cur, max);
            var color = (max != cur) ? ViewDefine.BaseDarkBrownColor : ViewDefine.BaseRedColor;

            threadDescriptionCounterText.color = color;
        }

        /// <summary>
        /// 本文InputFieldカーソルが外した時に入力状況の判定.
        /// </summary>
        public void OnDescriptionInputEnded()
        {
            // Trims the body the same way the title is trimmed when leaving the field.
            threadDescriptionInputField.text = threadDescriptionInputField.text.Trim();
            if (threadDescriptionInputField.text.Count() <= 0)
            {
                var placeholder = threadDescriptionInputField.placeholder as Text;
                placeholder.enabled = true;
            }
        }

		/// <summary>
		/// アイコンオブジェクトが選択された時ののイベント.
		/// </summary>
		/// <param name="view">新規投稿用アイコンView.</param>
        public void OnSelectIconObject(BbsNewThreadIconView view)
        {
            // Passes the icon's id to SetFocus, so clicks and Setup share one path.
            SetFocus(view.Id);
        }

		/// <summary>
		/// フォーカスセット.
		/// </summary>
		/// <param name="id">Id.</param>
        public void SetFocus(int id)
        {
            // Out-of-range ids are ignored, leaving the focus and the preview unchanged.
            if (id < MinIconId || id > MaxIconId)
            {
                return;
            }

            selectableIconImageList.ForEach(view =>
            {
                // Only the view with a matching id shows its effect, so at most one icon is
                // focused.
                view.SetFocus(view.Id == id);
            });
            // The preview takes the same id, which GetIconId then returns.
            selectedIconImage.SetImage(id);
        }

    }
}
