/*
 * Weapon filter with All at zero; the weapon numbers match CardDetailType and CharacterWeaponType.
 */
namespace Alice.Model.Card
{
    /// <summary>
    /// カードスロットの絞り込み用
    /// 武器
    /// </summary>
    public enum CardRefineWeapon
    {
        All = 0,
        Instrument = 1,
        Grimoire = 2,
        Talisman = 3,
        Stick = 4,
        Sword = 5,
        Hammer = 6,
        Gun = 7,
        Spear = 8
    }
}
