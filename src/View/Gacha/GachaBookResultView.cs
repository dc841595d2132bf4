/*
 * Switches a gacha book between its common and rare objects and restores the pose it had on Awake.
 * SetBook sets the rare flag, passes it to either the ten-pull or the single card result view and
 * hides the rare effect. ChangeRarity makes the book rare and shows the effect, and
 * CheckSwapedBook reruns SetBook only when the flag differs. Reset returns the book to a common
 * ten-pull book, rewinds the card view's book order, makes it openable and restores the transform,
 * so the same book can be reused for another draw.
 */
namespace Alice.View.Gacha
{
    using UnityEngine;

    /// <summary>
    /// ガチャ演出の本（コモン本・レア本を持ち、結果カードを載せる）
    /// </summary>
    public class GachaBookResultView : MonoBehaviour
    {
        /// <summary>
        /// 10連の本の結果カード
        /// </summary>
        [SerializeField]
        private GachaCardResultView gachaCardResultView = null;

        /// <summary>
        /// 単発の本の結果カード
        /// </summary>
        [SerializeField]
        private GachaCardResultView gachaOneCardResultView = null;

        [SerializeField]
        private GameObject commonBook = null;

        [SerializeField]
        private GameObject rareBook = null;

        [SerializeField]
        private GameObject rootCommonBook = null;

        [SerializeField]
        private GameObject rootRareBook = null;

        [SerializeField]
        private GameObject rareBookEffect = null;

        /// <summary>
        /// Captured in Awake and written back by ResetTransform, so any move, turn or scaling
        /// applied while the book is shown is undone.
        /// </summary>
        private Vector3 initialLocalPosition;

        private Quaternion initialLocalRotation;

        private Vector3 initialLocalScale;

        /// <summary>
        /// Holds the last rarity set by SetBook or ChangeRarity; CheckSwapedBook compares against
        /// it to skip a switch that changes nothing.
        /// </summary>
        private bool isRare;

        public GachaCardResultView GachaCardResultView
        {
            get { return gachaCardResultView; }
        }

        public GachaCardResultView GachaOneCardResultView
        {
            get { return gachaOneCardResultView; }
        }

        public GameObject CommonBook
        {
            get { return commonBook; }
            set { commonBook = value; }
        }

        public GameObject RareBook
        {
            get { return rareBook; }
            set { rareBook = value; }
        }

        public GameObject RootCommonBook
        {
            get { return rootCommonBook; }
            set { rootCommonBook = value; }
        }

        public GameObject RootRareBook
        {
            get { return rootRareBook; }
            set { rootRareBook = value; }
        }

        public GameObject RareBookEffect
        {
            get { return rareBookEffect; }
            set { rareBookEffect = value; }
        }

        private void Awake()
        {
            this.initialLocalPosition = this.transform.localPosition;
            this.initialLocalRotation = this.transform.localRotation;
            this.initialLocalScale = this.transform.localScale;
        }

        /// <summary>
        /// 本のレア・コモンを設定する
        /// </summary>
        /// <param name="isRare">レア本ならtrue</param>
        /// <param name="isOneBook">単発ガチャの本ならtrue</param>
        public void SetBook(bool isRare, bool isOneBook)
        {
            this.isRare = isRare;
            // Only the chosen card view gets the flag; the other one keeps whatever it had before.
            var cardResultView = isOneBook ? this.gachaOneCardResultView : this.gachaCardResultView;
            if (cardResultView != null)
            {
                cardResultView.IsRare = isRare;
            }
            this.ShowBook(isRare);
            // The rare effect is turned off here; only ChangeRarity turns it on.
            if (this.rareBookEffect != null)
            {
                this.rareBookEffect.SetActive(false);
            }
        }

        /// <summary>
        /// チャンスアップで入れ替えた本のレアリティを合わせ直す
        /// </summary>
        public void CheckSwapedBook(bool isRare)
        {
            if (this.isRare != isRare)
            {
                // Passes false for isOneBook, so the flag goes to the ten-pull card result view.
                this.SetBook(isRare, false);
            }
        }

        /// <summary>
        /// チャンスアップ本をレア本に変える
        /// </summary>
        public void ChangeRarity()
        {
            // Unlike SetBook, this updates only the ten-pull card result view and shows the rare
            // effect instead of hiding it.
            this.isRare = true;
            if (this.gachaCardResultView != null)
            {
                this.gachaCardResultView.IsRare = true;
            }
            this.ShowBook(true);
            if (this.rareBookEffect != null)
            {
                this.rareBookEffect.SetActive(true);
            }
        }

        /// <summary>
        /// 本を初期状態に戻す
        /// </summary>
        public void Reset()
        {
            // Makes the book common, hides the rare effect and clears IsRare on the ten-pull card
            // view only.
            this.SetBook(false, false);
            if (this.gachaCardResultView != null)
            {
                this.gachaCardResultView.CurrentBookOrder = this.gachaCardResultView.InitialBookOrder;
                this.gachaCardResultView.SetOpenable();
            }
            this.ResetTransform();
        }

        /// <summary>
        /// 本の位置を初期位置に戻す
        /// </summary>
        public void ResetTransform()
        {
            this.transform.localPosition = this.initialLocalPosition;
            this.transform.localRotation = this.initialLocalRotation;
            this.transform.localScale = this.initialLocalScale;
        }

        /// <summary>
        /// When both objects are assigned, exactly one of them is active; a missing object is
        /// skipped.
        /// </summary>
        private void ShowBook(bool isRare)
        {
            if (this.commonBook != null)
            {
                this.commonBook.SetActive(!isRare);
            }
            if (this.rareBook != null)
            {
                this.rareBook.SetActive(isRare);
            }
        }
    }
}
