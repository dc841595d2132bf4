/*
 * Fills the top section of a profile screen from a ProfileModel, with one layout for the viewer's
 * own profile and another for other players. SetData must run before SetUI: it stores the model,
 * decides whether the profile is the viewer's own by comparing player ids, looks up the appeal
 * weapon and nightmare cards, and toggles the self/others parts and relationship buttons. SetUI
 * then spawns the character avatar, fills the texts, title, guild and chat buttons, and calls its
 * callback at the end. Afterwards the handler can swap the showcase between weapon and nightmare
 * and refresh names, comments and the follow or block buttons.
 */
using System;
using System.Collections;
using UnityEngine;
using Aries.Common;
using System.Collections.Generic;
using Alice.Model;
using Alice.Model.Card;
using UniRx;
using UnityEngine.UI;
using Alice.AssetBundle.Common;
using Alice.EventHandler.Profile;
using Alice.Manager.Common;
using Alice.Model.Character;
using Alice.Model.Guild;
using Alice.Model.Profile;
using Alice.Model.Tutorial;
using Alice.Model.User;
using Alice.View.Character;
using Alice.View.Common;
using Alice.View.Friend;
using RenvaNix.Core.Common;
using RelationShipStatusEnum = Alice.Model.RelationShip.RelationShipStatusEnum;

namespace Alice.View.Profile
{
	public class ProfileTopParts : MonoBehaviour
	{
		[SerializeField] private Text titleText;
		[SerializeField] private Text userNameValueText;
		[SerializeField] private Text userNameOthersValueText;
		[SerializeField] private Text rankValueText;
		[SerializeField] private Text totalPowerValueText;
		[SerializeField] private Text attackValueText;
		[SerializeField] private Text defenceValueText;
		[SerializeField] private Text magicAttackValueText;
		[SerializeField] private Text magicDefenceValueText;
		[SerializeField] private Text selfCommentValueText;
		[SerializeField] private Text othersCommentValueText;
		[SerializeField] private Text copyIdValueText;
		/// <summary>
		/// Reads profileModel, so it is only usable after SetData has stored one.
		/// </summary>
		public string PlayerIdString
		{
		  get
		  {
				return this.profileModel.PlayerId.ToString();
		  }
		}
		/// <summary>
		/// Created by SetUI; SetWeaponData and SetNightmareData toggle its GameObject, so they need
		/// SetUI to have run first.
		/// </summary>
		private SpineAvatar characterAvatar;
		[SerializeField] private Transform characterInitPos;
		[SerializeField] private GameObject uiAvatarSpine;
		[SerializeField] private EnemySpineParts enemySpineParts;
		[SerializeField] private Image spineRealityImage;
		[SerializeField] private Text spineName;
		[SerializeField] private Button weaponButton;
		[SerializeField] private Button nightmareButton;
		[SerializeField] private Sprite nightmareButtonImage1;
		[SerializeField] private Sprite nightmareButtonImage2;
		[SerializeField] private GameObject weaponButtonArrow;
		[SerializeField] private GameObject nightmareButtonArrow;
		[SerializeField] private GvgHistoryParts gvgHistoryParts;
		[SerializeField, Header("ギルド")] private ProfileGuildButton selfGuildButton;
		[SerializeField] private Text selfGuildButtonText;
		[SerializeField] private ProfileGuildButton othersGuildButton;
		[SerializeField] private Text othersGuildButtonText;
		[SerializeField, Header("ギルド勧誘")] private ProfileGuildInvitationButton guildInvitationButton;
		[SerializeField] private Text guildInvitationButtonText;
		[SerializeField] private GameObject followButton;
		[SerializeField] private GameObject blockButton;
		[SerializeField] private GameObject unFollowButton;
		[SerializeField] private GameObject unBlockButton;
		[SerializeField] private GameObject chatButton;
		[SerializeField] private GameObject selfParts;
		[SerializeField] private GameObject othersParts;
		private CardModel weaponCardModel;
		private CardMstModel nightmareCardMstModel;
		private ProfileModel profileModel;
		private UserModel userModelOwn;
		/// <summary>
		/// Starts true, but SetData overwrites it in both branches before SetUI reads it.
		/// </summary>
		private bool isSelfProfile = true;
		[SerializeField, Header("称号")] private UserTitleSelect selfUserTitleSelect;
		[SerializeField] private UserTitleSelect otherUserTitleSelect;

