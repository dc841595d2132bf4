/*
 * Mask reasons numbered 0 to 9 by position, with Api first.
 */
namespace Alice.View.Common
{
    public enum MaskType
    {
        Api,
        Transition,
        Scene,
        Tips,
        Popup,
        Refector,
        Retry,
        WebView,
        Paying,
        UseCard,
    }
}
