/*
 * Decides whether a present-box entry can still be received, and whether a received entry still
 * belongs in the history. IsPresentValid rejects an entry in three cases: it already has a
 * received id, its truncate date is set and is past or has more than 360 remaining days, or it is
 * an item whose master row is missing or not valid. IsHistoryValid keeps entries received fewer
 * than 14 whole days ago.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.PresentBox;
using Alice.Model.Item;
using Alice.Util;
using RenvaNix.Util;
using Aries.Common;
using RenvaNix.Core.Local;
using Alice.Data.Mst;
using UnityEngine;
using System;
using Alice.Model.Common;

namespace Alice.Model.PresentBox
{
  public class PresentBoxDataModel
  {
    /// <summary>
    /// This is the upper bound for a set truncate date. A GetRemainingDaysLeft of 361 makes the
    /// present invalid, while 360 still passes.
    /// </summary>
    private const int maxReceiveDateTimeDays = 360;
    /// <summary>
    /// Used with a strict less-than, so 13 elapsed days stays in the history and 14 is dropped.
    /// </summary>
    private const int maxHistoryDateTimeDays = 14;

    /// <summary>
    /// This field is public and can be replaced. Both checks read it on each call, so any change
    /// takes effect on the next check.
    /// </summary>
    public PresentBoxDataRecord presentBoxDataRecord;

    public PresentBoxDataModel(PresentBoxDataRecord presentBoxDataRecord)
    {
      this.presentBoxDataRecord = presentBoxDataRecord;
    }

    /// <summary>
    /// プレゼントの受け取はが有効化を確認するメソッド
    /// </summary>
    /// <returns></returns>
    public bool IsPresentValid(IEnumerable<ItemMstModel> itemMstModelList)
    {
      // A nonzero receivedDataId marks the present as received, and that rejects it before any
      // date or item check runs.
      if (presentBoxDataRecord.receivedDataId != 0)
      {
        return false;
      }

      // 期間限定品だった場合
      if (IsLimitedDatePresent(presentBoxDataRecord.truncateDate) && IsPresentDateInvalid(presentBoxDataRecord.truncateDate))
      {
        return false;
      }

      // 持っているか持っていないかの確認
      if (ObjectModel.IsItemObject(presentBoxDataRecord.objectType))
      {
        // Only item objects are checked against the given master list; other object types skip
        // this step. A missing master row, or one whose IsValid is false, rejects the present.
        var record = itemMstModelList.Where(x => x.ItemMstId == presentBoxDataRecord.objectId).FirstOrDefault();
        if (record == null) return false;
        if (!record.IsValid()) return false;
      }

      // Reached when nothing is received yet, the date is unlimited or in range, and any item
      // master row is present and valid.
      return true;
    }

    /// <summary>
    /// 制限付きプレゼントかどうか
    /// </summary>
    /// <param name="truncateDate"></param>
    /// <returns></returns>
    private bool IsLimitedDatePresent(DateTime truncateDate)
    {
      // 受け取り制限がありますか
      return !truncateDate.IsEpochStart();
    }

    /// <summary>
    /// プレゼントの受け取り期限が有効かどうか
    /// </summary>
    /// <param name="truncateDate"></param>
    /// <returns></returns>
    private bool IsPresentDateInvalid(DateTime truncateDate)
    {
      // 受け取り期限が過ぎているか
      return truncateDate.IsPastDate() || truncateDate.GetRemainingDaysLeft() > maxReceiveDateTimeDays;
    }

    /// <summary>
    /// プレゼントの履歴の有効かどうかを確認する
    /// </summary>
    /// <returns></returns>
    public bool IsHistoryValid()
    {
      // 履歴は受け取ってから14日以内
      int elapsedDays = Convert.ToInt32(DateUtil.ConvertElapsedTimeInDays(DateUtil.GetElapsedTimeSince(presentBoxDataRecord.receivedTime)));
      // If the day count is fractional, Convert.ToInt32 rounds it to the nearest whole number
      // (ties go to even) instead of truncating. So 13.6 days becomes 14 and the entry is dropped.
      return elapsedDays < maxHistoryDateTimeDays;
    }

  }
}
