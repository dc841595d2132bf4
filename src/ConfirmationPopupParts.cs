/*
 * Fills its single text label with a fixed message when Unity calls Start. SetPopUpValueText can
 * replace it later, but a null string is only logged and leaves the label as it was.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;

public class ConfirmationPopupParts : Alice.View.Common.PopupView
{
	//文言系
	[SerializeField] private UnityEngine.UI.Text popUpValueText = default( UnityEngine.UI.Text );
	
	//=========================================
	// 初期化
	//=========================================	
	void Start()
	{
		
		SetPopUpValueText("有★5以上裝備包含在素材內。");
	}
	
	//========================================
	// ポップアップの文言をセットする
	//========================================	
	public void SetPopUpValueText(string popUpValueString)
	{
		if(popUpValueString == null)
		{
			Debug.LogError("文言が存在しない",this);
			return;
			
		}
		
		popUpValueText.text = popUpValueString;
	}
}
