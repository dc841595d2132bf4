/*
 * A static class used only to hold the pickup skill type enum, whose values run from 1 to 4.
 */
namespace Alice.View.Gacha
{
    /// <summary>
    /// カード詳細で使うピックアップスキルの種類（CardModel.GetPickupSkillImage に渡す値）
    /// </summary>
    public static class CardDetailEventHandler
    {
        public enum PickupCardSkillType
        {
            GvgFront = 1,
            GvgBack = 2,
            GvgAuto = 3,
            Quest = 4,
        }
    }
}