		public void SetData(ProfileModel profileModel)
		{
			this.profileModel = profileModel;
			this.userModelOwn = AriesSingleton<UserModelRepository>.Instance.GetOwn();
			// The self layout is used when the profile's player id equals the logged-in user's;
			// any other id selects the others layout.
			if (this.userModelOwn.PlayerId == this.profileModel.PlayerId)
			{
				this.isSelfProfile = true;
			}
			else
			{
				this.isSelfProfile = false;
			}
			// Both cards are looked up by master id from the profile; only the master model is
			// kept for the nightmare card, and later code treats a null one as no nightmare card
			// to show.
			this.weaponCardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(this.profileModel.AppealWeaponCardMstId);
			this.nightmareCardMstModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(this.profileModel.AppealNightmareCardMstId).cardMstModel;
			// Runs last because it reads profileModel.Relationship, which needs the model assigned
			// above.
			this.SwitchViewParts(this.isSelfProfile);
		}

		public void SetUI(Action callback)
		{
			this.titleText.text = "資訊頁面";
			CharacterModel characterModel = AriesSingleton<CharacterModelRepository>.Instance.GetByCharacterMstId(this.profileModel.CurrentCharacterMstId);
			// The avatar prefab is created at the world origin, then re-parented under
			// characterInitPos with unit scale and zero local position so it sits exactly on that
			// anchor.
			GameObject avatarObject = UnityEngine.Object.Instantiate(this.uiAvatarSpine, Vector3.zero, Quaternion.identity);
			avatarObject.name = "CharacterAvatar";
			avatarObject.transform.SetParent(this.characterInitPos);
			avatarObject.transform.localScale = Vector3.one;
			avatarObject.transform.localPosition = Vector3.zero;
			avatarObject.transform.GetComponent<Animator>().SetInteger("RoleType", 1);
			// The sorting layer is set so the spine mesh draws on the FrontSprite layer instead of
			// the renderer's default one.
			avatarObject.GetComponent<MeshRenderer>().sortingLayerName = "FrontSprite";
			this.characterAvatar = avatarObject.GetComponent<SpineAvatar>();
			// Initialize receives a callback that starts DisplayMeshRenderer on this component,
			// which keeps the freshly built mesh hidden for two frames.
			this.characterAvatar.Initialize(characterModel, this.weaponCardModel, delegate (Animator animator)
			{
			  base.StartCoroutine(this.DisplayMeshRenderer(this.characterAvatar.MeshRenderer));
			}, false);
			// With a nightmare card the button becomes clickable and the enemy spine is prepared
			// up front; without one the button is disabled and shows the alternate sprite.
			if (this.nightmareCardMstModel != null)
			{
				this.nightmareButton.enabled = true;
				this.nightmareButton.image.sprite = this.nightmareButtonImage1;
				this.enemySpineParts.Setup(this.nightmareCardMstModel.Kind, this.nightmareCardMstModel.KindDetail, (int)this.nightmareCardMstModel.Attribute, this.nightmareCardMstModel.ModeType, (CardRefineRarity)this.nightmareCardMstModel.Rarity, false, false, EnemySpineShader.Skeleton, null, true);
			}
			else
			{
				this.nightmareButton.enabled = false;
				this.nightmareButton.image.sprite = this.nightmareButtonImage2;
			}
			// The enemy spine starts hidden in either case, so the avatar side is what is seen
			// first.
			this.enemySpineParts.gameObject.SetActive(false);
			// Both name texts and both comment texts are filled because only one of selfParts and
			// othersParts is active, and either may be the one showing.
			this.userNameValueText.text = this.profileModel.UserName;
			this.userNameOthersValueText.text = this.profileModel.UserName;
			// Numbers use the "#,0" pattern, meaning no decimals and group separators, so 1234567
			// shows as 1,234,567 under a culture that groups with commas.
			this.rankValueText.text = this.profileModel.Level.ToString("#,0");
			this.totalPowerValueText.text = this.profileModel.TotalPower.ToString("#,0");
			this.attackValueText.text = this.profileModel.AttackTotalPower.ToString("#,0");
			this.defenceValueText.text = this.profileModel.DefenceTotalPower.ToString("#,0");
			this.magicAttackValueText.text = this.profileModel.MagicAttackTotalPower.ToString("#,0");
			this.magicDefenceValueText.text = this.profileModel.MagicDefenceTotalPower.ToString("#,0");
			this.selfCommentValueText.text = this.profileModel.Comment;
			this.othersCommentValueText.text = this.profileModel.Comment;
			this.copyIdValueText.text = this.profileModel.PlayerId.ToString();
			// Shows the weapon side; SetWeaponData only acts while weaponButton is enabled, so
			// that button's state decides whether this call changes anything.
			this.SetWeaponData();
			GuildModel guildModelOwn = AriesSingleton<GuildModelRepository>.Instance.GetOwn();
			UserTitleMstModel byUserTitleMstId = AriesSingleton<UserTitleMstModelRepository>.Instance.GetByUserTitleMstId(this.profileModel.CurrentUserTitleMstId);
			// A master id above zero counts as a set title; for example id 0 makes UserTitleSelect
			// show its no-title text instead of the title parts.
			bool hasUserTitle = byUserTitleMstId.UserTitleMstId > 0;
			// Only the title widget for the current layout is filled; the other one is left as it
			// was.
			if (this.isSelfProfile)
			{
				this.selfUserTitleSelect.SetUI(byUserTitleMstId, this.isSelfProfile, hasUserTitle);
			}
			else
			{
				this.otherUserTitleSelect.SetUI(byUserTitleMstId, this.isSelfProfile, hasUserTitle);
			}
			// The self layout shows the GvG win/loss history and a guild button whose label and
			// state depend on whether the guild feature is released for this user.
			if (this.isSelfProfile)
			{
				this.gvgHistoryParts.SetGvgHistoryView(this.profileModel.GvgWin, this.profileModel.GvgLose);
				this.gvgHistoryParts.gameObject.SetActive(true);
				MiniTutorialModel miniTutorialModel = AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetMiniTutorialModel();
				if (miniTutorialModel.HasGuildReleased)
				{
					this.selfGuildButtonText.GetComponent<Text>().text = "隸屬公會";
				}
				else
				{
					this.selfGuildButtonText.GetComponent<Text>().text = "公會未開放";
				}
				this.selfGuildButton.SetData(this.profileModel.GuildDataId, miniTutorialModel.HasGuildReleased, guildModelOwn.IsAffiliation);
			}
			else
			{
				// For other players, a button that cannot be used is tinted grey (200,200,200) and
				// loses its Button, text Shadow and ButtonAnimationTrigger, so it looks and acts
				// inert; the guild button stays lit only when the target is in a guild, and the
				// invitation button only when the viewer is.
				if (this.profileModel.IsGuildAvailable)
				{
					if (this.profileModel.IsJoinGuild)
					{
						this.othersGuildButton.GetComponent<Image>().color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
					}
					else
					{
						this.othersGuildButton.GetComponent<Image>().color = new Color32(200, 200, 200, byte.MaxValue);
						this.othersGuildButton.GetComponent<Button>().enabled = false;
						this.othersGuildButtonText.GetComponent<Shadow>().enabled = false;
						this.othersGuildButton.GetComponent<ButtonAnimationTrigger>().enabled = false;
					}
					if (guildModelOwn.IsAffiliation)
					{
						this.guildInvitationButton.GetComponent<Image>().color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
					}
					else
					{
						this.guildInvitationButton.GetComponent<Image>().color = new Color32(200, 200, 200, byte.MaxValue);
						this.guildInvitationButton.GetComponent<Button>().enabled = false;
						this.guildInvitationButtonText.GetComponent<Shadow>().enabled = false;
						this.guildInvitationButton.GetComponent<ButtonAnimationTrigger>().enabled = false;
					}
				}
				else
				{
					// When guilds are unavailable for the target, both the guild and invitation
					// buttons are greyed whatever either side's membership is.
					this.othersGuildButton.GetComponent<Image>().color = new Color32(200, 200, 200, byte.MaxValue);
					this.othersGuildButton.GetComponent<Button>().enabled = false;
					this.othersGuildButtonText.GetComponent<Shadow>().enabled = false;
					this.othersGuildButton.GetComponent<ButtonAnimationTrigger>().enabled = false;
					this.guildInvitationButton.GetComponent<Image>().color = new Color32(200, 200, 200, byte.MaxValue);
					this.guildInvitationButton.GetComponent<Button>().enabled = false;
					this.guildInvitationButtonText.GetComponent<Shadow>().enabled = false;
					this.guildInvitationButton.GetComponent<ButtonAnimationTrigger>().enabled = false;
				}
				// The guild button's SetData runs in every branch of the others layout, after the
				// tinting above.
				this.othersGuildButton.SetData(this.profileModel.GuildDataId, this.profileModel.IsGuildAvailable, this.profileModel.IsJoinGuild);
				// The chat button is configured only here, so the self layout leaves it untouched.
				this.SwitchOnChatButton(this.profileModel.Relationship);
			}
			// The invitation button's data is set for both layouts, from the target's availability
			// and the viewer's own membership.
			this.guildInvitationButton.SetData(this.profileModel.IsGuildAvailable, guildModelOwn.IsAffiliation);
			// The callback fires synchronously at the end of setup, without waiting for
			// DisplayMeshRenderer's two-frame delay.
			callback();
		}

