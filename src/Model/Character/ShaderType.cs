/*
 * Character shader choice with the same numbers as CardShaderType.
 */
namespace Alice.Model.Character
{
    public enum ShaderType
    {
        None = 0,

        Light = 1
    }
}
