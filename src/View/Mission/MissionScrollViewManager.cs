/*
 * Routes mission item views into one scroll view per tab and controls which tab is shown. Init
 * fills the view array, indexed by tab value, from child objects when the Inspector leaves it
 * empty, then initializes each view; it has to run before the other methods. SetUI creates a
 * hidden item and parks it in the view for its mission type. Organize or OrganizeAll then sorts
 * the items into view, and SetActive shows the chosen tab or the no-mission text.
 * GetMissionScrollView ties each scroll view class to its fixed tab slot.
 */
using Alice.Model.Mission;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using RenvaNix.Util;

namespace Alice.View.Mission
{
    /// <summary>
    /// ミッションのスクロールビューアイテム View のリストの管理を行うクラス
    /// 本クラスのスクリプトを有するオブジェクトに子要素として、ミッションアイテムごとのリストを格納するスクロールビューを置く必要がある
    /// </summary>
    public class MissionScrollViewManager : MonoBehaviour
    {
        /// <summary>
        /// ミッションごとのリストを格納するスクロールビュー
        /// 子要素のミッションスクロールビューは全て格納
        /// </summary>
        [SerializeField]
        private MissionScrollView[] missionScrollViews;

        /// <summary>
        /// ミッションリストのプレハブ
        /// </summary>
        [SerializeField]
        private MissionItemView missionItemViewPrefab;

        /// <summary>
        /// ミッションリストヘッダーのプレハブ
        /// </summary>
        [SerializeField]
        private MissionItemHeaderView missionItemHeaderViewPrefab;

        /// <summary>
        /// ミッションが存在しない場合に表示されるテキスト
        /// </summary>
        [SerializeField]
        private Text noMissionText;


        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            SetMissionScrollViews();
        }

        /// <summary>
        /// ミッションスクロールビューをセットする
        /// </summary>
        private void SetMissionScrollViews()
        {
            // The no-mission text starts hidden. SetActive and Organize decide later whether it
            // shows.
            this.noMissionText.gameObject.SetActive(false);

            if (CollectionUtil.IsNullOrEmpty(this.missionScrollViews))
            {
                // The array is sized to the number of tab types, 3, and each child view is stored
                // at the index of its MissionTabType.
                this.missionScrollViews = new MissionScrollView[Enum.GetValues(typeof(MissionTabManagerView.MissionTabType)).Length];

                foreach (var missionScrollView in GetComponentsInChildren<MissionScrollView>())
                {
                    this.missionScrollViews[(int)missionScrollView.MissionTabType] = missionScrollView;
                }
            }

            foreach (var missionScrollView in this.missionScrollViews)
            {
                // The base Init creates each view's item list and caches its ScrollRect, which
                // AddMissionItemView and Reset rely on.
                missionScrollView.Init();
            }
        }

        /// <summary>
        /// 指定したタブの ミッションスクロールビュー だけを表示する
        /// </summary>
        /// <param name="missionTabType">ミッションのタブのタイプ</param>
        public void SetActive(MissionTabManagerView.MissionTabType missionTabType)
        {
            // 全ての ミッションスクロールビューを非表示に
            foreach (var missionScrollView in this.missionScrollViews)
            {
                // Every view is hidden first so that only the chosen tab can end up visible.
                missionScrollView.gameObject.SetActive(false);
            }

            //指定した ミッションスクロールビューだけを表示
            var noMission = this.missionScrollViews[(int)missionTabType].IsNoMission();
            // When the chosen view holds no items, the no-mission text is shown in place of the
            // view.
            this.noMissionText.gameObject.SetActive(noMission);
            this.missionScrollViews[(int)missionTabType].gameObject.SetActive(!noMission);

            // The chosen view is scrolled back to the top each time its tab is shown.
            this.missionScrollViews[(int)missionTabType].Reset();
        }

        /// <summary>
        /// ミッションリストのUIを設定する
        /// </summary>
        /// <param name="missionMstModel">ミッションマスターモデル</param>
        /// <param name="missionDataModel">ミッションデータモデル</param>
        public void SetUI(MissionMstModel missionMstModel, MissionDataModel missionDataModel)
        {
            var missionItemView = Instantiate(this.missionItemViewPrefab);
            // Items stay inactive in the view's unsorted holder until Organize reparents them into
            // the list and activates them.
            missionItemView.gameObject.SetActive(false);
            missionItemView.SetUI(missionMstModel, missionDataModel);
            // The mission type picks the view: types 1, 2 and 3 go to indices 0, 1 and 2.
            this.missionScrollViews[MissionTypeToTabMapping(missionMstModel.missionMstRecord.missionType)].AddMissionItemView(missionItemView);
        }

        /// <summary>
        /// 各スクロールビューをソートして整頓する
        /// </summary>
        /// <param name="missionTitleMstModel">ミッション称号マスターモデルのリスト</param>
        public void OrganizeAll(IEnumerable<MissionTitleMstModel> missionTitleMstModel)
        {
            // The main view uses the base sort. The daily view also gets the header prefab, and
            // the event view gets the header prefab plus the title models.
            GetMissionScrollView<MissionScrollView>().Organize();
            GetMissionScrollView<DailyMissionScrollView>().Organize(this.missionItemHeaderViewPrefab);
            GetMissionScrollView<EventMissionScrollView>().Organize(this.missionItemHeaderViewPrefab, missionTitleMstModel);
        }

