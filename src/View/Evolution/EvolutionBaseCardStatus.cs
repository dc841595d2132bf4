/*
 * Shows a card's name, rarity icon and, for level and four stats plus cost, either a before or an
 * after value, chosen by a flag. Start runs Initialize, which feeds fixed sample values through
 * private setters, so outside code can refresh the display only through Initialize, and it writes
 * the same values each time. Each paired setter checks that both numbers are positive, activates
 * one of two GameObjects, deactivates the other, and writes the chosen number into the active
 * one's Text component. The level maximum is written as a rich-text string with a colored number,
 * and the rarity icon is loaded from Resources by name.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution{
	public class EvolutionBaseCardStatus : MonoBehaviour {
		#region Unity表示端子
	    /// <summary>
	    /// The name label and rarity Image are plain components. The stat fields below are
	    /// GameObjects because each is both toggled on or off and read for its Text component.
	    /// </summary>
	    [SerializeField]
	    private Text cardNameValueText;
	    [SerializeField]
	    private Image rarityImage;
	    /// <summary>
	    /// Before and after fields come in pairs, one pair per row. After a successful paired
	    /// setter call exactly one of the pair is active, and the hidden object's text is not
	    /// updated, so it keeps whatever it last showed.
	    /// </summary>
	    [SerializeField]
	    private GameObject beforeLevelValueText;
	    [SerializeField]
	    private GameObject afterLevelValueText;
	    [SerializeField]
	    private Text levelMaxValueText;
	    [SerializeField]
	    private GameObject beforeCardAttackPowerValueText;
	    [SerializeField]
	    private GameObject afterCardAttackPowerValueText;
	    [SerializeField]
	    private GameObject beforeCardDefencePowerValueText;
	    [SerializeField]
	    private GameObject afterCardDefencePowerValueText;
	    [SerializeField]
	    private GameObject beforeCardMagicAttackPowerValueText;
	    [SerializeField]
	    private GameObject afterCardMagicAttackPowerValueText;
	    [SerializeField]
	    private GameObject beforeCardMagicDefencePowerValueText;
	    [SerializeField]
	    private GameObject afterCardMagicDefencePowerValueText;
	    [SerializeField]
	    private GameObject beforeCardCostValueText;
	    [SerializeField]
	    private GameObject afterCardCostValueText;
		#endregion
		/// <summary>
		/// Start only delegates to Initialize, so the sample values appear on the first active
		/// frame and again whenever Initialize is called.
		/// </summary>
		private void Start () {
            Initialize();
		}
		#region 初期化
		/// <summary>
		/// 初期化する
		/// </summary>
		public void Initialize()
		{
			// Each paired call below picks a branch. Level (false, 1, 888) shows the before object
			// with "1". Attack (true, 777, 888) shows the after object with "888". Defence (false,
			// 777, 999) shows "777". Cost (true, 10, 20) shows "20".
			SetRarityImageString("Rarity02Image");
            SetCardNameValueText("無意義字串");
            SetLevelValueText(false, 1, 888);
            SetLevelMaxValueText(999);
            SetCardAttackPowerValueNumText(true, 777, 888);
            SetCardDefencePowerValueNumText(false, 777, 999);
            SetCardMagicAttackPowerValueNumText(true, 777, 888);
            SetCardMagicDefencePowerValueNumText(false, 777, 888);
            SetCardCostValueNumText(true, 10, 20);
		}
		#endregion
		#region レアリティ画像設定
		/// <summary>
		/// レアリティ画像を設定する
		/// </summary>
		/// <param name="cardText">設定するレアリティ画像名</param>
		private void SetRarityImageString(string rarityImageString)
		{
			// Null or empty names are rejected before loading, leaving the current sprite. Any
			// other name is appended to the folder path, so "Rarity02Image" loads
			// Image/Alice/Common/Card/Rarity02Image.
			if (string.IsNullOrEmpty(rarityImageString)){
				Debug.LogError("値が存在しない", this);
				return;
			}
			// Resources.Load returns null when no Sprite exists at that path, and that null is
			// assigned, so a wrong name blanks the icon without any log entry.
			rarityImage.sprite = Resources.Load<Sprite>("Image/Alice/Common/Card/" + rarityImageString);
		}
		#endregion
		#region カード名値テキスト設定
		/// <summary>
		/// カード名値テキストを設定する
		/// </summary>
		/// <param name="cardText">設定するカード名値テキスト</param>
		private void SetCardNameValueText(string cardNameValueString)
		{
			// Only null is refused; an empty string clears the name label.
			if (cardNameValueString == null){
				Debug.LogError("名前が存在しない", this);
				return;
			}
			///カード名を名前テキストに代入する
			this.cardNameValueText.text = cardNameValueString;
		}
		#endregion
		#region レベル値テキスト設定
		/// <summary>
		/// レベル値テキストを設定する
		/// </summary>
		/// <param name="cardText">素材のレベル値テキスト値</param>
		/// <param name="cardText">進化後のレベル値テキスト値</param>
		private void SetLevelValueText(bool isSetMaterial, int beforeLevelValueNum, int afterLevelValueNum)
		{
			// Both values must be positive even though only one is shown. A zero or negative in
			// either aborts before any SetActive call, so the pair keeps its previous visibility
			// and text.
			if (beforeLevelValueNum <= 0 || afterLevelValueNum <= 0){
				Debug.LogError("値が存在しない", this);
				return;
			}
			// True shows the after object and hides the before one; false does the reverse, so the
			// two are never both active after a successful call.
			afterLevelValueText.SetActive(isSetMaterial);
            beforeLevelValueText.SetActive(!isSetMaterial);
            ///真だったら
            if (isSetMaterial){
            	///紐付けられたゲームオブジェクトのテキストにtrueだったら表示するものを
            	afterLevelValueText.GetComponent<Text>().text = afterLevelValueNum.ToString();
            } else {
            	///紐付けられたゲームオブジェクトのテキストにfalseだったら表示するものを
            	beforeLevelValueText.GetComponent<Text>().text = beforeLevelValueNum.ToString();
            }
		}
		/// <summary>
		/// レベル最大値テキストを設定する
		/// </summary>
		/// <param name="cardText">レベル最大値テキスト値</param>
		private void SetLevelMaxValueText(int levelMaxValueNum)
		{
			// A zero or negative maximum is rejected and leaves the previous text in place.
			if (levelMaxValueNum <= 0){
				Debug.LogError("値が存在しない", this);
				return;
			}
			// For 999 this builds "/ <color=#B42F00>999</color>", which the Text shows as a slash
			// followed by a colored 999 when rich text is enabled on it.
			levelMaxValueText.text = "/ <color=#B42F00>" + levelMaxValueNum.ToString() + "</color>";
		}
		#endregion
		#region 攻撃力値テキスト設定
		/// <summary>
		/// 攻撃力値テキストを設定する
		/// </summary>
		/// <param name="cardText">素材の攻撃力値テキスト値</param>
		/// <param name="cardText">進化後の攻撃力値テキスト値</param>
		private void SetCardAttackPowerValueNumText(bool isSetMaterial, int beforeCardAttackPowerValueNum, int afterCardAttackPowerValueNum)
		{
			// Same rule as the level setter. With (true, 777, 888), the after object shows "888",
			// and 777 only has to pass the positivity check.
			if (beforeCardAttackPowerValueNum <= 0 || afterCardAttackPowerValueNum <= 0){
				Debug.LogError("値が存在しない", this);
				return;
			}
			// Each before and after object must carry a Text component; it is fetched with
			// GetComponent on every call rather than cached.
			afterCardAttackPowerValueText.SetActive(isSetMaterial);
            beforeCardAttackPowerValueText.SetActive(!isSetMaterial);
            ///真だったら
            if (isSetMaterial){
            	///紐付けられたゲームオブジェクトのテキストにtrueだったら表示するものを
            	afterCardAttackPowerValueText.GetComponent<Text>().text = afterCardAttackPowerValueNum.ToString();
            } else {
            	///紐付けられたゲームオブジェクトのテキストにfalseだったら表示するものを
            	beforeCardAttackPowerValueText.GetComponent<Text>().text = beforeCardAttackPowerValueNum.ToString();
            }
		}
		#endregion
		#region 防御力値テキスト設定
		/// <summary>
		/// 防御力値テキストを設定する
		/// </summary>
		/// <param name="cardText">素材の防御力値テキスト値</param>
		/// <param name="cardText">進化後の防御力値テキスト値</param>
		private void SetCardDefencePowerValueNumText(bool isSetMaterial, int beforeCardDefencePowerValueNum, int afterCardDefencePowerValueNum)
		{
			// Initialize passes false here, so with (false, 777, 999) the before object shows
			// "777" and 999 only has to pass the check.
			if (beforeCardDefencePowerValueNum <= 0 || afterCardDefencePowerValueNum <= 0){
				Debug.LogError("値が存在しない", this);
				return;
			}
			afterCardDefencePowerValueText.SetActive(isSetMaterial);
            beforeCardDefencePowerValueText.SetActive(!isSetMaterial);
            ///真だったら
            if (isSetMaterial){
            	///紐付けられたゲームオブジェクトのテキストにtrueだったら表示するものを
            	afterCardDefencePowerValueText.GetComponent<Text>().text = afterCardDefencePowerValueNum.ToString();
            } else {
            	///紐付けられたゲームオブジェクトのテキストにfalseだったら表示するものを
            	beforeCardDefencePowerValueText.GetComponent<Text>().text = beforeCardDefencePowerValueNum.ToString();
            }
		}
		#endregion
		#region 魔法攻撃力値テキスト設定
		/// <summary>
		/// 魔法攻撃力値テキストを設定する
		/// </summary>
		/// <param name="cardText">素材の魔法攻撃力値テキスト値</param>
		/// <param name="cardText">進化後の魔法攻撃力値テキスト値</param>
		private void SetCardMagicAttackPowerValueNumText(bool isSetMaterial, int beforeCardMagicAttackPowerValueNum, int afterCardMagicAttackPowerValueNum)
		{
			// With (true, 777, 888) from Initialize, the after object shows "888".
			if (beforeCardMagicAttackPowerValueNum <= 0 || afterCardMagicAttackPowerValueNum <= 0){
				Debug.LogError("値が存在しない", this);
				return;
			}
			afterCardMagicAttackPowerValueText.SetActive(isSetMaterial);
            beforeCardMagicAttackPowerValueText.SetActive(!isSetMaterial);
            ///真だったら
            if (isSetMaterial){
            	///紐付けられたゲームオブジェクトのテキストにtrueだったら表示するものを
            	afterCardMagicAttackPowerValueText.GetComponent<Text>().text = afterCardMagicAttackPowerValueNum.ToString();
            } else {
            	///紐付けられたゲームオブジェクトのテキストにfalseだったら表示するものを
            	beforeCardMagicAttackPowerValueText.GetComponent<Text>().text = beforeCardMagicAttackPowerValueNum.ToString();
            }
		}
		#endregion
		#region 魔法防御力値テキスト設定
		/// <summary>
		/// 魔法防御力値テキストを設定する
		/// </summary>
		/// <param name="cardText">素材の魔法防御力値テキスト値</param>
		/// <param name="cardText">進化後の魔法防御力値テキスト値</param>
		private void SetCardMagicDefencePowerValueNumText(bool isSetMaterial, int beforeCardMagicDefencePowerValueNum, int afterCardMagicDefencePowerValueNum)
		{
			// With (false, 777, 888) from Initialize, the before object shows "777" and the after
			// object is hidden.
			if (beforeCardMagicDefencePowerValueNum <= 0 || afterCardMagicDefencePowerValueNum <= 0){
				Debug.LogError("値が存在しない", this);
				return;
			}
			afterCardMagicDefencePowerValueText.SetActive(isSetMaterial);
            beforeCardMagicDefencePowerValueText.SetActive(!isSetMaterial);
            ///真だったら
            if (isSetMaterial){
            	///紐付けられたゲームオブジェクトのテキストにtrueだったら表示するものを
            	afterCardMagicDefencePowerValueText.GetComponent<Text>().text = afterCardMagicDefencePowerValueNum.ToString();
            } else {
            	///紐付けられたゲームオブジェクトのテキストにfalseだったら表示するものを
            	beforeCardMagicDefencePowerValueText.GetComponent<Text>().text = beforeCardMagicDefencePowerValueNum.ToString();
            }
		}
		#endregion
		#region コスト値テキスト設定
		/// <summary>
		/// コスト値テキストを設定する
		/// </summary>
		/// <param name="cardText">素材のコスト値テキスト値</param>
		/// <param name="cardText">進化後のコスト値テキスト値</param>
		private void SetCardCostValueNumText(bool isSetMaterial, int beforeCardCostValueNum, int afterCardCostValueNum)
		{
			// In Initialize, (true, 10, 20) displays "20" in the after object. The values go
			// through int.ToString, so large numbers appear without group separators.
			if (beforeCardCostValueNum <= 0 || afterCardCostValueNum <= 0){
				Debug.LogError("値が存在しない", this);
				return;
			}
			afterCardCostValueText.SetActive(isSetMaterial);
            beforeCardCostValueText.SetActive(!isSetMaterial);
            ///真だったら
            if (isSetMaterial){
            	///紐付けられたゲームオブジェクトのテキストにtrueだったら表示するものを
            	afterCardCostValueText.GetComponent<Text>().text = afterCardCostValueNum.ToString();
            } else {
            	///紐付けられたゲームオブジェクトのテキストにfalseだったら表示するものを
            	beforeCardCostValueText.GetComponent<Text>().text = beforeCardCostValueNum.ToString();
            }
		}
		#endregion
	}
}
