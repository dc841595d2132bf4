/*
 * Builds a scrolling list of ability rows from ability master records, one prefab instance per
 * record, then marks each row as acquired or not against a level. The three Init methods differ
 * only in which records they keep: all of them, those released up to a level, or those released
 * within a level range. Each one clears the previous rows first. The stored sequence and
 * jobSkillPartsList are matched by position, so UpdateList relies on the sequence yielding the
 * same records in the same order as when the rows were built.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using Alice.Model.Mst;
using RenvaNix.Core.Extension;

namespace Alice.View.Job
{
    /// <summary>
    /// キャラスキル一覧
    /// </summary>
    public class CharacterSkillListView : MonoBehaviour
    {
        [SerializeField]
        private GameObject jobSkillListPrefab;              //一覧のプレハブ
        [SerializeField]
        private ScrollRect scrollView;

        /// <summary>
        /// Kept for UpdateList and the returned count. When it holds a Where filter, the filter is
        /// re-evaluated on every enumeration rather than stored as a fixed list.
        /// </summary>
        private IEnumerable<CharacterAbilityMstModel> abilityMstItr;
        private List<JobSkillParts> jobSkillPartsList = new List<JobSkillParts>();
        /// <summary>
        /// Remembered from the last Init call, so later UpdateList calls keep the same check-icon
        /// setting.
        /// </summary>
        private bool showCheckIcon = true;

        /// <summary>
        /// 一覧のデータをすべて初期化
        /// </summary>
        /// <returns>一覧の件数</returns>
        public int InitAll(IEnumerable<CharacterAbilityMstModel> abilityMstItr, int level, bool dark, bool showCheckIcon = true)
        {
            this.abilityMstItr = abilityMstItr;
            this.showCheckIcon = showCheckIcon;
            ClearList();
            // A ScrollRect vertical position of 1 is the top, so a fully rebuilt list starts
            // scrolled up. The filtered Init methods leave the scroll position unchanged.
            scrollView.verticalNormalizedPosition = 1;
            // ジョブスキルリスト作る
            abilityMstItr.ForEach(x =>
            {
                var item = Instantiate<GameObject>(jobSkillListPrefab);
                item.transform.SetParent(transform, false);
                jobSkillPartsList.Add(item.GetComponent<JobSkillParts>());
                // A negative EffectValue is passed to the row as a boolean flag, along with the
                // name and release level.
                jobSkillPartsList.Last().SetJobSkillMergeConfirmView(x.Name, x.ReleaseLevel, x.EffectValue < 0);
            });
            // ジョブスキルリスト操作
            UpdateList(level, dark);
            return abilityMstItr.Count();
        }

        /// <summary>
        /// 一覧のデータをすべて初期化(習得済みのみ)
        /// </summary>
        /// <returns>一覧の件数</returns>
        public int InitAcquired(IEnumerable<CharacterAbilityMstModel> abilityMstItr, int level, bool dark, bool showCheckIcon = true)
        {
            // Keeps abilities released at or below the level. For example, level 10 keeps
            // ReleaseLevel 1 and 10 but not 11, so UpdateList marks every kept row as acquired.
            this.abilityMstItr = abilityMstItr.Where(x => x.ReleaseLevel <= level);
            this.showCheckIcon = showCheckIcon;
            ClearList();
            // ジョブスキルリスト作る
            this.abilityMstItr.ForEach(x =>
            {
                var item = Instantiate<GameObject>(jobSkillListPrefab);
                item.transform.SetParent(transform, false);
                jobSkillPartsList.Add(item.GetComponent<JobSkillParts>());
                jobSkillPartsList.Last().SetJobSkillMergeConfirmView(x.Name, x.ReleaseLevel, x.EffectValue < 0);
            });
            // ジョブスキルリスト操作
            UpdateList(level, dark);
            return this.abilityMstItr.Count();
        }
		
        //合成時専用判定表示、緑文字
		public int InitRangeAcquired(IEnumerable<CharacterAbilityMstModel> abilityMstItr, int beforeLevel, int afterLevel, bool dark, bool showCheckIcon = true, string labelColor = null)
        {
            // Keeps abilities released above beforeLevel and up to afterLevel. With 50 and 55,
            // ReleaseLevel 51 to 55 pass, while 50 and 56 do not.
            this.abilityMstItr = abilityMstItr.Where(x => (x.ReleaseLevel > beforeLevel) && !(x.ReleaseLevel > afterLevel));
            this.showCheckIcon = showCheckIcon;
            ClearList();
            /// <summary>
            /// ジョブスキルリスト作る
            /// </summary>
            this.abilityMstItr.ForEach(x =>
            {
                var item = Instantiate(jobSkillListPrefab);
                item.transform.SetParent(transform, false);
                jobSkillPartsList.Add(item.GetComponent<JobSkillParts>());
                // labelColor is passed through to every row unchanged and defaults to null.
                jobSkillPartsList.Last().SetJobSkillMergeConfirmView(x.Name, x.ReleaseLevel, x.EffectValue < 0, labelColor);
            });
            /// <summary>
            /// ジョブスキルリスト操作
            /// </summary>
            UpdateList(afterLevel, dark);
            // Returns the filtered count, which a caller can use to hide the list when it is 0.
            return this.abilityMstItr.Count();
        }

        /// <summary>
        /// 一覧のデータをクリア
        /// </summary>
        public void ClearList()
        {
            // Destroys the row objects before dropping their references, so no old rows stay under
            // this transform.
            jobSkillPartsList.ForEach(x => { Destroy(x.gameObject); });
            jobSkillPartsList.Clear();
        }

        /// <summary>
        /// 一覧のデータを更新
        /// </summary>
        public void UpdateList(int level, bool dark)
        {
            // For supplies each record with its position, and that position indexes the row the
            // Init method built for the same record.
            abilityMstItr.For((elem, index) =>
            {
                // A row counts as acquired once level has reached its ReleaseLevel. The second
                // flag is true only for skillType equal to the Common value.
                jobSkillPartsList[index].SetJobSkillListView(level >= elem.ReleaseLevel, elem.characterAbilityMstRecord.skillType == (int)CharacterAbilityMstModel.AbilitySkillType.Common, showCheckIcon);
                // dark selects which background style is used for the acquired marking.
                if (dark)
                {
                    jobSkillPartsList[index].SetAcquiredCheckJobSkillViewDarkBack(level >= elem.ReleaseLevel);
                }
                else
                {
                    jobSkillPartsList[index].SetAcquiredCheckJobSkillViewLightBack(level >= elem.ReleaseLevel);
                }
            });
        }
    }
}
