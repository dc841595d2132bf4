/*
 * Gives read-only access to one login bonus reward master record. The record pairs a
 * LoginBonusMstId with a DayCount and a Message, and holds three numbered object slots, each made
 * of a type, an id and a quantity. Every property returns the wrapped field as stored.
 */
using Aries.Common;
using RenvaNix.Util;
using Alice.Data.Mst;
using RenvaNix.Core.Local;
using UnityEngine.Networking;

namespace Alice.Model.MyPage
{
  //----------------------------------------
  // ログインボーナス報酬マスタモデルを表すクラス
  //----------------------------------------
  public class LoginBonusRewardMstModel
  {
    /// <summary>
    /// Every property reads through this record, so a null record given to the constructor makes
    /// each getter throw NullReferenceException.
    /// </summary>
    private LoginBonusRewardMstRecord loginBonusRewardMstRecord;

    /// <summary>
    /// Keeps the record reference as given, so later writes to that record show through the
    /// properties.
    /// </summary>
    public LoginBonusRewardMstModel(LoginBonusRewardMstRecord loginBonusRewardMstRecord)
    {
      this.loginBonusRewardMstRecord = loginBonusRewardMstRecord;
    }

    /// <summary>
    /// 報酬マスタID
    /// </summary>
    public int LoginBonusRewardMstId
    {
      get
      {
        return loginBonusRewardMstRecord.loginBonusRewardMstId;
      }
    }

    /// <summary>
    /// ログインボーナスマスタID
    /// </summary>
    public int LoginBonusMstId
    {
      get
      {
        // Links this row to the LoginBonusMstModel with the same LoginBonusMstId. This model does
        // not check that such a master row exists.
        return loginBonusRewardMstRecord.loginBonusMstId;
      }
    }

    /// <summary>
    /// 日数
    /// </summary>
    public int DayCount
    {
      get
      {
        return loginBonusRewardMstRecord.dayCount;
      }
    }

    /// <summary>
    /// メッセージ
    /// </summary>
    public string Message
    {
      get
      {
        return loginBonusRewardMstRecord.message;
      }
    }

    /// <summary>
    /// 獲得物1-オブジェクトタイプ
    /// </summary>
    public int ObjectType1
    {
      get
      {
        // Slots 1 to 3 share the same layout: ObjectTypeN, ObjectIdN and NumN. No slot is treated
        // specially, and every value passes through as stored.
        return loginBonusRewardMstRecord.objectType1;
      }
    }

    /// <summary>
    /// 獲得物1-オブジェクトID
    /// </summary>
    public int ObjectId1
    {
      get
      {
        return loginBonusRewardMstRecord.objectId1;
      }
    }

    /// <summary>
    /// 獲得物1-数量
    /// </summary>
    public int Num1
    {
      get
      {
        return loginBonusRewardMstRecord.num1;
      }
    }

    /// <summary>
    /// 獲得物2-オブジェクトタイプ
    /// </summary>
    public int ObjectType2
    {
      get
      {
        return loginBonusRewardMstRecord.objectType2;
      }
    }

    /// <summary>
    /// 獲得物2-オブジェクトID
    /// </summary>
    public int ObjectId2
    {
      get
      {
        return loginBonusRewardMstRecord.objectId2;
      }
    }

    /// <summary>
    /// 獲得物2-数量
    /// </summary>
    public int Num2
    {
      get
      {
        return loginBonusRewardMstRecord.num2;
      }
    }

    /// <summary>
    /// 獲得物3-オブジェクトタイプ
    /// </summary>
    public int ObjectType3
    {
      get
      {
        return loginBonusRewardMstRecord.objectType3;
      }
    }

    /// <summary>
    /// 獲得物3-オブジェクトID
    /// </summary>
    public int ObjectId3
    {
      get
      {
        return loginBonusRewardMstRecord.objectId3;
      }
    }

    /// <summary>
    /// 獲得物3-数量
    /// </summary>
    public int Num3
    {
      get
      {
        return loginBonusRewardMstRecord.num3;
      }
    }

  }
}
