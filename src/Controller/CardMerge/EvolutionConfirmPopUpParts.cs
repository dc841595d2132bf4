/*
 * Holds scene references to the status, skill and divider parts of the evolution confirm popup,
 * and routes each card-type button press to SetEvolutionCardTypeView as an integer cast of
 * CardType. Start calls Initialize, so the popup begins on the Weapon view. The Weapon1 handler
 * selects the same Weapon type; Weapon2, Protector and Art each select their own type.
 */
using DG.Tweening;
using UniRx;
using UnityEngine;
using Alice.View.Card;
using Alice.Model.Card;
using Aries.Common;
using Alice.Model.Item;
using UnityEngine.UI;
using Alice.Model.Collection;
using Alice.Model.User;
using Boomlagoon.JSON;
using Alice.Controller.Common;
using Alice.View.Common;
using Alice.EventHandler.Collection;
using Alice.Model.Common;
using Alice.View.CardSale;
using RenvaNix.Core.Extension;
using Alice.Model;
using Alice.Model.Deck;
using Alice.Model.CardMerge;
using Alice.View.Evolution;

namespace Alice.Controller.CardMerge
{
	/// <summary>
	/// 進化確認ポップアップParts
	/// </summary>
    public class EvolutionConfirmPopUpParts : PopupView
    {

		//進化ステータスコントローラー

        [SerializeField,Header("武器ステータス")]
        GameObject evolutionWeaponStatusConfirmParts;

		[Header("防具ステータス"),SerializeField]
		GameObject evolutionProtectorStatusConfirmParts;

		[SerializeField,Header("ナイトメアステータス")]
		GameObject evolutionArtStatusConfirmParts;

		//モノガタリスキルコントローラー

        [Header("モノガタリスキル"),SerializeField]
		GameObject questSkillParts;

        [SerializeField,Header("モノガタリ補助スキル")]
        GameObject questSupportSkillParts;

		//コロシアムスキルコントローラー

		[Header("コロシアムスキル"),SerializeField]
		GameObject gvgSkillParts;

        [SerializeField,Header("コロシアム補助スキル")]
        GameObject gvgSupportSkillParts;

        [SerializeField]
        GameObject punctuationLine001;

        [SerializeField]
        GameObject punctuationLine002;

        [SerializeField,Header("進化前後表示切り替えボタン")]
        EvolutionValueChengeButtonParts evolutionValueChengeButtonParts;
		
		/// <summary>
		/// Runs Initialize when the component starts, so the popup opens on the Weapon view without
		/// the caller choosing a type.
		/// </summary>
		void Start()
		{
			Initialize();
		}

		public void Initialize()
		{
			SetEvolutionCardTypeView( (int)CardType.Weapon );
		}

		/// <summary>
		/// Weapon1 maps to CardType.Weapon, the type Initialize also selects; only Weapon2 has a
		/// separate enum member.
		/// </summary>
		public void OnSetEvolutionWeapon1TypeView()
		{
			SetEvolutionCardTypeView( (int)CardType.Weapon );
		}

		public void OnSetEvolutionWeapon2TypeView()
		{
			SetEvolutionCardTypeView( (int)CardType.Weapon2 );
		}

		public void OnSetEvolutionProtectorTypeView()
		{
			SetEvolutionCardTypeView( (int)CardType.Protector );
		}

		public void OnSetEvolutionArtTypeView()
		{
			SetEvolutionCardTypeView( (int)CardType.Art );
		}

		/// <summary>
		/// Receives the CardType value cast to int; Initialize and all four button handlers pass
		/// through here.
		/// </summary>
		public void SetEvolutionCardTypeView( int cardType )
		{
		}

    }
}
