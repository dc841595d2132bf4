namespace Alice.Model.Card
{
    public enum CardType
    {
        /// <summary>
        /// None is 0; same numbers as CardRefineCardType.
        /// </summary>
        None = 0,

        Weapon = 1,

        Protector = 2,

        Art = 3,

        LimitBreakMaterial = 4,

        MergeMaterial = 5,

        SellMaterial = 6,

        SkillMaterial = 7,

        // No list in the code gives the numbers of the next four; they take the next free ones.
        Soul = 8,

        Enemy = 9,

        CardTypeHenshin = 10,

        Weapon2 = 11
    }
}
