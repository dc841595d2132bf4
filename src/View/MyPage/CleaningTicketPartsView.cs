/*
 * Shows the cleaning ticket count, writing "99+" for any count above 99.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.MyPage
{
	public class CleaningTicketPartsView : MonoBehaviour
	{
		[SerializeField]
		private Text ticketCountText;

		public void SetTicketCountText(int ticketCount)
		{
			ticketCountText.text = ticketCount <= 99 ? ticketCount.ToString() : "99+";
		}
	}
}