		/// <summary>
		/// Disables the renderer, waits for two end-of-frame points and re-enables it, so the
		/// avatar is not drawn during the frames right after its setup callback runs.
		/// </summary>
		private IEnumerator DisplayMeshRenderer(MeshRenderer meshRenderer)
		{
			meshRenderer.enabled = false;
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();

			meshRenderer.enabled = true;
			yield break;
		}

		public void SetWeaponData()
		{
			// SetWeaponData disables weaponButton and SetNightmareData enables it, so this guard
			// turns a repeat call into a no-op and lets the switch run only when coming back from
			// the nightmare side or when the button starts enabled.
			if (this.weaponButton.enabled)
			{
				this.weaponButton.enabled = false;
				// The nightmare button is re-enabled only when a nightmare card exists.
				this.nightmareButton.enabled = (this.nightmareCardMstModel != null && this.nightmareCardMstModel != null);
				this.weaponButtonArrow.SetActive(true);
				this.nightmareButtonArrow.SetActive(false);
				this.characterAvatar.gameObject.SetActive(true);
				this.enemySpineParts.gameObject.SetActive(false);
				// The rarity frame and name label switch to the weapon card; its Rarity is cast to
				// CardRarity for the image lookup.
				this.spineRealityImage.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetRarityImage((CardRarity)this.weaponCardModel.Rarity);
				this.spineName.text = this.weaponCardModel.Name;
			}
		}

