/*
 * A MonoBehaviour for a medal trade item button. It gets pointer-up events from the Unity
 * EventSystem through IPointerUpHandler and holds a serialized ItemParts reference that is set in
 * the Inspector.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UniRx;
using Alice.Model.Card;
using Aries.Common;
using UnityEngine.EventSystems;

namespace Alice.View.MedalTrade
{
    /// <summary>
    /// メダル交換所の交換アイテム(カード/家具/魂の欠片)に関するボタンクラス
    /// Aliceorigin内に交換アイテムに関するパーツ類(ItemButton,ItemParts)は用意してあるが
    /// 実装の都合上1つのパーツにデータを突っ込んでいたので、後から必要になった
    /// Furniture,Soulも違うパーツ類、ポップアップを作る予定だったが時間がなかった為一緒にした(解説部分の文章のみがことなるため)
    /// </summary>
    public class ItemButton : MonoBehaviour, IPointerUpHandler
    {
        [SerializeField]
        private ItemParts parts;

        void Update()
        {
        }

        public void OnPointerUp(PointerEventData eventData)
        {
        }
    }
}
