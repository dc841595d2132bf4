/*
 * MessagePack messages for the character endpoints: a shared request carrying one character master
 * id, list and single-character responses, a limit-break pre-check split into level, item and
 * money results, and requests and responses for limit break, point allocation and story step.
 * Responses that change a character wrap its record in GetCharacterDataRes, and CharacterApi
 * stores the inner characterData.
 */
using Alice.Data.Character;
using Alice.Net.Http.Common;
using Alice.Net.Http.Item;
using Alice.View.Common.Header;
using Aries.Common;
using Aries.Http;
using MsgPack.Serialization;
using RenvaNix.Core.Common;
using Alice.Model.User;
using Alice.Data.User;
using RenvaNix.Core.Local;
using Alice.Data.Item;

namespace Alice.Net.Http.Character
{
    /// <summary>
    /// Used as the body of both the limit-break pre-check and the limit break itself.
    /// </summary>
    [MsgpackTypemap]
    public class CharacterCommonReq : AppReqBase
    {
        /// <summary>
        /// キャラMstID
        /// </summary>
        public int characterMstId;
    }

    /// <summary>
    /// Nested inside the limit-break, point and story-step responses; CharacterApi reads only its
    /// characterData field.
    /// </summary>
    [MsgpackTypemap]
    public class GetCharacterDataRes : AppResBase
    {
        /// <summary>
        /// キャラクターデータ
        /// </summary>
        public CharacterDataRecord characterData;

        /// <summary>
        /// 武器タイプAルタイ表記かどうか
        /// </summary>
        public bool isWeaponTypeFront;
    }

    /// <summary>
    /// キャラクターデータ一覧レスポンス
    /// </summary>
    [MsgpackTypemap]
    public class GetCharacterDataListRes : AppResBase
    {
        /// <summary>
        /// キャラクターデータ一覧
        /// </summary>
        public CharacterDataRecord[] characterDataList;
    }

    /// <summary>
    /// キャラの限界突破に必要なレベルや必須素材や値段のレスポンス
    /// </summary>
    [MsgpackTypemap]
    public class PreCharacterLimitBreakRes : AppResBase
    {
        /// <summary>
        /// レベルが限界かどうか
        /// </summary>
        public CharacterLevel level;

        /// <summary>
        /// 必要アイテム
        /// </summary>
        public CharacterItem item;

        /// <summary>
        /// 必要金額
        /// </summary>
        public CharacterMoney money;
    }

    /// <summary>
    /// The level, item and money results each carry their own success flag, so a pre-check can
    /// report every unmet condition separately.
    /// </summary>
    public class CharacterLevel
    {
        public bool success;

        /// <summary>
        /// 最大レベル
        /// </summary>
        public int maxLevel;
    }

    public class CharacterItem
    {
        public bool success;

        /// <summary>
        /// 必須アイテムMstID
        /// </summary>
        public int itemMstId;

        /// <summary>
        /// 必須アイテム数
        /// </summary>
        public int num;
    }

    public class CharacterMoney
    {
        public bool success;

        /// <summary>
        /// 必要金額
        /// </summary>
        public int requireCost;
    }

    [MsgpackTypemap]
    public class CharacterLimitBreakRes: AppResBase
    {
        public bool success;

        //使ったゴールド
        public int costMoney;

        /// <summary>
        /// CharacterApi registers this record first, before items and the character row.
        /// </summary>
        public UserDataRecord userData;

        //キャラクター
        public GetCharacterDataRes characterData;

        //更新していれば中身が入るかも
        public ItemDataRecord[] itemDataList;
    }

    /// <summary>
    /// コア割り振りリクエスト
    /// </summary>
    [MsgpackTypemap]
    public class AddCharacterPointReq : AppReqBase
    {
        /// <summary>
        /// 割り振り先キャラ
        /// </summary>
        public int characterMstId;

        /// <summary>
        /// 割り振り数
        /// </summary>
        public int addPoint;
    }

    //コア割り振りレスポンス
    [MsgpackTypemap]
    public class AddCharacterPointRes: AppResBase
    {
        /// <summary>
        /// CharacterApi ignores this flag and applies userData and characterData whenever the
        /// success callback runs.
        /// </summary>
        public bool success;

        //所持コア(Record)
        public UserDataRecord userData;

        //性格データ(キャラクターモデル)
        public GetCharacterDataRes characterData;
    }

    /// <summary>
    /// キャラストーリー 獲得ステップ更新のRequest
    /// </summary>
    [MsgpackTypemap]
    public class UpdateCharacterStoryStepReq : AppReqBase
    {
        public int characterMstId;
        public int step;

        public UpdateCharacterStoryStepReq() { }
    }

    /// <summary>
    /// キャラストーリー 獲得ステップ更新のResponse
    /// </summary>
    [MsgpackTypemap]
    public class UpdateCharacterStoryStepRes : AppResBase
    {
        public bool success;
        /// <summary>
        /// CharacterApi stores characterData.characterData from this response as the new local row
        /// for the character.
        /// </summary>
        public GetCharacterDataRes characterData;

        public UpdateCharacterStoryStepRes() { }
    }

}
