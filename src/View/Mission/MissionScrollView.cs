using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.Mission
{
    /// <summary>
    /// ミッション画面においてミッション一覧を表示するスクロールビューの基底クラス
    /// </summary>
    [RequireComponent(typeof(ScrollRect))]
    public class MissionScrollView : MonoBehaviour
    {

        /// <summary>
        /// ミッションタブのタイプ
        /// </summary>
        private const MissionTabManagerView.MissionTabType missionTabTypeValue =
            MissionTabManagerView.MissionTabType.MissionMain;

        /// <summary>
        /// スクロールビューコンポーネント
        /// </summary>
        private ScrollRect scrollView;

        /// <summary>
        /// ミッションタブのタイプ
        /// </summary>
        protected MissionTabManagerView.MissionTabType missionTabType;

        /// <summary>
        /// 未整頓のミッションアイテム View の格納場
        /// ミッションアイテムは、まずはここに格納され、後で整頓されて、ミッションリストに格納される
        /// テキスト、イメージ以外の UI 要素を用いて、ミッションアイテム View のグループ化を表現することはできないので、
        /// この格納場を、Unity ヒエラルキービュー上においてはミッションリストとは別の階層になるように用意するようにする
        /// </summary>
        [SerializeField]
        protected RectTransform beforeSortParent;

        /// <summary>
        /// ミッションアイテム View が表示される場所
        /// </summary>
        [SerializeField]
        protected RectTransform scrollParent;

        /// <summary>
        /// ミッションアイテム View のリスト
        /// </summary>
        protected List<MissionItemView> missionItemViewList;

        /// <summary>
        /// ミッションのタブの種類
        /// </summary>
        public MissionTabManagerView.MissionTabType MissionTabType
        {
            get
            {
                return this.missionTabType;
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public virtual void Init()
        {
            // Derived views can override Init. The manager stores each view at the array index of
            // this value, so every view must report a different tab.
            this.missionTabType = MissionTabManagerView.MissionTabType.MissionMain;
            this.missionItemViewList = new List<MissionItemView>();
            // RequireComponent guarantees this ScrollRect is present.
            this.scrollView = GetComponent<ScrollRect>();
        }

        /// <summary>
        /// ミッションが無いかどうか
        /// </summary>
        /// <returns>ミッションが無ければ true、逆は false</returns>
        public bool IsNoMission()
        {
            return CollectionUtil.IsNullOrEmpty(this.missionItemViewList);
        }

        /// <summary>
        /// クリアしたミッションがあるかどうか
        /// </summary>
        /// <returns>クリアしたミッションがあれば true、逆は false</returns>
        public bool HasMissionClear()
        {
            if (IsNoMission())
            {
                return false;
            }

            // Any single completed item makes this true. An empty or null list has already
            // returned false above.
            return this.missionItemViewList.Where(item => item.IsCompleted).Count() > 0;
        }

        /// <summary>
        /// ミッションアイテム View を追加
        /// </summary>
        /// <param name="missionItemView">ミッションアイテム View</param>
        public void AddMissionItemView(MissionItemView missionItemView)
        {
            // Items stay under beforeSortParent, out of the visible list, until Organize moves
            // them into scrollParent in sorted order.
            this.missionItemViewList.Add(missionItemView);

            // Passing false keeps the item's local layout values instead of its world position.
            missionItemView.transform.SetParent(this.beforeSortParent, false);
        }

        /// <summary>
        /// ミッションアイテム View のリストをソートする
        /// </summary>
        /// <param name="missionItemViews">ミッションアイテム View のリスト</param>
        /// <returns>ソート後のミッションアイテム View リスト</returns>
        protected List<MissionItemView> SortMissionList(List<MissionItemView> missionItemViews)
        {
            // 1, 達成済みのミッションを優先度降順で並べた IEnumerable
            var completeEnum =
                missionItemViews
                .Where(item => item.IsCompleted)
                .OrderByDescending(x => x.Priority);

            // 2, 未達成のミッションを優先度降順で並べた IEnumerable
            var inCompleteEnum =
                missionItemViews
                .Where(item => !item.IsCompleted)
                .OrderByDescending(x => x.Priority);

            // 1, 2, をリストとして纏める
            var retList = new List<MissionItemView>(completeEnum);
            // Completed items always come before incomplete ones, and each group is ordered by
            // descending Priority. For example, completed P1, incomplete P9 and completed P5
            // become P5, P1, P9. OrderByDescending is stable, so items with equal Priority keep
            // the order they were added in.
            retList.AddRange(inCompleteEnum);

            return retList;
        }

        /// <summary>
        /// ミッションアイテム View を並び替える
        /// スクロールビュー上の並び順だけでなく、内部で保持しているミッションアイテム View のリストの順番も変更する
        /// ミッションアイテム View を初回で設定する際に本メソッドを用いると、リストに格納された順ではなく、
        /// ソートされた順に ミッションアイテム View が設定される
        /// </summary>
        /// <returns>true: ミッションが存在した。false: ミッション無し</returns>
        public bool Organize()
        {
            // Returning false on an empty list lets the caller show the no-mission text.
            if (IsNoMission())
            {
                return false;
            }

            //並び替え。ミッションリストを参照しているため、変更すると、ミッションリストも並び替えられてしまう
            this.missionItemViewList = SortMissionList(this.missionItemViewList);

            //並び替えた順で ミッションアイテム View を入れなおす
            foreach (var missionItemView in this.missionItemViewList)
            {
                // SetParent appends each item as the last sibling, so parenting them in list order
                // makes the screen order match the sorted list.
                missionItemView.transform.SetParent(this.scrollParent, false);
                // Items are created inactive in the manager's SetUI and only become visible here.
                missionItemView.gameObject.SetActive(true);
            }

            return true;
        }

        /// <summary>
        /// スクロールビューのリセット
        /// スクロールビューのスクロール位置を最上部にする
        /// </summary>
        public void Reset()
        {
            // Scrollbar value runs from 0 (bottom) to 1 (top) and is clamped, so float.MaxValue
            // ends up at the top.
            this.scrollView.verticalScrollbar.value = float.MaxValue;
        }

        /// <summary>
        /// ミッションアイテム View を全削除
        /// 再度セットする前に呼ぶと、複数回セットしても問題ない
        /// </summary>
        public void RemoveAllMissionItemView()
        {
            // Destroys the views and empties the list but keeps the list object, so items can be
            // added again afterwards.
            CollectionUtil.DestroyAllAndClear(this.missionItemViewList);
        }
    }
}
