/*
 * Writes the header's cost readout into a UI Text as "current / max". Start calls Initialize,
 * which writes the fixed pair 10 / 10. Each setter checks its input before writing to its Text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.Controller.Deck
{
	public class WeponCardSelectionHeaderParts : MonoBehaviour
	{

		[SerializeField]
		Text deckCardSetCostValueText;

		[SerializeField]
		Text deckCardRefineSelectValueText;

		[SerializeField]
		Text deckCardSortingSelectValueText;

		void Start ()
		{
			Initialize ();
		}

		public void Initialize ()
		{
			SetDeckSetCostValueText (10, 10);
		}

		void SetDeckSetCostValueText (int deckSetCostValueNum, int deckSetCostMaxValueNum)
		{
			// A count of zero or below logs an error against this component and leaves the text
			// unchanged. Valid input such as (10, 10) renders as "10 / 10".
			if (deckSetCostValueNum <= 0 || deckSetCostMaxValueNum <= 0) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			deckCardSetCostValueText.text = deckSetCostValueNum.ToString ()
				+ " / "
				+ deckSetCostMaxValueNum.ToString ();
		}

		void SetDeckCardRefineSelectValueText (string deckCardRefineSelectValueString)
		{
			// Null or empty input logs an error and returns without touching the Text.
			if (string.IsNullOrEmpty (deckCardRefineSelectValueString)) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			deckCardRefineSelectValueText.text = deckCardRefineSelectValueString.ToString ();
		}

		void SetDeckCardSortingSelectValueText (string deckCardSortingSelectValueString)
		{
			if (string.IsNullOrEmpty (deckCardSortingSelectValueString)) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			deckCardSortingSelectValueText.text = deckCardSortingSelectValueString.ToString ();
		}
	}
}
