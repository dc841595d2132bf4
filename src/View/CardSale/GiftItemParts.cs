/*
 * Shows one received gift by activating the icon whose index equals the gift type and writing the
 * gift's name and its comma-grouped count into two text fields.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardSale
{
    public class GiftItemParts : MonoBehaviour
    {
        [SerializeField] private GameObject[] giftIconList = default;
        [SerializeField] private Text giftNameValueText = default;
        [SerializeField] private Text giftValueText = default;

        public void SetGiftItemParts(
            int giftTypeNum,
            string giftNameValueString,
            int giftValueNum )
        {
            //値が取得できない場合はエラー
            if ( string.IsNullOrEmpty( giftNameValueString ) || 0 > giftValueNum )
            {
                // Returns before touching any icon or text, so whatever was shown before stays; a
                // count of zero is accepted.
                Debug.LogError( "値が存在しない", this );
                return;
            }
            // Only the icon at index giftTypeNum is shown; a type outside the array's range hides
            // every icon.
            for ( int i = 0; i < giftIconList.Length; i++ )
            {
                giftIconList[i].SetActive( i == giftTypeNum );
            }

            //貰ったアイテム名をセット
            giftNameValueText.text = giftNameValueString;
            //貰ったアイテムの数をセット
            giftValueText.text = giftValueNum.ToString( "#,0" );
        }
    }
}