		public void SetNightmareData()
		{
			// Without a nightmare card nothing changes, so the weapon view stays.
			if (this.nightmareCardMstModel != null)
			{
				// Mirror of SetWeaponData: enabling weaponButton lets the user switch back, and
				// disabling nightmareButton blocks a repeat of this call.
				this.weaponButton.enabled = true;
				this.nightmareButton.enabled = false;
				this.weaponButtonArrow.SetActive(false);
				this.nightmareButtonArrow.SetActive(true);
				this.characterAvatar.gameObject.SetActive(false);
				this.enemySpineParts.gameObject.SetActive(true);
				this.spineRealityImage.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetRarityImage(this.nightmareCardMstModel.Rarity);
				this.spineName.text = this.nightmareCardMstModel.Name;
			}
		}

		/// <summary>
		/// Updates only the self-layout name text, so GetUserName reads back what was last
		/// displayed there, not the model.
		/// </summary>
		public void UpdateUserName(string userName)
		{
			this.userNameValueText.text = userName;
		}

		public string GetUserName()
		{
			return this.userNameValueText.text;
		}

		/// <summary>
		/// Like the name, only the self comment text changes; profileModel.Comment and the others
		/// text keep their values.
		/// </summary>
		public void UpdateUserComment(string userComment)
		{
			this.selfCommentValueText.text = userComment;
		}

		public string GetUserComment()
		{
			return this.selfCommentValueText.text;
		}

		/// <summary>
		/// selfParts and othersParts always get opposite states, so one layout is active.
		/// </summary>
		private void SwitchViewParts(bool isSelfProfile)
		{
			this.selfParts.SetActive(isSelfProfile);
			this.othersParts.SetActive(!isSelfProfile);
			// Follow shows unless the relationship is Follow or Friend; Unfollow is its exact
			// opposite for other players' profiles, and both are hidden on one's own.
			this.followButton.SetActive((!isSelfProfile && this.profileModel.Relationship != RelationShipStatusEnum.Follow && this.profileModel.Relationship != RelationShipStatusEnum.Friend));
			// activeSelf is read from the line above, so the follow and block lines must run
			// before their un- counterparts.
			this.unFollowButton.SetActive((!isSelfProfile && !this.followButton.activeSelf));
			// Block shows unless the relationship is already Block, and it is hidden on one's own
			// profile like the follow pair.
			this.blockButton.SetActive((!isSelfProfile && this.profileModel.Relationship != RelationShipStatusEnum.Block));
			this.unBlockButton.SetActive((!isSelfProfile && !this.blockButton.activeSelf));
		}

		/// <summary>
		/// isFollow means show the Follow button; Unfollow always gets the opposite state.
		/// </summary>
		public void SwitchFollowButton(bool isFollow)
		{
			this.followButton.SetActive(isFollow);
			this.unFollowButton.SetActive(!isFollow);
		}

		/// <summary>
		/// Same pairing for blocking: true shows Block and hides Unblock.
		/// </summary>
		public void SwitchBlockButton(bool isBlock)
		{
			this.blockButton.SetActive(isBlock);
			this.unBlockButton.SetActive(!isBlock);
		}

		/// <summary>
		/// Chat is turned off if either side has blocked the other, checked through the passed
		/// relationship and the model's TargetRelationship; the off state also gets a translucent
		/// grey tint.
		/// </summary>
		public void SwitchOnChatButton(RelationShipStatusEnum myRelationship)
		{
			if (myRelationship == RelationShipStatusEnum.Block || this.profileModel.TargetRelationship == RelationShipStatusEnum.Block)
			{
				this.chatButton.GetComponent<ProfileChatButton>().SetData(false);
				this.chatButton.GetComponent<Image>().color = new Color32(139, 139, 139, 139);
			}
			else
			{
				this.chatButton.GetComponent<ProfileChatButton>().SetData(true);
				this.chatButton.GetComponent<Image>().color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
			}
		}
	}
}
