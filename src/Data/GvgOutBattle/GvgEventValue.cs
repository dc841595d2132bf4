/*
 * Remembers whether the user has already clicked the result button.
 */
namespace Alice.Data.GvgOutBattle
{
    [System.Serializable]
    public class GvgEventValue : RenvaNix.Core.Local.StoredValueBase
    {
        public bool haveClickedResultButton;
    }
}
