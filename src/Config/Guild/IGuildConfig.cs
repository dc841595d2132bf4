/*
 * Returns int lists for Gvg time types and action types.
 */
namespace Alice.Config.Guild
{
    public interface IGuildConfig
    {
        int[] GetGvgTimeTypeHexadecimalList();

        int[] GetActionTypeHexadecimalList();
    }
}
