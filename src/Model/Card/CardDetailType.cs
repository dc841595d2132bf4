/*
 * Detailed card kinds grouped by number: skill merge material at 18, merge materials at 31 to 33
 * and 41, 43, 44, 45, limit break materials at 51 to 53, art at 61 and sell material at 71.
 */
namespace Alice.Model.Card
{
    public enum CardDetailType
    {
        None = 0,

        /// <summary>
        /// Weapons 1 to 8 carry the same numbers as CardRefineWeapon and CharacterWeaponType.
        /// </summary>
        Instrument = 1,
        Grimoire = 2,
        Talisman = 3,
        Stick = 4,
        Sword = 5,
        Hammer = 6,
        Gun = 7,
        Spear = 8,

        SkillMergeMaterial = 18,

        /// <summary>
        /// These four values equal CardRefineProtector's Head to Arm.
        /// </summary>
        ProtectorHead = 21,
        ProtectorBreast = 22,
        ProtectorFoot = 23,
        ProtectorArm = 24,

        WeaponMergeMaterial = 31,
        ProtectorMergeMaterial = 32,
        ArtMergeMaterial = 33,

        FrontSkillMergeMaterial = 41,
        AutoSkillMergeMaterial = 43,
        QuestSkillMergeMaterial = 44,
        ProtectorSkillMergeMaterial = 45,

        WeaponLimitBreakMaterial = 51,
        ProtectorLimitBreakMaterial = 52,
        ArtLimitBreakMaterial = 53,

        Art = 61,

        SellMaterial = 71
    }
}
