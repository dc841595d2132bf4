/*
 * Card status panel that writes card values into inspector-wired UI Text and Image components. The
 * public Set...ViewType methods each fill the subset of fields one screen layout uses, passing
 * fixed literal values to private setters; SetExpPercentGaugeBar is the only public setter. Every
 * setter validates its input first. A zero or negative number, or a null or empty string, is
 * logged with Debug.LogError (with this object as context) and the method returns without changing
 * any UI. Sprites come from Resources.Load under fixed folder paths. The EXP bar size fields are
 * shared state, so SetMaterialSelectionFooterView's sizes affect every later gauge call.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using DG.Tweening;

namespace Alice.View.CardMerge
{
	//=========================================
	// 概要 : カードステータスパーツのクラス
	//=========================================
	public class CardStatus : MonoBehaviour
	{
		//カード関連項目.
		[SerializeField] private Image cardDetailImage = default( Image );
		[SerializeField] private Image rarityImage = default( Image );
		[SerializeField] private Text cardNameValueText = default( Text );
		[SerializeField] private Text levelValueText = default( Text );
		[SerializeField] private Text levelMaxValueText = default( Text );
		[SerializeField] private Image cardAttributeIconImage = default( Image );
		/// <summary>
		/// Both icon arrays are indexed 0 to 3 by the count setters, so each needs at least four
		/// elements or those setters throw.
		/// </summary>
		[SerializeField] private GameObject[] evolutionOnIconList = default( GameObject[] );
		[SerializeField] private GameObject[] limitBreakOnIconList = default( GameObject[] );
		
		//経験値関連項目.
		private float expPercentGaugePercentage = default( float );
		/// <summary>
		/// Full width and height of the normal EXP bar at ratio 1; these defaults (198 by 17) hold
		/// until SetMaterialSelectionFooterView sets them to 204 by 16 for the rest of this
		/// instance's life.
		/// </summary>
		private float expPercentGaugeBarMaxSize = 198f;
		private float expPercentGaugeBarHeightSize = 17f;
		[SerializeField] private Text nextLevelExpValueText = default( Text );
		[SerializeField] private GameObject expGaugeNormalBar = default( GameObject );
		[SerializeField] private GameObject expGaugeMaxBar = default( GameObject );
		
		//数値関連項目.
		[SerializeField] private Text attackPowerValueText = default( Text );
		[SerializeField] private Text defencePowerValueText = default( Text );
		[SerializeField] private Text magicAttackPowerValueText = default( Text );
		[SerializeField] private Text magicDefencePowerValueText = default( Text );
		[SerializeField] private Text costValueText = default( Text );
		
		//属性関連項目.
		[SerializeField] private Text characterTotalValueText = default( Text );
		[SerializeField] private Text attributeFireValueText = default( Text );
		[SerializeField] private Text attributeWaterValueText = default( Text );
		[SerializeField] private Text attributeWindValueText = default( Text );
		
		//カード変化関連項目.
		[SerializeField] private Text beforeLevelValueText = default( Text );
		[SerializeField] private Text afterLevelValueText = default( Text );
		
		/// <summary>
		/// These texts have several writers: SetBeforeLevelValueText and
		/// SetCardChangeMaxLevelValueText both set beforeMaxLevelValueText, and
		/// SetAfterLevelValueText and SetCardChangeMaxLevelValueText both set
		/// afterMaxLevelValueText, so the later call decides what is shown.
		/// </summary>
		[SerializeField] private Text beforeMaxLevelValueText = default( Text );
		[SerializeField] private Text afterMaxLevelValueText = default( Text );
		
		[SerializeField] private Text beforeMaxAttackPowerValueText = default( Text );
		[SerializeField] private Text afterMaxAttackPowerValueText = default( Text );
		
		[SerializeField] private Text beforeMaxDefencePowerValueText = default( Text );
		[SerializeField] private Text afterMaxDefencePowerValueText = default( Text );
		
		[SerializeField] private Text beforeMaxMagicAttackPowerValueText = default( Text );
		[SerializeField] private Text afterMaxMagicAttackPowerValueText = default( Text );
		
		[SerializeField] private Text beforeMaxMagicDefencePowerValueText = default( Text );
		[SerializeField] private Text afterMaxMagicDefencePowerValueText = default( Text );

		/// <summary>
		/// The bar sizes are assigned before SetExpPercentGaugeBar runs, because that method reads
		/// them; with 50 of 100 the normal bar becomes 0.5 × 204 = 102 wide and 16 high.
		/// </summary>
		public void SetMaterialSelectionFooterView()
		{
			//経験値バーのサイズ
			expPercentGaugeBarMaxSize = 204f;
			expPercentGaugeBarHeightSize = 16f;
			//レベルの値
			SetBeforeLevelValueText( 11, 22 );
			SetAfterLevelValueText( 11, 22 );
			//次レベルの値
			SetNextLevelExpValueText( 100 );
			//経験値の分数値
			SetExpPercentGaugeBar( 50, 100 );
		}
		
		/// <summary>
		/// Every stat setter here gets false, so each text shows the first number (level "1",
		/// attack "777", cost "777"). The second number is only validated.
		/// </summary>
		public void SetEvolutionViewType()
		{
			SetRarityImageString( "Rarity002Image" );
			SetCardNameValueText( "武器或防具的名稱" );
			SetLevelValueText( false, 1, 1 );
			SetLevelMaxValueText( 888 );
			SetAttackPowerValueText( false, 777, 888 );
			SetDefencePowerValueText( false, 777, 999 );
			SetMagicAttackPowerValueText( false, 777, 888 );
			SetMagicDefencePowerValueText( false, 777, 888 );
			SetCostValueText( false, 777, 888 );
		}
		
		/// <summary>
		/// Leaves the bar size as it currently is, so on an instance where the footer view never
		/// ran, 50 of 100 draws a bar 99 wide and 17 high.
		/// </summary>
		public void SetLimitBreakViewType()
		{
			SetRarityImageString( "Rarity002Image" );
			SetCardNameValueText( "武器或防具的名稱" );
			SetLevelValueText( false, 777, 888 );
			SetLevelMaxValueText( 888 );
			SetNextLevelExpValueText( 100 );
			SetExpPercentGaugeBar( 50, 100 );
			SetAttackPowerValueText( false, 777, 888 );
			SetDefencePowerValueText( false, 777, 999 );
			SetMagicAttackPowerValueText( false, 777, 888 );
			SetMagicDefencePowerValueText( false, 777, 888 );
		}
		
		/// <summary>
		/// Writes only the before and after maximum texts; every other field keeps what earlier
		/// calls put there.
		/// </summary>
		public void SetLimitBreakConfirmViewType()
		{
			SetCardChangeMaxLevelValueText( 11, 22 );
			SetCardChangeMaxAttackPowerValueText( 11111, 22222 );
			SetCardChangeMaxDefencePowerValueText( 11111, 22222 );
			SetCardChangeMaxMagicAttackPowerValueText( 11111, 22222 );
			SetCardChangeMaxMagicDefencePowerValueText( 11111, 22222 );
		}
		
		/// <summary>
		/// Level pairs are written first, which sets both max level texts to 22, then the four stat
		/// pairs.
		/// </summary>
		public void SetCardMergeDetailConfirmViewType()
		{
			SetBeforeLevelValueText( 11, 22 );
			SetAfterLevelValueText( 11, 22 );
			SetCardChangeMaxAttackPowerValueText( 11111, 22222 );
			SetCardChangeMaxDefencePowerValueText( 11111, 22222 );
			SetCardChangeMaxMagicAttackPowerValueText( 11111, 22222 );
			SetCardChangeMaxMagicDefencePowerValueText( 11111, 22222 );
		}
		
		/// <summary>
		/// Makes the same calls with the same values as SetLimitBreakViewType.
		/// </summary>
		public void SetCardMergeViewType()
		{
			SetRarityImageString( "Rarity002Image" );
			SetCardNameValueText( "武器或防具的名稱" );
			SetLevelValueText( false, 777, 888 );
			SetLevelMaxValueText( 888 );
			SetNextLevelExpValueText( 100 );
			SetExpPercentGaugeBar( 50, 100 );
			SetAttackPowerValueText( false, 777, 888 );
			SetDefencePowerValueText( false, 777, 999 );
			SetMagicAttackPowerValueText( false, 777, 888 );
			SetMagicDefencePowerValueText( false, 777, 888 );
		}
		
		
		
		/// <summary>
		/// Loads the detail sprite from the weapon folder and sets both count rows to 3, which
		/// under SetEvolutionCountImage's rule shows icons 0 to 2 and hides icon 3.
		/// </summary>
		public void SetCardDetailWeponViewType()
		{
			SetCardDetailImage( "001" );
			SetRarityImageString( "Rarity003Image" );
			SetCardNameValueText( "武器或防具的名稱" );
			SetLevelValueText( false, 777, 888 );
			SetLevelMaxValueText( 888 );
			SetAttackPowerValueText( false, 777, 888 );
			SetDefencePowerValueText( false, 777, 999 );
			SetMagicAttackPowerValueText( false, 777, 888 );
			SetMagicDefencePowerValueText( false, 777, 888 );
			SetCostValueText( false, 22, 33 );
			SetCardAttributeIconImage( "AttributeWaterImage" );
			SetEvolutionCountImage(3);
			SetLimitBreakCountImage(3);
		}
		
		/// <summary>
		/// Writes into the same cardDetailImage as the weapon layout but loads from the art folder,
		/// so whichever layout runs last decides the sprite.
		/// </summary>
		public void SetCardDetailArtViewType()
		{
			SetArtDetailImage( "MonsterSmall001DummyImage" );
			SetRarityImageString( "Rarity005Image" );
			SetCardNameValueText( "夢魘名稱" );
			SetLevelValueText( false, 777, 888 );
			SetLevelMaxValueText( 888 );
			SetAttackPowerValueText( false, 777, 888 );
			SetDefencePowerValueText( false, 777, 999 );
			SetMagicAttackPowerValueText( false, 777, 888 );
			SetMagicDefencePowerValueText( false, 777, 888 );
			SetCostValueText( false, 22, 33 );
			SetCardAttributeIconImage( "AttributeWaterImage" );
			SetEvolutionCountImage(3);
			SetLimitBreakCountImage(3);
		}
		
		//========================================
		// レベルのテキストをセットする
		//========================================	
		private void SetBeforeLevelValueText(int beforeLevelValueNum,int beforeLevelMaxValueNum)
		{
			// Both numbers must be positive; a bad value in either leaves both texts unchanged,
			// not just the bad one.
			if(beforeLevelValueNum <= 0 || beforeLevelMaxValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
			
			beforeLevelValueText.text = beforeLevelValueNum.ToString();
			beforeMaxLevelValueText.text = beforeLevelMaxValueNum.ToString();
		}
		

		//========================================
		// レベルのテキストをセットする
		//========================================	
		private void SetAfterLevelValueText(int afterLevelValueNum,int afterMaxLevelValueNum)
		{
			if(afterLevelValueNum <= 0 || afterMaxLevelValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
		
			// Only the level gets the rich-text color tag; with rich text enabled on the Text it
			// renders colored, while the max value stays plain.
			afterLevelValueText.text = "<color=#B42F00>" + afterLevelValueNum.ToString() + "</color>";
			afterMaxLevelValueText.text = afterMaxLevelValueNum.ToString();
		}
		
		
		
		//========================================
		// カード変化後の最大レベルの値をセットする
		//========================================	
		private void SetCardChangeMaxLevelValueText(int beforeMaxLevelValueNum,int afterMaxLevelValueNum)
		{
			if(beforeMaxLevelValueNum <= 0 || afterMaxLevelValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
		
			// Shares its two targets with the before and after level setters; see the note on
			// those fields.
			beforeMaxLevelValueText.text = beforeMaxLevelValueNum.ToString();
			afterMaxLevelValueText.text = afterMaxLevelValueNum.ToString();
		}
		
		//========================================
		// カード変化後の最大攻撃力をセットする
		//========================================	
		private void SetCardChangeMaxAttackPowerValueText(int beforeMaxAttackPowerValueNum,int afterMaxAttackPowerValueNum)
		{
			if(beforeMaxAttackPowerValueNum <= 0 || afterMaxAttackPowerValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
		
			beforeMaxAttackPowerValueText.text = beforeMaxAttackPowerValueNum.ToString();
			afterMaxAttackPowerValueText.text = afterMaxAttackPowerValueNum.ToString();
		}
		
		
		//========================================
		// カード変化後の最大防御力をセットする
		//========================================	
		private void SetCardChangeMaxDefencePowerValueText(int beforeMaxDefencePowerValueNum,int afterMaxDefencePowerValueNum)
		{
			if(beforeMaxDefencePowerValueNum <= 0 || afterMaxDefencePowerValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
		
			beforeMaxDefencePowerValueText.text = beforeMaxDefencePowerValueNum.ToString();
			afterMaxDefencePowerValueText.text = afterMaxDefencePowerValueNum.ToString();
		}
		
		
		//========================================
		// カード変化後の最大MP攻撃力をセットする
		//========================================	
		private void SetCardChangeMaxMagicAttackPowerValueText(int beforeMaxMagicAttackPowerValueNum,int afterMaxMagicAttackPowerValueNum)
		{
			if(beforeMaxMagicAttackPowerValueNum <= 0 || afterMaxMagicAttackPowerValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
		
			beforeMaxMagicAttackPowerValueText.text = beforeMaxMagicAttackPowerValueNum.ToString();
			afterMaxMagicAttackPowerValueText.text = afterMaxMagicAttackPowerValueNum.ToString();
		}
		
		
		//========================================
		// カード変化後の最大MP防御値をセットする
		//========================================	
		private void SetCardChangeMaxMagicDefencePowerValueText(int beforeMaxMagicDefencePowerValueNum,int afterMaxMagicDefencePowerValueNum)
		{
			if(beforeMaxMagicDefencePowerValueNum <= 0 || afterMaxMagicDefencePowerValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
		
			beforeMaxMagicDefencePowerValueText.text = beforeMaxMagicDefencePowerValueNum.ToString();
			afterMaxMagicDefencePowerValueText.text = afterMaxMagicDefencePowerValueNum.ToString();
		}
		
		
		//========================================
		// カード詳細画像をセットする
		//========================================	
		private void SetCardDetailImage(string cardDetailImageString)
		{
			if(string.IsNullOrEmpty(cardDetailImageString) == true)
			{
				Debug.LogError("値が存在しない",this);
				return;
			}
			
			// Resources.Load resolves this path inside a Resources folder; if no sprite is found
			// it returns null and the Image is left with no sprite.
			cardDetailImage.sprite = Resources.Load<Sprite>( "Image/Alice/Dummy/Wepon/" + cardDetailImageString.ToString() );
		}
		
		private void SetArtDetailImage(string artDetailImageString)
		{
			if(string.IsNullOrEmpty(artDetailImageString) == true)
			{
				Debug.LogError("値が存在しない",this);
				return;
			}
			
			// Same lookup as the weapon image but under the art folder, written to the same Image.
			cardDetailImage.sprite = Resources.Load<Sprite>( "Image/Alice/Dummy/Art/" + artDetailImageString.ToString() );
		}
		
		//========================================
		// カード名のテキストをセットする
		//========================================	
		private void SetCardNameValueText(string cardNameValueString)
		{
			if(string.IsNullOrEmpty(cardNameValueString) == true)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
			// A rejected name leaves the label showing its previous text.
			cardNameValueText.text = cardNameValueString.ToString();
		}
		
		//========================================
		// レアリティ画像の画像をセットする
		//========================================	
		private void SetRarityImageString(string rarityImageString)
		{
			if(string.IsNullOrEmpty(rarityImageString) == true)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
			
			// The name is appended to the common icon folder path, so it must match the asset name
			// without extension.
			rarityImage.sprite =  Resources.Load<Sprite>( "Image/Alice/Common/Icon/" + rarityImageString );
		}
		
		//========================================
		// 属性画像の画像をセットする
		//========================================	
		private void SetCardAttributeIconImage(string cardAttributeImageString)
		{
			if(string.IsNullOrEmpty(cardAttributeImageString) == true)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
			// Attribute icons load from the common other-images folder by the name passed in.
			cardAttributeIconImage.sprite = Resources.Load<Sprite>( "Image/Alice/Common/Other/" + cardAttributeImageString.ToString() ); 
		}
		
		//========================================
		// 進化カウントアイコンをセットする
		//========================================	
		private void SetEvolutionCountImage(int evolutionCountNum)
		{
			// Each of the four icons is active unless its index equals the count. A count of 3
			// shows icons 0 to 2 and hides 3; a count of 0 hides only icon 0; a count outside 0 to
			// 3 shows all four.
			for( int num = 0;num < 4;num++ )
			{
				evolutionOnIconList[num].SetActive(!(num == evolutionCountNum));
			}
		}
		
		//========================================
		// 限界突破カウントアイコンをセットする
		//========================================	
		private void SetLimitBreakCountImage(int limitBreakCountNum)
		{
			// Same rule as the evolution icons, applied to the limit-break icons.
			for( int num = 0;num < 4;num++ )
			{
				limitBreakOnIconList[num].SetActive(!(num == limitBreakCountNum));
			}
		}
		
		//========================================
		// レベルのテキストをセットする
		//========================================	
		private void SetLevelValueText(bool isSetMaterial,int beforeLevelValueNum,int afterLevelValueNum)
		{
			// Both numbers are validated even though only one is displayed.
			if(beforeLevelValueNum <= 0 || afterLevelValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			} 
			
			// True shows the after value in the color tag; false shows the before value as plain
			// text.
			if(isSetMaterial == true)
			{
				levelValueText.text = "<color=#B42F00>" + afterLevelValueNum.ToString() + "</color>";
			}
			else
			{
				levelValueText.text = beforeLevelValueNum.ToString();
			}
		}
		
		//========================================
		// レベルのマックスのテキストをセットする
		//========================================	
		private void SetLevelMaxValueText(int levelMaxValueNum)
		{
			if(levelMaxValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
		
			// A slash is prefixed so the text reads after the level, e.g. 888 becomes "/888".
			levelMaxValueText.text = "/" + levelMaxValueNum.ToString();
		}
		
		//========================================
		// 次のレベルまでのEXPのテキストをセットする
		//========================================	
		private void SetNextLevelExpValueText(int nextLevelExpValueNum)
		{
			// Only positive amounts are written; zero or negative keeps the previous text.
			if(nextLevelExpValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
		
			nextLevelExpValueText.text = nextLevelExpValueNum.ToString();
		}
		
		//========================================
		// EXPパーセントのゲージバーをセットする
		//========================================	
		public void SetExpPercentGaugeBar(float expPercentValue,float expPercentTotalValue)
		{
			// Only negative inputs are rejected here; unlike the other setters, zero passes.
			if( 0 > expPercentValue || 0 > expPercentTotalValue )
			{
				Debug.LogError("値が存在いない",this);
				return;
				
			}
		
			// Stored as a fraction of the total, e.g. 50 of 100 gives 0.5.
			expPercentGaugePercentage = expPercentValue / expPercentTotalValue;
			
			// Only an exact ratio of 1 (value equal to total, e.g. 100 of 100) switches to the max
			// bar; any other ratio, including one above 1, uses the normal bar.
			if(expPercentGaugePercentage == 1)
			{
		    	expGaugeNormalBar.SetActive(false);
		    	expGaugeMaxBar.SetActive(true);
		    }
		    else
		    {
		    	expGaugeNormalBar.SetActive(true);
		    	expGaugeMaxBar.SetActive(false);
		    	// Width scales with the ratio and height stays fixed, e.g. 0.5 × 198 = 99 wide by
		    	// 17 high with the default sizes.
		    	expGaugeNormalBar.GetComponent<RectTransform>().sizeDelta = new Vector2( expPercentGaugePercentage * expPercentGaugeBarMaxSize , expPercentGaugeBarHeightSize );
		    }
		}
		
		//==========================================================
		// 攻撃力
		//==============================
		private void SetAttackPowerValueText(bool isSetMaterial,int beforeAttackPowerValueNum,int afterAttackPowerValueNum)
		{
			
			// Same positive-only check on both values as the level setters.
			if(beforeAttackPowerValueNum <= 0 || afterAttackPowerValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
		
			// True shows the after value in the color tag, false the before value plain; defence,
			// magic attack, magic defence and cost below follow this same rule.
			if(isSetMaterial == true)
			{
				attackPowerValueText.text = "<color=#B42F00>" + afterAttackPowerValueNum.ToString() + "</color>";
			}
			else
			{
				attackPowerValueText.text = beforeAttackPowerValueNum.ToString();
			}
		}
		
		//==========================================================
		// 防御力
		//==============================
		private void SetDefencePowerValueText(bool isSetMaterial,int beforeDefencePowerValueNum,int afterDefencePowerValueNum)
		{
			if(beforeDefencePowerValueNum <= 0 || afterDefencePowerValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
		
			if(isSetMaterial == true)
			{
				// Colored after value, as with attack.
				defencePowerValueText.text = "<color=#B42F00>" + afterDefencePowerValueNum.ToString() + "</color>";
			}
			else
			{
				defencePowerValueText.text = beforeDefencePowerValueNum.ToString();
			}
		}
		
		//==========================================================
		// MP攻撃力
		//==============================
		private void SetMagicAttackPowerValueText(bool isSetMaterial,int beforeMagicAttackPowerValueNum,int afterMagicAttackPowerValueNum)
		{
			if(beforeMagicAttackPowerValueNum <= 0 || afterMagicAttackPowerValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
		
			if(isSetMaterial == true)
			{
				// Colored after value, as with attack.
				magicAttackPowerValueText.text = "<color=#B42F00>" + afterMagicAttackPowerValueNum.ToString() + "</color>";
			}
			else
			{
				magicAttackPowerValueText.text = beforeMagicAttackPowerValueNum.ToString();
			}	
		}
		
		//==========================================================
		// MP防御力
		//==============================
		private void SetMagicDefencePowerValueText(bool isSetMaterial,int beforeMagicDefencePowerValueNum,int afterMagicDefencePowerValueNum)
		{
			if(beforeMagicDefencePowerValueNum <= 0 || afterMagicDefencePowerValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
		
			if(isSetMaterial == true)
			{
				// Colored after value, as with attack.
				magicDefencePowerValueText.text = "<color=#B42F00>" + afterMagicDefencePowerValueNum.ToString() + "</color>";
			}
			else
			{
				magicDefencePowerValueText.text = beforeMagicDefencePowerValueNum.ToString();
			}
		}

		
		//========================================
		// コストのテキストをセットする
		//========================================	
		private void SetCostValueText(bool isSetMaterial,int beforeCostValueNum,int afterCostValueNum)
		{
			if(beforeCostValueNum <= 0 || afterCostValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
		
			if(isSetMaterial == true)
			{
				// Same colored-after rule for cost.
				costValueText.text = "<color=#B42F00>" + afterCostValueNum.ToString() + "</color>";
			}
			else
			{
				costValueText.text = beforeCostValueNum.ToString();
			}	
		}
		
		//========================================
		// キャラ属性の総数を割合のテキストをセットする
		//========================================	
		private void SetCharacterTotalValueNumText(int characterTotalValueNum)
		{
			// The character total and the three attribute setters below accept only positive
			// numbers and write them as plain text.
			if(characterTotalValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
			
			characterTotalValueText.text = characterTotalValueNum.ToString();
		}
		
		//========================================
		// 火属性の割合のテキストをセットする
		//========================================	
		private void SetAttributeFireValueText(int attributeFireValueNum)
		{
			// Zero or negative keeps the previous fire value.
			if(attributeFireValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
			
			attributeFireValueText.text = attributeFireValueNum.ToString();
		}
		
		//========================================
		// 水属性の割合のテキストをセットする
		//========================================	
		private void SetAttributeWaterValueText(int attributeWaterValueNum)
		{
			if(attributeWaterValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
		
			attributeWaterValueText.text = attributeWaterValueNum.ToString();
		}
		
		//========================================
		// 風属性の割合のテキストをセットする
		//========================================	
		private void SetAttributeWindValueText(int attributeWindValueNum)
		{
			if(attributeWindValueNum <= 0)
			{
				Debug.LogError("値が存在しない",this);
				return;
				
			}
			
			attributeWindValueText.text = attributeWindValueNum.ToString();
		}
	}
}
