/*
 * Card shader choice: None at zero, Light at one.
 */
namespace Alice.Model.Card
{
    public enum CardShaderType
    {
        None = 0,

        Light = 1
    }
}
