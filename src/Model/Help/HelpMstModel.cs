/*
 * Read-only view over one HelpMstRecord, where each property returns the matching field of the
 * stored record when it is read, with no conversion or checking.
 */
using Alice.Data.Mst;
using System;

namespace Alice.Model.Help
{
    /// <summary>
    /// ヘルプマスタモデル
    /// </summary>
    public class HelpMstModel
    {
        /// <summary>
        /// Set only by the constructor and never replaced afterwards.
        /// </summary>
        HelpMstRecord helpMstRecord;
        public HelpMstModel(HelpMstRecord helpMstRecord)
        {
            this.helpMstRecord = helpMstRecord;
        }

        /// <summary>
        /// ヘルプマスタID
        /// </summary>
        public int HelpMstId
        {
            get
            {
                return helpMstRecord.helpMstId;
            }
        }

        /// <summary>
        /// カテゴリ種別
        /// </summary>
        public int CategoryType
        {
            get
            {
                // HelpMstModelRepository compares this value with HelpDefine.HelpCategoryType to
                // tell main categories from subcategories.
                return helpMstRecord.categoryType;
            }
        }

        /// <summary>
        /// メインカテゴリID
        /// </summary>
        public int MainCategoryId
        {
            get
            {
                // A main category and its subcategories share this id, and the repository uses it
                // to find a main category's subcategories.
                return helpMstRecord.mainCategoryId;
            }
        }

        /// <summary>
        /// メインカテゴリの表示順
        /// </summary>
        public int MainCategoryOrder
        {
            get
            {
                // Returned as stored; nothing here or in the repository sorts by it.
                return helpMstRecord.mainCategoryOrder;
            }
        }

        /// <summary>
        /// サブカテゴリの表示順
        /// </summary>
        public int SubCategoryOrder
        {
            get
            {
                return helpMstRecord.subCategoryOrder;
            }
        }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title
        {
            get
            {
                return helpMstRecord.title;
            }
        }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            get
            {
                return helpMstRecord.content;
            }
        }

        /// <summary>
        /// 次の画面へ遷移する際の文言
        /// </summary>
        public string TransitionCaption
        {
            get
            {
                return helpMstRecord.transitionCaption;
            }
        }

        /// <summary>
        /// 次の画面へ遷移する際のシーン名
        /// </summary>
        public string TransitionSceneName
        {
            get
            {
                return helpMstRecord.transitionSceneName;
            }
        }

        /// <summary>
        /// 削除フラグ
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                // Every repository query except GetAll leaves out records whose flag is set.
                return helpMstRecord.isDeleted;
            }
        }

        /// <summary>
        /// 作成時間
        /// </summary>
        public DateTime CreatedTime
        {
            get
            {
                return helpMstRecord.createdTime;
            }
        }

        /// <summary>
        /// 更新時間
        /// </summary>
        public DateTime UpdatedTime
        {
            get
            {
                return helpMstRecord.updatedTime;
            }
        }
    }
}