        /// <summary>
        /// ミッションスクロールビューごとに決められた場所から ミッションスクロールビュー を取得する
        /// 各スクロールビューごとに Views 内のスクロールビュー配列の index が決まっている
        /// </summary>
        /// <returns>ミッションスクロールビュー</returns>
        /// <typeparam name="T">Views 内でキャストしたいスクロールビューの派生クラス</typeparam>
        private T GetMissionScrollView<T>() where T : MissionScrollView
        {
            var type = typeof(T);

            // Types are matched exactly, so any other subclass falls through to the log and
            // returns null. The as cast also yields null if the slot holds a view of a different
            // type.
            if (type == typeof(MissionScrollView))
            {
                return this.missionScrollViews[(int)MissionTabManagerView.MissionTabType.MissionMain] as T;
            }
            if (type == typeof(DailyMissionScrollView))
            {
                return this.missionScrollViews[(int)MissionTabManagerView.MissionTabType.MissionDaily] as T;
            }
            if (type == typeof(EventMissionScrollView))
            {
                return this.missionScrollViews[(int)MissionTabManagerView.MissionTabType.MissionEvent] as T;
            }

            UnityEngine.Debug.Log("不明のミッションスクロールビュー : " + type.Name);

            return default(T);
        }

        /// <summary>
        /// クリアしているミッションがあるかどうか
        /// </summary>
        /// <param name="missionTabType">ミッションタブのタイプ</param>
        /// <returns>クリアしているミッションがあれば true。なければ false</returns>
        public bool HasClearMission(MissionTabManagerView.MissionTabType missionTabType)
        {
            // Each tab reports whether any of its items is completed. A value outside the enum
            // logs a warning and returns false.
            switch (missionTabType)
            {
                case MissionTabManagerView.MissionTabType.MissionMain:
                    return GetMissionScrollView<MissionScrollView>().HasMissionClear();
                case MissionTabManagerView.MissionTabType.MissionDaily:
                    return GetMissionScrollView<DailyMissionScrollView>().HasMissionClear();
                case MissionTabManagerView.MissionTabType.MissionEvent:
                    return GetMissionScrollView<EventMissionScrollView>().HasMissionClear();
                default:
                    UnityEngine.Debug.LogWarning("不正のミッションタイプ : " + missionTabType);
                    return false;
            }
        }

        /// <summary>
        /// ミッションスクロールビュー が持つミッションビューを全削除
        /// </summary>
        /// <param name="missionType">ミッションタイプ</param>
        public void RemoveAll(int missionType)
        {
            // Destroys and clears the items of the view for the mission type; for example, type 2
            // clears index 1.
            this.missionScrollViews[MissionTypeToTabMapping(missionType)].RemoveAllMissionItemView();
        }

        /// <summary>
        /// ミッション ビューをミッションごとのスクロールビューに対応した配置にする
        /// </summary>
        /// <param name="missionType">ミッションタイプ</param>
        /// <param name="missionTitleMstModel">ミッション称号マスターモデルのリスト</param>
        public void Organize(int missionType, IEnumerable<MissionTitleMstModel> missionTitleMstModel)
        {
            bool result = false;

            // The mission type becomes an index that is cast to the tab enum, so type 1 is
            // MissionMain and type 3 is MissionEvent.
            var tabType = (MissionTabManagerView.MissionTabType)MissionTypeToTabMapping(missionType);
            switch (tabType)
            {
                case MissionTabManagerView.MissionTabType.MissionMain:
                    result = GetMissionScrollView<MissionScrollView>().Organize();
                    break;

                case MissionTabManagerView.MissionTabType.MissionDaily:
                    // Unlike in OrganizeAll, the daily view is organized here without the header
                    // prefab.
                    result = GetMissionScrollView<DailyMissionScrollView>().Organize();
                    break;

                case MissionTabManagerView.MissionTabType.MissionEvent:
                    result = GetMissionScrollView<EventMissionScrollView>().Organize(this.missionItemHeaderViewPrefab, missionTitleMstModel);
                    break;

                default:
                    UnityEngine.Debug.LogWarning("不正のミッションタイプ : " + missionType);
                    break;
            }

            // result stays false when the view has no items or the type is unknown, and in both
            // cases the no-mission text is shown.
            this.noMissionText.gameObject.SetActive(!result);
        }

        /// <summary>
        /// ミッションビューのタイポから ミッションスクロールビュー の配列の index へのマッピング
        /// データと処理の index がずれていると、いろいろと破綻するので、あえて Clamp する等の対応はしない
        /// </summary>
        /// <param name="missionType">ミッションタイプ</param>
        /// <returns>ミッションスクロールビュー の配列の index</returns>
        public int MissionTypeToTabMapping(int missionType)
        {
            //ミッションタイプは 1, 2, 3 なので、それを 0 始まりにしておく
            return missionType - 1;
        }

        /// <summary>
        /// ミッションスクロールビュー の配列の index から ミッションビューのタイポへのマッピング
        /// </summary>
        /// <param name="missionTab">ミッションスクロールビューの配列の index</param>
        /// <returns>ミッションビューのタイポ</returns>
        public int MissionTabToTypeMapping(MissionTabManagerView.MissionTabType missionTab)
        {
            // Inverse of MissionTypeToTabMapping: MissionDaily (1) gives mission type 2.
            return (int)missionTab + 1;
        }

    }
}
