/*
 * Holds one constant, the rejection text for input that contains disallowed words.
 */
namespace Alice.Config
{
    public static class NGWordConfig
    {
        public const string NGWordIncluded = "由於含有不適當的文字，無法輸入。";
    }
}
