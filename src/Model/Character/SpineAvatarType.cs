/*
 * Spine avatar hair kinds from Normal at 1 to UnderTwintailRight at 8.
 */
namespace Alice.Model.Character
{
    public enum SpineAvatarType
    {
        Normal = 1,
        Ponytail = 2,
        OverTwintail = 3,
        UnderTwintail = 4,
        OverTwintailLeft = 5,
        OverTwintailRight = 6,
        UnderTwintailLeft = 7,
        UnderTwintailRight = 8

    }
}
