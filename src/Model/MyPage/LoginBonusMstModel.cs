/*
 * Gives read-only access to one login bonus master record. Each property returns the matching
 * field of the wrapped record unchanged, with no conversion or caching. Instances are built by
 * LoginBonusMstModelFactory and returned by LoginBonusMstModelRepository.
 */
using System;
using Aries.Common;
using RenvaNix.Util;
using Alice.Data.Mst;
using RenvaNix.Core.Local;
using UnityEngine.Networking;

namespace Alice.Model.MyPage
{
  //----------------------------------------
  // ログインボーナスマスタモデルを表すクラス
  //----------------------------------------
  public class LoginBonusMstModel
  {
    /// <summary>
    /// Every property reads through this record, so a null record given to the constructor makes
    /// each getter throw NullReferenceException.
    /// </summary>
    private LoginBonusMstRecord loginBonusMstRecord;

    /// <summary>
    /// Keeps the record reference as given, so later writes to that record's fields show through
    /// the properties.
    /// </summary>
    public LoginBonusMstModel(LoginBonusMstRecord loginBonusMstRecord)
    {
      this.loginBonusMstRecord = loginBonusMstRecord;
    }

    /// <summary>
    /// ログインボーナスマスタID
    /// </summary>
    public int LoginBonusMstId
    {
      get
      {
        return loginBonusMstRecord.loginBonusMstId;
      }
    }

    /// <summary>
    /// タイトル
    /// </summary>
    public string Title
    {
      get
      {
        return loginBonusMstRecord.title;
      }
    }

    /// <summary>
    /// サイクルタイプ
    /// </summary>
    public int CycleType
    {
      get
      {
        return loginBonusMstRecord.cycleType;
      }
    }

    /// <summary>
    /// 表示タイプ
    /// </summary>
    public int DisplayType
    {
      get
      {
        return loginBonusMstRecord.displayType;
      }
    }

    /// <summary>
    /// ピックアップスキルタイプ
    /// </summary>
    public int PickupSkillType
    {
      get
      {
        return loginBonusMstRecord.pickupSkillType;
      }
    }

    /// <summary>
    /// 開始時間
    /// </summary>
    public DateTime StartTime
    {
      get
      {
        // StartTime and EndTime are returned exactly as stored, with whatever DateTimeKind the
        // record carries.
        return loginBonusMstRecord.startTime;
      }
    }

    /// <summary>
    /// 終了時間
    /// </summary>
    public DateTime EndTime
    {
      get
      {
        return loginBonusMstRecord.endTime;
      }
    }

    /// <summary>
    /// 出演メンバーマスタID
    /// </summary>
    public int PridelorMemberMstId
    {
      get
      {
        // The value is exposed as PridelorMemberMstId but read from the record's akbMemberMstId
        // field, so a search for one name will not find the other.
        return loginBonusMstRecord.akbMemberMstId;
      }
    }

    /// <summary>
    /// リソース名
    /// </summary>
    public string ResourceName
    {
      get
      {
        return loginBonusMstRecord.resourceName;
      }
    }

    /// <summary>
    /// アセットバンドル名
    /// </summary>
    public string AssetBundleName
    {
      get
      {
        return loginBonusMstRecord.assetBundleName;
      }
    }

  }
}
