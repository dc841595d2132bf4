/*
 * Holds one message string, set at construction and publicly writable afterward.
 */
namespace Alice.View.Shop
{
    public class ShopSimpleResultDialogData
    {
        public ShopSimpleResultDialogData(string message)
        {
            this.message = message;
        }

        public string message;
    }
}
