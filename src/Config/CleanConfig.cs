/*
 * Holds compile-time constants: four integer percentages, an integer experience ratio, and a float
 * size ratio for rare enemies.
 */
namespace Alice.Config
{
    public class CleanConfig
    {
        public const int startPercentage = 70;
        public const int waveEndPercentage = 15;
        public const int skillPercentage = 10;
        public const int skillEndPercentage = 5;
        
        public const int rareEnemyExpRatio = 10;
        public const float rareEnemySizeRatio = 1.5f;
    }
}
