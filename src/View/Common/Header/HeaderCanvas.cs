/*
 * Header bar showing crystal and gold counts and holding the guild and guild-versus-guild buttons,
 * whose data, status and animations it passes through to those button views.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.User;
using Alice.Net.Http.GvgOutBattle;
using Alice.View.Header;
using Alice.Model.GvgBattle;
using DG.Tweening;

namespace Alice.View.Common.Header
{
	public class HeaderCanvas : BaseCanvas<HeaderCanvas>
	{
		[SerializeField] private Text headerCoinValueText;

		[SerializeField] private Text headerMoneyValueText;

		[SerializeField] private HeaderGuildButton headerGuildButton;

		[SerializeField] private HeaderGvgButton headerGvgButton;

		public void SetupCrystalAndGold(UserModel userModel)
		{
			// Crystals come from the global coin manager, not the user model; only gold is read
			// from userModel.
			SetCrystal(AG.Model.CoinMgr.Instance.coinAll);
			SetMoney(userModel.Gold);
		}

		public void updateCoin()
		{
			SetCrystal(AG.Model.CoinMgr.Instance.coinAll);
		}

		public void SetCrystal(int count)
		{
			// "#,0" groups thousands with the current culture's separator and shows at least one
			// digit, e.g. 1234567 becomes "1,234,567" under en-US and 0 stays "0".
			headerCoinValueText.text = string.Format("{0:#,0}", count);
		}

		public void SetMoney(int count)
		{
			headerMoneyValueText.text = string.Format("{0:#,0}", count);
		}

		public void SetupHeaderButton(GetGvgViewParamsRes gvgParamsRes)
		{
			headerGuildButton.SetUI();
			SetGvgButtonData(gvgParamsRes);
		}

		public void SetGvgButtonData(GetGvgViewParamsRes gvgParamsRes)
		{
			headerGvgButton.SetData(gvgParamsRes);
			headerGvgButton.SetUI();
		}

		public void ExecuteGvgUnblockAnime()
		{
			StartCoroutine(headerGvgButton.ExecuteGvgUnblockAnime());
		}

		public CurrentGvgButtonStatus GetCurrentGvgButtonStatus()
		{
			// This is the only accessor that tolerates a missing GvG button, returning none; the
			// others assume it is assigned.
			if (headerGvgButton == null)
			{
				return CurrentGvgButtonStatus.none;
			}

			return headerGvgButton.GetCurrentGvgButtonStatus();
		}

		public Model.GvgBattle.GvgBattleStatus GetGvgBattleStatus()
		{
			return headerGvgButton.GetGvgBattleStatus();
		}

		/// <summary>
		/// A coroutine: the caller must start it, and the tap animation stays on for three seconds
		/// before being turned off.
		/// </summary>
		public IEnumerator ExecuteGuildButtonTapAnime()
		{
			headerGuildButton.SetTapAnimation(true);
			yield return new WaitForSeconds(3f);
			headerGuildButton.SetTapAnimation(false);
		}

		/// <summary>
		/// グランドコロシアムの分岐判定
		/// </summary>
		/// <returns>グランドコロシアムアイコンの分岐判定</returns>
		public bool IsGrandColosseum()
		{
			return headerGvgButton.IsGrandColosseum == 1;
		}
	}
}
