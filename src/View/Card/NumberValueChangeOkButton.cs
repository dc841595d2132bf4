/*
 * On click, reads a card list extension model from the linked popup parts, stores it in a
 * singleton repository and passes the same model to the event handler.
 */
using UnityEngine;

using Alice.EventHandler.Card;
using Alice.Model.Card;

namespace Alice.View.Card
{
  public class NumberValueChangeOkButton : Common.BaseButton<INumberValueChangeEventHandler>
  {
    [SerializeField]
    private Controller.CardMerge.NumberValueChangePopupParts numberValueChangePopupParts = null;

    /// <summary>
    /// The repository is set before the handler runs, so the handler can already read the new model
    /// from it.
    /// </summary>
    public override void Execute(INumberValueChangeEventHandler controller)
    {
      // カード種別リスト拡張モデルの取得
      var model = numberValueChangePopupParts.GetCardListExtensionModel();
      // 設定
      Aries.Common.AriesSingleton<CardListExtensionModelRepository>.Instance.SetCardListExtensionModel(model);
      // 次遷移
      controller.OnNumberValueChangeOkButtonClicked(model);
    }
  }

}
