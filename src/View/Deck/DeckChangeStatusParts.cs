/*
 * Shows how a deck's figures change when one card is swapped, with one row per figure: the total
 * power, the fire, water and wind counts, and attack, defence, magic attack and magic defence.
 * Initialize reads each difference from the DeckModel and passes it to that row's setter, along
 * with a flag for whether it is above zero. Every setter follows one pattern: zero hides the row's
 * text and both arrows, and any other value gets a rich-text colour tag, a sign and one active
 * arrow. The rows share no state, so they can be set in any order.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;
using Alice.Model.Deck;

namespace Alice.View.Deck
{
	public class DeckChangeStatusParts : MonoBehaviour
	{
		/// <summary>
		/// Each figure is wired as a triple of a Text, a down arrow object and an up arrow object,
		/// and that figure's setter keeps at most one of the two arrows active.
		/// </summary>
		[SerializeField]
		Text totalChangePowerValueText;

		[SerializeField]
		GameObject totalPowerDownAllowImage;

		[SerializeField]
		GameObject totalPowerUpAllowImage;

		[SerializeField]
		Text fireCardChangeValueText;

		[SerializeField]
		GameObject attributeFireDownAllowImage;

		[SerializeField]
		GameObject attributeFireUpAllowImage;

		[SerializeField]
		Text waterCardChangeValueText;

		[SerializeField]
		GameObject attributeWaterDownAllowImage;

		[SerializeField]
		GameObject attributeWaterUpAllowImage;

		[SerializeField]
		Text windCardChangeValueText;

		[SerializeField]
		GameObject attributeWindDownAllowImage;

		[SerializeField]
		GameObject attributeWindUpAllowImage;

		[SerializeField]
		Text attackTotalChangePowerValueText;

		[SerializeField]
		GameObject attackDownAllowImage;

		[SerializeField]
		GameObject attackUpAllowImage;

		[SerializeField]
		Text defenceTotalChangePowerValueText;

		[SerializeField]
		GameObject defenceDownAllowImage;

		[SerializeField]
		GameObject defenceUpAllowImage;

		[SerializeField]
		Text magicAttackTotalChangePowerValueText;

		[SerializeField]
		GameObject magicAttackDownAllowImage;

		[SerializeField]
		GameObject magicAttackUpAllowImage;

		[SerializeField]
		Text magicDefenceTotalChangePowerValueText;

		[SerializeField]
		GameObject magicDefenceDownAllowImage;

		[SerializeField]
		GameObject magicDefenceUpAllowImage;

		/// <summary>
		/// The flag passed with each value is computed as value &gt; 0. A negative difference
		/// therefore takes the falling branch, and a zero difference is stopped by the setter's
		/// early return before the flag is read.
		/// </summary>
		public void Initialize (DeckModel deckModel, CardModel baseCardModel, CardModel newCardModel)
		{
			SetFireCardChangeValueNumText (deckModel.DiffFireCount, (deckModel.DiffFireCount > 0));
			SetWaterCardChangeValueNumText (deckModel.DiffWaterCount, (deckModel.DiffWaterCount > 0));
			SetWindCardChangeValueNumText (deckModel.DiffWindCount, (deckModel.DiffWindCount > 0));
			SetAttackTotalChangePowerValueText (deckModel.DiffAttack, (deckModel.DiffAttack > 0));
			SetDefenceTotalChangePowerValueText (deckModel.DiffDefence, (deckModel.DiffDefence > 0));
			SetMagicAttackTotalChangePowerValueText (deckModel.DiffMagicAttack, (deckModel.DiffMagicAttack > 0));
			SetMagicDefenceTotalChangePowerValueText (deckModel.DiffMagicDefence, (deckModel.DiffMagicDefence > 0));
			SetTotalChangePowerValueText (deckModel.DiffTotalPower, (deckModel.DiffTotalPower > 0));
		}

		/// <summary>
		/// Zero hides the text and both arrows. A non-zero value sets the text and arrows and
		/// shows the text object again.
		/// </summary>
		void SetTotalChangePowerValueText (int totalChangePowerValueNum, bool isUpChangeValue)
		{
			if (totalChangePowerValueNum == 0) {
				totalPowerDownAllowImage.SetActive (false);
				totalPowerUpAllowImage.SetActive (false);
				totalChangePowerValueText.gameObject.SetActive (false);
				return;
			}

			// A rising value gets an explicit "+" because int.ToString prints no sign for
			// positives, while a falling value already carries its "-" from ToString. With "#,0"
			// and a comma as the culture's group separator, 12345 becomes "+12,345" and -800
			// becomes "-800".
			if (isUpChangeValue == true) {
				totalChangePowerValueText.text = "<color=#B42F00>+" + totalChangePowerValueNum.ToString ("#,0") + "</color>";
			} else {
				totalChangePowerValueText.text = "<color=#1E8A7A>" + totalChangePowerValueNum.ToString ("#,0") + "</color>";
			}

			// The arrows follow the same flag as the colour, so the up arrow is on exactly when
			// the text shows a "+".
			totalPowerDownAllowImage.SetActive (!isUpChangeValue);
			totalPowerUpAllowImage.SetActive (isUpChangeValue);
			totalChangePowerValueText.gameObject.SetActive (true);
		}


		/// <summary>
		/// For example, a DiffFireCount of 2 shows "+2" with the up arrow, -1 shows "-1" with the
		/// down arrow, and 0 hides the fire row.
		/// </summary>
		void SetFireCardChangeValueNumText (int fireCardChangeValueNum, bool isUpChangeValue)
		{
			if (fireCardChangeValueNum == 0) {
				attributeFireDownAllowImage.SetActive (false);
				attributeFireUpAllowImage.SetActive (false);
				fireCardChangeValueText.gameObject.SetActive (false);
				return;
			}

			if (isUpChangeValue == true) {
				fireCardChangeValueText.text = "<color=#B42F00>+" + fireCardChangeValueNum.ToString ("#,0") + "</color>";
			} else {
				fireCardChangeValueText.text = "<color=#1E8A7A>" + fireCardChangeValueNum.ToString ("#,0") + "</color>";
			}

			attributeFireDownAllowImage.SetActive (!isUpChangeValue);
			attributeFireUpAllowImage.SetActive (isUpChangeValue);
			fireCardChangeValueText.gameObject.SetActive (true);
		}

		void SetWaterCardChangeValueNumText (int waterCardChangeValueNum, bool isUpChangeValue)
		{

			// A zero change deactivates the text's GameObject, not just its string, so the row
			// stays hidden until a later non-zero value reaches the SetActive(true) at the end.
			if (waterCardChangeValueNum == 0) {
				attributeWaterDownAllowImage.SetActive (false);
				attributeWaterUpAllowImage.SetActive (false);
				waterCardChangeValueText.gameObject.SetActive (false);
				return;
			}

			if (isUpChangeValue == true) {
				waterCardChangeValueText.text = "<color=#B42F00>+" + waterCardChangeValueNum.ToString ("#,0") + "</color>";
			} else {
				waterCardChangeValueText.text = "<color=#1E8A7A>" + waterCardChangeValueNum.ToString ("#,0") + "</color>";
			}

			attributeWaterDownAllowImage.SetActive (!isUpChangeValue);
			attributeWaterUpAllowImage.SetActive (isUpChangeValue);
			waterCardChangeValueText.gameObject.SetActive (true);
		}

		void SetWindCardChangeValueNumText (int windCardChangeValueNum, bool isUpChangeValue)
		{
			// The prefix and arrow are chosen from isUpChangeValue alone. The caller must
			// therefore pass it as value > 0 for them to agree with the number's sign, as
			// Initialize does.
			if (windCardChangeValueNum == 0) {
				attributeWindDownAllowImage.SetActive (false);
				attributeWindUpAllowImage.SetActive (false);
				windCardChangeValueText.gameObject.SetActive (false);
				return;
			}

			if (isUpChangeValue == true) {
				windCardChangeValueText.text = "<color=#B42F00>+" + windCardChangeValueNum.ToString ("#,0") + "</color>";
			} else {
				windCardChangeValueText.text = "<color=#1E8A7A>" + windCardChangeValueNum.ToString ("#,0") + "</color>";
			}

			attributeWindDownAllowImage.SetActive (!isUpChangeValue);
			attributeWindUpAllowImage.SetActive (isUpChangeValue);
			windCardChangeValueText.gameObject.SetActive (true);
		}

		/// <summary>
		/// The value is an int, so "#,0" rounds nothing and only inserts group separators; for
		/// example, 1000 becomes "+1,000".
		/// </summary>
		void SetAttackTotalChangePowerValueText (int attackTotalChangePowerValueNum, bool isUpChangeValue)
		{
			if (attackTotalChangePowerValueNum == 0) {
				attackDownAllowImage.SetActive (false);
				attackUpAllowImage.SetActive (false);
				attackTotalChangePowerValueText.gameObject.SetActive (false);
				return;
			}

			if (isUpChangeValue == true) {
				attackTotalChangePowerValueText.text = "<color=#B42F00>+" + attackTotalChangePowerValueNum.ToString ("#,0") + "</color>";
			} else {
				attackTotalChangePowerValueText.text = "<color=#1E8A7A>" + attackTotalChangePowerValueNum.ToString ("#,0") + "</color>";
			}

			attackDownAllowImage.SetActive (!isUpChangeValue);
			attackUpAllowImage.SetActive (isUpChangeValue);
			attackTotalChangePowerValueText.gameObject.SetActive (true);
		}

		/// <summary>
		/// The colour tag wraps the whole number including its sign, so the Text component must
		/// have rich text enabled or the tags show as literal characters.
		/// </summary>
		void SetDefenceTotalChangePowerValueText (int defenceTotalChangePowerValueNum, bool isUpChangeValue)
		{
			if (defenceTotalChangePowerValueNum == 0) {
				defenceDownAllowImage.SetActive (false);
				defenceUpAllowImage.SetActive (false);
				defenceTotalChangePowerValueText.gameObject.SetActive (false);
				return;
			}

			if (isUpChangeValue == true) {
				defenceTotalChangePowerValueText.text = "<color=#B42F00>+" + defenceTotalChangePowerValueNum.ToString ("#,0") + "</color>";
			} else {
				defenceTotalChangePowerValueText.text = "<color=#1E8A7A>" + defenceTotalChangePowerValueNum.ToString ("#,0") + "</color>";
			}

			defenceDownAllowImage.SetActive (!isUpChangeValue);
			defenceUpAllowImage.SetActive (isUpChangeValue);
			defenceTotalChangePowerValueText.gameObject.SetActive (true);
		}

		/// <summary>
		/// Each call overwrites both the text and both arrows, so a later value never leaves an
		/// arrow from an earlier one switched on.
		/// </summary>
		void SetMagicAttackTotalChangePowerValueText (int magicAttackTotalChangePowerValueNum, bool isUpChangeValue)
		{
			if (magicAttackTotalChangePowerValueNum == 0) {
				magicAttackDownAllowImage.SetActive (false);
				magicAttackUpAllowImage.SetActive (false);
				magicAttackTotalChangePowerValueText.gameObject.SetActive (false);
				return;
			}

			if (isUpChangeValue == true) {
				magicAttackTotalChangePowerValueText.text = "<color=#B42F00>+" + magicAttackTotalChangePowerValueNum.ToString ("#,0") + "</color>";
			} else {
				magicAttackTotalChangePowerValueText.text = "<color=#1E8A7A>" + magicAttackTotalChangePowerValueNum.ToString ("#,0") + "</color>";
			}

			magicAttackDownAllowImage.SetActive (!isUpChangeValue);
			magicAttackUpAllowImage.SetActive (isUpChangeValue);
			magicAttackTotalChangePowerValueText.gameObject.SetActive (true);
		}

		/// <summary>
		/// For example, a DiffMagicDefence of -25 gives "-25" in the falling colour, with the down
		/// arrow on and the up arrow off.
		/// </summary>
		void SetMagicDefenceTotalChangePowerValueText (int magicDefenceTotalChangePowerValueNum, bool isUpChangeValue)
		{
			if (magicDefenceTotalChangePowerValueNum == 0) {
				magicDefenceDownAllowImage.SetActive (false);
				magicDefenceUpAllowImage.SetActive (false);
				magicDefenceTotalChangePowerValueText.gameObject.SetActive (false);
				return;
			}

			if (isUpChangeValue == true) {
				magicDefenceTotalChangePowerValueText.text = "<color=#B42F00>+" + magicDefenceTotalChangePowerValueNum.ToString ("#,0") + "</color>";
			} else {
				magicDefenceTotalChangePowerValueText.text = "<color=#1E8A7A>" + magicDefenceTotalChangePowerValueNum.ToString
					("#,0") + "</color>";
			}


			magicDefenceDownAllowImage.SetActive (!isUpChangeValue);
			magicDefenceUpAllowImage.SetActive (isUpChangeValue);
			magicDefenceTotalChangePowerValueText.gameObject.SetActive (true);
		}
	}
}
