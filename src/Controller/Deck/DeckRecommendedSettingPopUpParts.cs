namespace Alice.Controller.Deck
{
    /// <summary>
    /// おすすめ装備獲得ポップアップ
    /// </summary>
    public class DeckRecommendedSettingPopUpParts : Alice.View.Common.PopupView
    {
    }
}
