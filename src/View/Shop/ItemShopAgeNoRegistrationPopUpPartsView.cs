/*
 * Looks up the user's age registration and shows the resulting age group. On Start it creates a
 * PurchaseGameLibAgeSequence with itself as handler and calls VerifyAge. That sequence reports
 * back through the interface methods: OnVerifyAgeFinished sets the label from the response's
 * group. OnAgeInfoRequired stores a continuation, which OnRegisterAgeFinished later runs.
 * OnProcessFinished runs its action right away. The failure callbacks and OnProcessStart do
 * nothing.
 */
using UnityEngine;
using System;
using Alice.View.Common;
using UnityEngine.UI;
using Aries.Purchase;
using Aries.GameLib;
using QuaviNex;

namespace Alice.View.Shop
{
	public class ItemShopAgeNoRegistrationPopUpPartsView : PopupView, IPurchaseGameLibAgeEventHandler, IPurchaseGameLibEventHandler
	{
		private PurchaseGameLibAgeSequence sequence;
		private Action onProceed;
		[SerializeField] Text ageRangeText = null;

		private void Start()
		{
			/// 現在情報の取得して、年齢情報登録処理の要否を判定する
			sequence = new PurchaseGameLibAgeSequence(this);
			// Verification starts on Start, independently of Show, so the label can be filled in
			// after the popup is already visible.
			sequence.VerifyAge();
		}

		public override void Show<T>(Transform container, T data, Action action = null)
		{
			base.Show(container, action);
		}

        public class InitialData
        {   
            public InitialData(){}
        }

		public void OnAgeInfoRequired(Action proceed)
		{
			// Stores the continuation for OnRegisterAgeFinished. OnRegisterAgeFinished needs this
			// to have been called first, because it invokes the stored delegate without a null
			// check.
			onProceed = proceed;
		}

		public void OnRegisterAgeFinished()
		{
			onProceed();
		}

		public void OnRegisterAgeFailure(GameLibErrorModel errorModel)
		{
		}

		public void OnVerifyAgeFinished(AgeVerification response)
		{
		    SetAgeGroup(response.getGroup());
		}
		private void SetAgeGroup(int ageGroup){
            // Same group-to-label mapping as the limit-notification popup, but without colour
            // tags. A value matching no case leaves the text unchanged.
            switch (ageGroup)
            {
                case (int)AgeGroup.UNKNOWN:
                    //不明
                    ageRangeText.text = "未登錄年齡";
                    break;
                case (int)AgeGroup.UNDER_15:
                    //15歳未満
                    ageRangeText.text = "您登錄為\n【未滿16歲】。";
                    break;
                case (int)AgeGroup.BETWEEN_15_AND_19:
                    // 15歳以上〜19歳以下
                    ageRangeText.text = "您登錄為\n【16歲以上〜未滿20歲】。";
                    break;
                case (int)AgeGroup.OVER_20:
                    // 20歳以上
                    ageRangeText.text = "您登錄為\n【20歲以上】。";
                    break;
            }
		}

		public void OnVerifyAgeFailure(GameLibErrorModel GameLibErrorModel)
		{
		}

		public void OnProcessStart()
		{
		}

		public void OnProcessFinished(Action action)
		{
			// The sequence's continuation runs immediately, with nothing done beforehand.
			action();
		}
	}
}
