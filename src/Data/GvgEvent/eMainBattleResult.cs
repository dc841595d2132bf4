/*
 * Main battle outcome values: None 0, Win 1, Lose 2, Draw 3.
 */
namespace Alice.Data.GvgEvent
{
    public enum eMainBattleResult
    {
        None = 0,//本戦にまだ勝負してない状態
        Win,
        Lose,
        Draw
    }
}
