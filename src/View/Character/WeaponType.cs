/*
 * Weapon codes run from 0 to 20 without gaps, and only NONE carries a description.
 */
namespace Alice.View.Character
{
    // ※以下EnumとMST対比部分について mst_weapon_type.weapon_type_id 
    public enum WeaponType
    {
        /// <summary>0 未設定</summary>
        NONE = 0,

        /// <summary>
        /// Values are explicit, so moving or inserting a member leaves the other members' numbers
        /// unchanged.
        /// </summary>
        WHI = 1,

        HAR = 2,

        VIO = 3,

        BOK = 4,

        MUG = 5,

        CAN = 6,

        SWD = 7,

        KAT = 8,

        DAG = 9,

        LAR = 10,
        HAM = 11,
        CLU = 12,
        AXE = 13,
        GUN = 14,
        RIF = 15,
        BOG = 16,
        BOW = 17,
        SPE = 18,
        HAL = 19,
        SIC = 20,
    }
}
