using QuaviNex;

namespace Aries.GameLib
{
    /// <summary>
    /// A GameLib error as GameLibErrorClassification sorts it: which system it came from, its
    /// category, the text shown to the player, the cause, and the library's own error object.
    /// </summary>
    public class GameLibErrorModel
    {
        public GameLibSystem system;
        public GameLibErrorCategory category;
        public string instruction;
        public string reason;
        public PaymentError paymentError;
    }
}
