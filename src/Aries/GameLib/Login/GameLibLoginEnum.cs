/*
 * OS and store codes start at 1, and StoreType.None sits apart at 99.
 */
namespace Aries.GameLib.Login
{
    public enum OsType
    {
        iOS = 1,
        Android = 2,
    }

    public enum StoreType
    {
        Apple = 1,
        Google = 2,
        KDDI = 3,
        None = 99, // その他。GameLibのスキーマにはないStore。Editorなどで利用

    }
}
