/*
 * Picks one of two GameLib systems: Payment is 0 and Moderation is 1.
 */
namespace Aries.GameLib
{
    public enum GameLibSystem
    {
        Payment,
        Moderation,
    }
}
