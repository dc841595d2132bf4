/*
 * Identifies the relationship list buttons, numbered from zero in declaration order. Any code that
 * stores or compares these as integers depends on that order being kept.
 */
namespace Alice.Controller.RelationShip
{
    public enum RelationShipListButtonType
    {
        /// <summary>フレンドパス入力ボタン</summary>
        FriendPassInputButton = 0,     
        /// <summary>プレイヤーID入力ボタン</summary>
        PlayerIdInputButton,
        /// <summary>おすすめリストボタン</summary>
        RecommendListButton,
        /// <summary>フォローリストボタン</summary>
        FollowListButton,
        /// <summary>フォロワーリストボタン</summary>
        FollowedListButton,
        /// <summary>フォロワー解除リストボタン</summary>
        FollowedListDeleteButton,
        /// <summary>ブロックリストボタン</summary>
        BlockListButton
    }
}
