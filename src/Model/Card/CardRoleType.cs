/*
 * Card roles, where support is split into buff at 3 and debuff at 4.
 */
namespace Alice.Model.Card
{
    public enum CardRoleType
    {
        Attack = 1,
        Recovery = 2,
        SupportBuff = 3,
        SupportDebuff = 4
    }
}
