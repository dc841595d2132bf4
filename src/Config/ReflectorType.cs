/*
 * Reflector kinds numbered from zero: Gvg, Chat and Quest.
 */
namespace Alice.Config
{
    public enum ReflectorType
    {
        Gvg = 0,
        Chat = 1,
        Quest = 2,
    }
}
