/*
 * Drives a Spine character skeleton through a Unity Animator, with the weapon it holds, its hair
 * variant and its eye blinks. Initialize picks an animator override controller and an
 * atlas/skeleton text pair by motion type and weapon index, builds a material from a shader found
 * by name, then loads the character atlas texture asynchronously; the load callback wires the
 * material into runtime-created SkeletonDataAsset and AtlasAsset objects and starts the
 * SkeletonAnimator. ReInitialize keeps the built skeleton when the motion type is unchanged and
 * otherwise resets those assets and runs Initialize again. SetWeapon sets shader keywords and
 * loads weapon textures into the second and third texture slots. isSetuped turns true only inside
 * the texture-load callbacks, and it gates Update's blink state machine and both skill weapon
 * methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.AssetBundle.Card;
using Alice.AssetBundle.Character;
using Alice.Controller;
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using Alice.Model.Character;
using Alice.Model.Card;
using Aries.Common;
using Aries.Coroutines;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Extension;
using Random = UnityEngine.Random;

namespace Alice.View.Character
{
	/// <summary>
	///   spine122用のモデルを取り扱うクラスです。
	///   スパインのAnimationで戦闘中のスパインを制御するとともに、
	///   目パチなど独自処理も行います。
	/// </summary>
	public class SpineAvatar : MonoBehaviour
	{
		/// <summary>
		/// Attachment name used for both weapon slots when no weapon is shown; SetWeapon pairs it
		/// with noneTexture on _MainTex2 and _MainTex3.
		/// </summary>
		const WeaponType noneType = WeaponType.KAT;

		public MeshRenderer MeshRenderer { get; private set; }

		/// <summary> スパインのAnimationような一連の動作を制御するためのクラスです。</summary>
		[NonSerialized]
		public SkeletonAnimator skeletonAnimator;

		/// <summary>
		/// Assigned in Initialize, so ReInitialize, the skill methods and ChangeOutBattleAnimation
		/// all need Initialize to have run first.
		/// </summary>
		public Animator Animator { get; private set; }

		/// <summary>
		/// Created once, on the first Initialize, and reused afterwards; ReInitialize calls Reset
		/// on it and on atlasAsset before building again.
		/// </summary>
		SkeletonDataAsset skeletonDataAsset;

		AtlasAsset atlasAsset;
		/// <summary> マテリアルの提供のみ行い、
		/// 実際に使われる時にはshaderKeywordsに当てて使用されます。
		/// InspectorのVariantsには実際に使われるものしか記述しないように、
		/// しっかり監視してください。
		/// </summary>
		/// <remarks>
		/// staticにすることはダメです。
		/// VariantsからはstaticなShaderEffectが消えてしまいます。
		/// </remarks>
		[NonSerialized]
		public Material material;

		/// <summary>
		/// Indexed by WeaponType minus one, or by 7 when there is no card; list 1 serves Female and
		/// any unlisted motion, list 2 Male, list 3 Nutcracker.
		/// </summary>
		[SerializeField]
		AnimatorOverrideController[] characterAnimatorList1;
		[SerializeField]
		AnimatorOverrideController[] characterAnimatorList2;
		[SerializeField]
		AnimatorOverrideController[] characterAnimatorList3;

		[SerializeField]
		Texture2D afterImage;

		[SerializeField]
		Shader avatarShader;

		[SerializeField]
		Shader avatarSparkGear;

		/// <summary>
		/// 現在の設定CharacterModelの情報
		/// </summary>
		CharacterModel characterModel;
		/// <summary>
		/// 現在の設定CardModelの情報
		/// </summary>
		CardModel cardModel;

		/// <summary>
		/// Chooses the shader Initialize looks up: "Spine/Skeleton Avatar" when true,
		/// "Spine/SkeletonSparkGear" otherwise.
		/// </summary>
		[SerializeField]
		bool isUI;

		CharacterActionViewBase.CharacterType viewCharacter; // マップ、ロビーなど取り扱い
		WeaponType viewWeapon; // マップ、ロビーなど取り扱い

		/// <summary>
		/// Element 0 of each array becomes the atlas file and element 1 the skeleton JSON; the
		/// numbering follows the same motion grouping as characterAnimatorList1 to 3.
		/// </summary>
		public TextAsset[] atlasAssetskeletonAsset1;
		public TextAsset[] atlasAssetskeletonAsset2;
		public TextAsset[] atlasAssetskeletonAsset3;

		/// <summary>
		/// InitializeやReload関数が呼ばれ、セットアップされているか
		/// </summary>
		bool isSetuped = false;
		public bool IsSetuped
		{
			get { return isSetuped; }
		}

		/// <summary> 目を閉じている時間を計測するための変数 </summary>
		float eyeBlinkTime = 0;

		/// <summary> 目を開いている時間を計測するための変数 </summary>
		float eyeOpenTime = 0;
		/// <summary>
		/// Blink state read by ApplyEye: 0 idle, 1 close requested, 2 closed and waiting to reopen,
		/// 3 forced close from EyeDamage, 4 held closed.
		/// </summary>
		int eyeBlinkProcessId = 0;

		/// <summary>
		/// Found in the Initialize load callback; ApplyEye reads its current attachment every
		/// frame.
		/// </summary>
		Spine.Slot eyeSlot;

		Texture2D noneTexture;
		Texture2D yumiTexture;
		Texture2D auraNoise;
		/// <summary>
		/// Motion type the current skeleton was built for; ReInitialize compares it with the
		/// repository's motion to decide whether a full rebuild is needed.
		/// </summary>
		MotionType characterType;

		/// <summary>
		/// Placeholder and noise textures are loaded from Resources here so SetWeapon, OnEnable and
		/// the load callbacks can assign them later.
		/// </summary>
		void Awake()
		{
			auraNoise = Resources.Load("Shader/NoiseWave") as Texture2D;
			noneTexture = Resources.Load("Weapon/NONE") as Texture2D;
			yumiTexture = Resources.Load("Weapon/VIO_yumi") as Texture2D;
		}

		/// <summary>
		/// SpineAvatarの初期化関数
		/// </summary>
		public void Initialize(CharacterModel characterModel, CardModel cardModel, Action<Animator> callback = null,
		                       bool deletion = false)
		{
			// Taken from the model passed in here, while ReInitialize reads the motion from the
			// repository by CharacterMstId.
			characterType = characterModel.Motion;


			this.characterModel = characterModel;
			this.cardModel = cardModel;

			Animator = GetComponent<Animator>();
			MeshRenderer = GetComponent<MeshRenderer>();

			// WeaponType 3, for example, gives index 2; no card gives index 7. A WeaponType of 0
			// gives -1 and is rejected below.
			int weaponType = cardModel != null ? (int)cardModel.WeaponType - 1 : 7;

			// 0の場合はエラーが発生する為、処理を抜ける
			if(weaponType < 0)
			{
				Debug.Log("WeaponTypeに0とか入っとるで…".WithColor("red"));
				// Returning here builds no assets and never invokes callback.
				return;
			}

			switch(characterType)
			{
				case MotionType.Male:
					Animator.runtimeAnimatorController = characterAnimatorList2[weaponType];
					break;
				case MotionType.Nutcracker:
					Animator.runtimeAnimatorController = characterAnimatorList3[weaponType];
					break;
				case MotionType.Female:
				default:
					Animator.runtimeAnimatorController = characterAnimatorList1[weaponType];
					break;
			}

			// Rebind after swapping the controller, so the Animator binds to the new controller's
			// clips.
			Animator.Rebind();

			if(skeletonDataAsset == null)
			{
				skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
				atlasAsset = ScriptableObject.CreateInstance<AtlasAsset>();
			}

			switch(characterType)
			{
				case MotionType.Male:
					atlasAsset.atlasFile = atlasAssetskeletonAsset2[0];
					skeletonDataAsset.skeletonJSON = atlasAssetskeletonAsset2[1];
					break;
				case MotionType.Nutcracker:
					atlasAsset.atlasFile = atlasAssetskeletonAsset3[0];
					skeletonDataAsset.skeletonJSON = atlasAssetskeletonAsset3[1];
					break;
				case MotionType.Female:
				default:
					atlasAsset.atlasFile = atlasAssetskeletonAsset1[0];
					skeletonDataAsset.skeletonJSON = atlasAssetskeletonAsset1[1];
					break;
			}

			// A new material is made on every Initialize; the load callback then hands it to the
			// atlas.
			if(isUI)
			{
				material = new Material(Shader.Find("Spine/Skeleton Avatar"));
			}
			else
			{
				material = new Material(Shader.Find("Spine/SkeletonSparkGear"));
			}

			// Runs before the skeleton exists, so it only sets shader keywords and placeholder
			// weapon textures; the attachments are set by the second call inside the load
			// callback.
			SetWeapon(null);

			// With no card, the renderer stays hidden until ChangeOutBattleAnimation sees the
			// Animator in its OutBattleIdle state. The coroutine is started only while the object
			// is active in the hierarchy.
			if(cardModel == null)
			{
				Animator.SetBool("OutBattleIdle", true);
				if(gameObject.activeInHierarchy)
				{
					GetComponent<MeshRenderer>().enabled = false;
					StartCoroutine(ChangeOutBattleAnimation());
				}
			}

			// The deletion flag is passed through to the loader unchanged.
			AriesCoroutine.Process(
				AriesSingleton<CharacterAssetLoader>.Instance.LoadCharacterSpineAtlasTexuture(characterModel,
				                                                                              (res) =>
				{
					// 読み込み完了前に破棄されていた場合は何もしない
					if(this == null)
					{
						return;
					}

					var tex = res;

					if(tex == null)
					{
						// A missing texture still invokes callback, but isSetuped stays false, so
						// blinking and the skill weapon methods remain off.
						Debug.Log(
						          string.Format(
						                        "{0}{1}",
						                        "CharacterSpineAtlas is missing やで… characterModel.CharacterMstId ".WithColor("red"),
						                        characterModel.CharacterMstId));
						
						if(callback != null)
					    {
					        callback(Animator);
					    }
					    
						return;
					}

					material.SetTexture("_MainTex", tex);
					material.SetTexture("_NoiseTex", auraNoise);

					// Male and Nutcracker both name the main texture "Nutcracker"; Female and any
					// other motion name it "Chara".
					switch(characterType)
					{
						case MotionType.Male:
							material.mainTexture.name = "Nutcracker";
							break;
						case MotionType.Nutcracker:
							material.mainTexture.name = "Nutcracker";
							break;
						case MotionType.Female:
						default:
							material.mainTexture.name = "Chara";
							break;
					}


					atlasAsset.materials = new Material[] { material };

					// Skeleton scale is 0.01, with no default mix and empty mix tables.
					skeletonDataAsset.scale = 0.01f;
					skeletonDataAsset.defaultMix = 0;
					skeletonDataAsset.fromAnimation = new string[0];
					skeletonDataAsset.toAnimation = new string[0];
					skeletonDataAsset.duration = new float[0];

					// A previous SkeletonAnimator is initialized with true before it is fetched
					// again and given the rebuilt data asset.
					if(skeletonAnimator)
					{
						skeletonAnimator.Initialize(true);
					}

					skeletonAnimator = GetComponent<SkeletonAnimator>();
					skeletonAnimator.calculateNormals = true;

					skeletonDataAsset.atlasAssets = new[] { atlasAsset };
					skeletonAnimator.skeletonDataAsset = skeletonDataAsset;
					skeletonAnimator.Initialize(false);

					// Called a second time now that the skeleton exists, so the weapon slot
					// attachments can be set.
					SetWeapon(cardModel);
					eyeSlot = skeletonAnimator.skeleton.FindSlot("1.Eye");
					AvatarDetailInit(characterModel.SpineAvatar);
					// Set only after the skeleton, eye slot and hair are ready, which lets Update
					// begin blinking.
					isSetuped = true;

					if(gameObject.activeInHierarchy)
					{
						Animator.SetInteger("CharacterID", characterModel.CharacterUniqueId);
					}

					if(callback != null)
					{
						callback(Animator);
					}
				},
				                                                                              deletion));
		}

		/// <summary>
		/// Clears the attachment of some of the five Hair_Twin slots; Ponytail, for example, keeps
		/// only "1.Hair_Twin", and Normal clears all five. Values not listed change nothing, and
		/// cleared slots stay empty until SpineHairSlotReset restores them.
		/// </summary>
		void AvatarDetailInit(SpineAvatarType detailType)
		{
			switch(detailType)
			{
				case SpineAvatarType.Normal:
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin2").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin5").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin3").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin4").Attachment = null;
					break;
				case SpineAvatarType.Ponytail:
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin2").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin5").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin3").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin4").Attachment = null;
					break;
				case SpineAvatarType.OverTwintail:
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin3").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin4").Attachment = null;
					break;
				case SpineAvatarType.UnderTwintail:
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin2").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin5").Attachment = null;
					break;
				case SpineAvatarType.OverTwintailLeft:
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin5").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin3").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin4").Attachment = null;
					break;
				case SpineAvatarType.OverTwintailRight:
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin2").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin3").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin4").Attachment = null;
					break;
				case SpineAvatarType.UnderTwintailLeft:
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin2").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin5").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin3").Attachment = null;
					break;
				case SpineAvatarType.UnderTwintailRight:
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin2").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin5").Attachment = null;
					skeletonAnimator.skeleton.FindSlot("1.Hair_Twin4").Attachment = null;
					break;
			}
		}

		/// <summary>
		/// Spineの髪のアタッチメントが切り替わった際にリセットさせる関数
		/// </summary>
		void SpineHairSlotReset()
		{
			// All five slots receive the same attachment name, "Hair_Twin", so AvatarDetailInit
			// can then clear a fresh set.
			skeletonAnimator.skeleton.SetAttachment("1.Hair_Twin", "Hair_Twin");
			skeletonAnimator.skeleton.SetAttachment("1.Hair_Twin2", "Hair_Twin");
			skeletonAnimator.skeleton.SetAttachment("1.Hair_Twin3", "Hair_Twin");
			skeletonAnimator.skeleton.SetAttachment("1.Hair_Twin4", "Hair_Twin");
			skeletonAnimator.skeleton.SetAttachment("1.Hair_Twin5", "Hair_Twin");
		}

		/// <summary>
		///  オブジェクトがアクティブになった時にファイルが読み込みなおされているかチェックし、
		///  見つからなかった場合はスパインの再ロードを行います
		/// </summary>
		void OnEnable()
		{
			// Sends the check to BaseController's object. When OnCheckAliveScene runs the given
			// action and a character has been set, the textures are swapped for placeholders and
			// ReInitialize reloads using the stored models.
			ExecuteEvents.Execute<IUnloadAssetBundleEventHandler>(BaseController.Instance.gameObject, null,
			                                                      (controller, edata) =>
			{
				controller.OnCheckAliveScene(() =>
				{
					if(characterModel != null)
					{
						material.SetTexture("_MainTex", noneTexture);
						material.SetTexture("_MainTex2", noneTexture);
						material.SetTexture("_MainTex3", noneTexture);
						material.SetTexture("_NoiseTex", noneTexture);

						ReInitialize(characterModel, cardModel);
					}
				});
			});
		}

		/// <summary>
		///  キャラクターの見た目を変更する場合コールします
		/// </summary>
		public void ReInitialize(CharacterModel characterModel, CardModel cardModel, Action callback = null)
		{
			// キャラクターの種類が変わる場合は一から構成しなおす
			if(characterType != AriesSingleton<CharacterMstModelRepository>.Instance.GetByCharacterMstId(characterModel.CharacterMstId).Motion)
			{
				characterType = AriesSingleton<CharacterMstModelRepository>.Instance.GetByCharacterMstId(characterModel.CharacterMstId).Motion;

				// A different motion needs a different skeleton and atlas, so both assets are
				// reset and Initialize rebuilds everything; the callback is wrapped to drop the
				// Animator argument.
				skeletonDataAsset.Reset();
				atlasAsset.Reset();
				Animator.Rebind();

				isSetuped = false;
				Initialize(characterModel, cardModel, (animator) =>
				{
					if(callback != null)
					{
						callback();
					}
				});
				return;
			}

			// The card is stored here too, so OnEnable's reload uses the latest card.
			this.characterModel = characterModel;
			this.cardModel = cardModel;

			// Same index rule as Initialize: WeaponType minus one, or 7 when there is no card.
			int weaponType = cardModel != null ? (int)cardModel.WeaponType - 1 : 7;

			if(weaponType < 0)
			{
				Debug.Log("WeaponTypeに0とか入っとるで…".WithColor("red"));
				return;
			}

			switch(characterType)
			{
				case MotionType.Male:
					Animator.runtimeAnimatorController = characterAnimatorList2[weaponType];
					break;
				case MotionType.Nutcracker:
					Animator.runtimeAnimatorController = characterAnimatorList3[weaponType];
					break;
				case MotionType.Female:
				default:
					Animator.runtimeAnimatorController = characterAnimatorList1[weaponType];
					break;
			}

			Animator.Rebind();

			// Cleared while the texture reloads, so Update pauses blinking and the skill weapon
			// methods ignore calls until the callback sets it again.
			isSetuped = false;

			if(cardModel == null)
			{
				Animator.SetBool("OutBattleIdle", true);
				if(gameObject.activeInHierarchy)
				{
					GetComponent<MeshRenderer>().enabled = false;
					StartCoroutine(ChangeOutBattleAnimation());
				}
			}

			// Runs on this component through StartCoroutine, with the deletion flag false, unlike
			// Initialize's AriesCoroutine.Process call.
			StartCoroutine(
				AriesSingleton<CharacterAssetLoader>.Instance.LoadCharacterSpineAtlasTexuture
				(
				 characterModel,
				 (res) =>
				 {
					 var tex = res;

					 if(tex == null)
					 {
						 // A missing texture still invokes callback, and isSetuped stays false.
						 if(callback != null)
						 {
							 callback();
						 }

						 return;
					 }

					 material.SetTexture("_MainTex", tex);
					 material.SetTexture("_NoiseTex", auraNoise);

					 switch(characterType)
					 {
						 case MotionType.Male:
							 material.mainTexture.name = "Nutcracker";
							 break;
						 case MotionType.Nutcracker:
							 material.mainTexture.name = "Nutcracker";
							 break;
						 case MotionType.Female:
						 default:
							 material.mainTexture.name = "Chara";
							 break;
					 }

					 // The reset must come before AvatarDetailInit, because AvatarDetailInit only
					 // clears slots and cannot restore ones a previous variant emptied.
					 SpineHairSlotReset();
					 AvatarDetailInit(characterModel.SpineAvatar);
					 SetWeapon(cardModel);

					 isSetuped = true;

					 if(callback != null)
					 {
					     callback();
					 }

				 },
				 false));
		}

		/// <summary>
		/// Waits for layer 0 to reach OutBattleIdle and then the end of that frame, so the renderer
		/// is not shown in the pose used before the switch.
		/// </summary>
		IEnumerator ChangeOutBattleAnimation()
		{
			yield return new WaitUntil(() => Animator.GetCurrentAnimatorStateInfo(0).IsName("OutBattleIdle"));
			yield return new WaitForEndOfFrame();
			GetComponent<MeshRenderer>().enabled = true;
		}

		void Update()
		{
			if(!isSetuped)
			{
				return;
			}

			ApplyEye();
		}

		/// <summary>
		/// スキル発動時にキャラクターが持っているの武器を切り替える処理
		/// </summary>
		/// <param name="cardModel"></param>
		public void SkillUseSetWeaponWithAnimation(CardModel cardModel)
		{
			// Indexes the lists directly with WeaponType minus one, so cardModel must be non-null
			// with a WeaponType of at least 1.
			if(!isSetuped)
			{
				return;
			}

			switch(characterType)
			{
				case MotionType.Male:
					Animator.runtimeAnimatorController = characterAnimatorList2[(int)cardModel.WeaponType - 1];
					break;
				case MotionType.Nutcracker:
					Animator.runtimeAnimatorController = characterAnimatorList3[(int)cardModel.WeaponType - 1];
					break;
				case MotionType.Female:
				default:
					Animator.runtimeAnimatorController = characterAnimatorList1[(int)cardModel.WeaponType - 1];
					break;
			}

			Animator.Rebind();

			SetWeapon(cardModel);
		}

		/// <summary>
		/// Swaps only the animator controller; the weapon textures and attachments stay as they
		/// were.
		/// </summary>
		public void SkillUseSetWeapon(CardModel cardModel)
		{
			if(!isSetuped)
			{
				return;
			}

			switch(characterType)
			{
				case MotionType.Male:
					Animator.runtimeAnimatorController = characterAnimatorList2[(int)cardModel.WeaponType - 1];
					break;
				case MotionType.Nutcracker:
					Animator.runtimeAnimatorController = characterAnimatorList3[(int)cardModel.WeaponType - 1];
					break;
				case MotionType.Female:
				default:
					Animator.runtimeAnimatorController = characterAnimatorList1[(int)cardModel.WeaponType - 1];
					break;
			}

			Animator.Rebind();
		}

		/// <summary>
		/// スパインのキャラクターが持っているの武器を切り替える処理
		/// </summary>
		/// <param name="cardModel"></param>
		public void SetWeapon(CardModel cardModel)
		{
			// Returns until Initialize has made the material.
			if(this.material == null)
			{
				return;
			}

			// The list is rebuilt on each call and replaces every keyword on the material, so glow
			// keywords left by a previous weapon are cleared.
			List<string> materialEffect = new List<string>();

			if(characterModel.Shader > 0)
			{
				materialEffect.Add("_GROWBODY");
			}

			if(cardModel == null || cardModel.WeaponType == WeaponType.NONE)
			{
				material.SetTexture("_MainTex2", noneTexture);
				material.SetTexture("_MainTex3", noneTexture);

				// The skeleton is absent during Initialize's first call, so only the textures and
				// keywords apply then.
				if(skeletonAnimator != null && skeletonAnimator.skeleton != null)
				{
					skeletonAnimator.skeleton.SetAttachment("2.WeaponL", noneType.ToString());
					skeletonAnimator.skeleton.SetAttachment("3.WeaponR", noneType.ToString());
				}

				if(material != null)
				{
					material.shaderKeywords = materialEffect.ToArray();
				}

				return;
			}

			if((int)cardModel.ShaderType > 0)
			{
				materialEffect.Add("_GROWWEAPON");
			}

			if(material != null)
			{
				material.shaderKeywords = materialEffect.ToArray();
			}

			// Weapon types not listed here get their keywords set but load no sprite, so the
			// previous weapon textures and attachments stay in place.
			switch(cardModel.WeaponType)
			{
				case WeaponType.WHI:
				case WeaponType.HAR:
				case WeaponType.CAN:
				case WeaponType.SWD:
				case WeaponType.KAT:
				case WeaponType.DAG:
				case WeaponType.LAR:
				case WeaponType.HAM:
				case WeaponType.CLU:
				case WeaponType.AXE:
				case WeaponType.GUN:
				case WeaponType.RIF:
				case WeaponType.BOG:
				case WeaponType.SPE:
				case WeaponType.HAL:
				case WeaponType.SIC:
					AriesCoroutine.Process(AriesSingleton<CardAssetLoader>.Instance.LoadCardWeaponSprite(cardModel.ResourceName, cardModel.AssetBundleName,
					                                                                                     (res) =>
					{
						// The sprite loads asynchronously, so the component, material or skeleton
						// may already be gone when it arrives.
						if(this == null || material == null || res == null ||
						   skeletonAnimator == null || skeletonAnimator.skeleton == null)
						{
							return;
						}

						material.SetTexture("_MainTex2", res.texture);
						material.SetTexture("_MainTex3", res.texture);

						skeletonAnimator.skeleton.SetAttachment("2.WeaponL", cardModel.WeaponType.ToString());
						skeletonAnimator.skeleton.SetAttachment("3.WeaponR", cardModel.WeaponType.ToString());
					}));

					break;
				case WeaponType.VIO:
					AriesCoroutine.Process(AriesSingleton<CardAssetLoader>.Instance.LoadCardWeaponSprite(cardModel.ResourceName, cardModel.AssetBundleName,
					                                                                                     (res) =>
					{
						if(this == null || material == null || res == null ||
						   skeletonAnimator == null || skeletonAnimator.skeleton == null)
						{
							return;
						}

						material.SetTexture("_MainTex2", res.texture);
						// The right hand takes the fixed VIO_yumi texture instead of the loaded
						// sprite.
						material.SetTexture("_MainTex3", yumiTexture);

						skeletonAnimator.skeleton.SetAttachment("2.WeaponL", cardModel.WeaponType.ToString());
						// The right-hand attachment name is the weapon name with "R" appended, for
						// example "VIOR".
						skeletonAnimator.skeleton.SetAttachment("3.WeaponR", cardModel.WeaponType + "R");
					}));

					break;
				case WeaponType.BOW:
					AriesCoroutine.Process(AriesSingleton<CardAssetLoader>.Instance.LoadCardWeaponSprite(cardModel.ResourceName, cardModel.AssetBundleName,
					                                                                                     (res) =>
					{
						if(this == null || material == null || res == null ||
						   skeletonAnimator == null || skeletonAnimator.skeleton == null)
						{
							return;
						}

						material.SetTexture("_MainTex2", res.texture);
						skeletonAnimator.skeleton.SetAttachment("2.WeaponL", cardModel.WeaponType.ToString());

						// Nutcrackerのみ右手にも武器を表示する
						if(characterType == MotionType.Nutcracker)
						{
							material.SetTexture("_MainTex3", res.texture);
							skeletonAnimator.skeleton.SetAttachment("3.WeaponR", cardModel.WeaponType.ToString());
						}
					}));
					break;
				case WeaponType.BOK:
				case WeaponType.MUG:
					AriesCoroutine.Process(AriesSingleton<CardAssetLoader>.Instance.LoadCardWeaponSprite(cardModel.ResourceName, cardModel.AssetBundleName,
					                                                                                     (res) =>
					{
						if(this == null || material == null || res == null ||
						   skeletonAnimator == null || skeletonAnimator.skeleton == null)
						{
							return;
						}

						material.SetTexture("_MainTex2", res.texture);
						material.SetTexture("_MainTex3", res.texture);

						// Book and mug use the "2.WeaponF" slot instead of the two hand slots,
						// while both texture slots still receive the sprite.
						skeletonAnimator.skeleton.SetAttachment("2.WeaponF", cardModel.WeaponType.ToString());
					}));
					break;
			}
		}

		public void SetOutline()
		{
			Debug.Log("==== Out Line!!");
			// Changes the renderer's sharedMaterial, so any other renderer sharing that material
			// changes too.
			transform.GetComponent<MeshRenderer>().sharedMaterial.shader = Shader.Find("Spine/SkeletonAvatarOutLineSparkGear");
		}

		// 目パチパチパチ
		void ApplyEye()
		{
			// Open time accumulates while "Eye_OP" is attached and resets otherwise. Past 4.1 s
			// state 1 closes the eye in the same frame; after 0.1 s closed it reopens and seeds
			// eyeOpenTime randomly between 0 and 1, so the next blink comes after about 3.1 to 4.1
			// s.
			if(eyeSlot.attachment == null)
			{
				return;
			}

			if(eyeSlot.attachment.Name == "Eye_OP")
			{
				eyeOpenTime += Time.deltaTime;
				eyeBlinkTime = 0;
			}
			else
			{
				eyeOpenTime = 0;
				eyeBlinkTime += Time.deltaTime;
			}

			if(eyeOpenTime > 4.1)
			{
				eyeBlinkProcessId = 1;
			}

			switch(eyeBlinkProcessId)
			{
				case 1:
					eyeBlinkProcessId = 2;
					skeletonAnimator.skeleton.SetAttachment("1.Eye", "Eye_CL");

					break;
				case 2:

					if(eyeBlinkTime > 0.1f)
					{
						eyeOpenTime = Random.Range(0, 1f);
						eyeBlinkProcessId = 0;
						skeletonAnimator.skeleton.SetAttachment("1.Eye", "Eye_OP");
					}

					break;
				// The damage close moves to state 4, which holds the eye shut because a closed eye
				// keeps eyeOpenTime at 0; only EyeOpen ends the hold.
				case 3:
					skeletonAnimator.skeleton.SetAttachment("1.Eye", "Eye_CL");
					eyeBlinkProcessId = 4;
					break;
				case 4:
					break;
			}
		}

		// 目パチパチ終了
		public void EyeOpen()
		{
			// Moves to state 2, so an eye closed for more than 0.1 s reopens on the next Update.
			eyeBlinkProcessId = 2;
		}

		public void EyeDamage()
		{
			// Forces a close on the next Update and holds it until EyeOpen is called.
			eyeBlinkProcessId = 3;
		}
	}
}
