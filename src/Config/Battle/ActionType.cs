/*
 * Battle action kinds stored as int; values 1, 5 and 33 are not contiguous.
 */
namespace Alice.Config.Battle
{
    /// <summary>
    ///     バトル中のアクションタイプ
    /// </summary>
    public enum ActionType : int
    {
        None = 0,
        NormalAttack = 1,
        Skill = 5,
        Ultimate = 33,
    }
}
