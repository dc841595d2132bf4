/*
 * Drives one guild member's status panel in a GvG battle from a GvgBattleGuildMemberModel, which
 * it looks up by user id in the repository. Init sets the side (left or right), name, target icon
 * and HP slider. Only front attackers show HP and buff icons. Later, UpdateHpData tweens the
 * slider when HP changes, refreshes the four buff icons and hands the view to a callback.
 * LockUpdateHpData suspends these updates until UnlockUpdateHpData runs or a five-second timer,
 * started through the controller, clears the lock.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Alice.Model.QuestBattle;
using Aries.Common;
using DG.Tweening;
using Alice.Controller.Common;
using System.Collections.Generic;
using Alice.Model.GvgBattle;
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgBattle;
using UnityEngine.EventSystems;

namespace Alice.View.Common
{
	public class CharacterStatusUiView : MonoBehaviour
	{
		private const float showDamageDuration = 0.5f;
		private const float showDamageDelay = 0.5f;
		private const float showDamageDomoveYposition = 60f;
		private const float statusUpdateTime = 1.0f;
		private const float doPunchScaleDuration = 0.2f;
		private const int doPunchScaleVibrate = 3;
		private const int doPunchScaleElasticy = 1;

		/// <summary> 自分側かどうか? </summary>
		[System.NonSerialized] public bool IsOwn;
		/// <summary> 自分のキャラクターかどうか? </summary>
		[System.NonSerialized] public bool isMyCharacter;
		/// <summary> 現在アクティブかどうか? </summary>
		[System.NonSerialized] public bool IsActive;
		/// <summary> フロントアタッカーかどうか </summary>
		[System.NonSerialized] public bool IsFront;
		/// <summary> メンバーランク </summary>
		[System.NonSerialized] public int myMemberRank;

        // ステータス更新return
        private bool changeStatusWait;

        /// <summary>
        /// Seconds the HP slider tween takes, after a fixed 0.3 second delay.
        /// </summary>
        private float gaugeChangeTime = 0.5f;

		[SerializeField] private Text ownNameText;
		[SerializeField] private Slider ownHpSlider;
		[SerializeField] private Slider enemyHpSlider;
		[SerializeField] private GameObject cpuIconImage;
		[SerializeField] private GameObject stateContainer;

		[SerializeField] private BattleCommonTargetMarkerList targetMarkerList;
		[SerializeField] private Sprite[] targetIcon;

		private GameObject character;
		private GameObject myStateContainer;
		private QuestBattleMemberModel modelData;
		/// <summary> 状態異常アイコン </summary>
		[SerializeField] private List<StatusBuffUiIconSetup> iconList = new List<StatusBuffUiIconSetup>();
		/// <summary> 状態異常レベル保持用リスト </summary>
		private List<int> iconValueList = new List<int>();
		private IEnumerator updateStatusIconCoroutine;
		/// <summary>
		/// The lock timeout iterator most recently created by LockUpdateHpData.
		/// WaitingChangeStatusCheck compares itself against this field, so only the newest timer
		/// may clear the lock.
		/// </summary>
		private IEnumerator waitingChangeStatusCheck;
		//HPゲージ取得
		private float hpMemory;
		//最大HP取得
		private int hpMaxFull;
		//前回から減ったダメージ
		private float changeValue;

		public int UserId { get; private set; }

		public float HpMemory { get { return this.hpMemory; } }

		/// <summary>
		///　AIP生け死管理
		/// </summary>
		public void AiPlayerCheck( bool isAi )
		{
			cpuIconImage.SetActive( isAi );
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void Init(int userId)
		{
			UserId = userId;

			// All displayed values are re-read from the repository on each call, which is how
			// ReInit refreshes the panel.
			GvgBattleGuildMemberModel model = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId( this.UserId );

			myMemberRank = model.MemberRank;

			ownNameText.text = model.Name;

			IsFront = model.IsFront();

			//バトルメンバーの名前設定（Own or Enemy）
			if (model.IsLhs() ) {
				// Left-side members use targetIcon[0] and the own slider, right-side members use
				// targetIcon[1] and the enemy slider, so targetIcon needs two entries.
				targetMarkerList.SetIcon( targetIcon[0] );
				IsOwn = true;

				this.gameObject.name = "StatusPartsOwn" + myMemberRank.ToString();
				ownHpSlider.gameObject.SetActive( IsFront );
				enemyHpSlider.gameObject.SetActive( false );
			} else {
				targetMarkerList.SetIcon( targetIcon[1] );
				IsOwn = false;

				this.gameObject.name = "StatusPartsEnemy" + myMemberRank.ToString();
				ownHpSlider.gameObject.SetActive( false );
				enemyHpSlider.gameObject.SetActive( IsFront );
			}

			//リアアタッカーの場合は非表示
			stateContainer.SetActive( IsFront );

			//フロントアタッカーの場合のみHPを設定する
            if( IsFront )
            {
				// hpMaxFull is set only here for front attackers. SetHp returns before dividing by
				// it for everyone else.
				hpMemory = model.Hp;
				hpMaxFull = model.MaxHp;
				SetHp(model);
				// A front attacker already at 0 HP or below is reported dead to the controller
				// during Init.
				if(hpMemory <= 0){
					ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(
						target: Alice.Controller.Common.BaseController.Instance.gameObject,
						eventData: null,
						functor: (controller, edata) => controller.OnCharacterDie(this));
				}
			}

			//ステータス保持用オブジェクトのコルーチンを止める
			if (updateStatusIconCoroutine != null) {
				StopCoroutine( updateStatusIconCoroutine );
				updateStatusIconCoroutine = null;
			}
		}

		/// <summary>
		/// Sets the hp.
		/// </summary>
		/// <param name="memberModel">Member model.</param>
		private void SetHp(GvgBattleGuildMemberModel memberModel)
		{
			// hpMemory is stored even for rear attackers, so UpdateHpData's change check still
			// works for them.
			hpMemory = memberModel.Hp;

			// アタッカー以外はHPを受け取らない
            if (IsFront == false)
            {
                return;
            }
		
			// スライダーのUI更新
            if( memberModel.IsLhs() )
            {
                // The target is a 0 to 1 fraction. For example, 750 HP of 1000 tweens the slider
                // linearly to 0.75 over gaugeChangeTime.
                DOTween.To(() => this.ownHpSlider.value, n => this.ownHpSlider.value = n, this.hpMemory / this.hpMaxFull, this.gaugeChangeTime).SetDelay(0.3f).SetEase(Ease.Linear);
            }
            else
            {
                DOTween.To(() => this.enemyHpSlider.value, n => this.enemyHpSlider.value = n, this.hpMemory / this.hpMaxFull, this.gaugeChangeTime).SetDelay(0.3f).SetEase(Ease.Linear);
			}
		}

		/// <summary>
		/// 再初期化
		/// </summary>
		public void ReInit()
		{
			Init( UserId );
		}

        /// <summary>
        /// ステータスの更新処理
        /// </summary>
        public void UpdateHpData(GvgBattleGuildMemberModel memberModel, System.Action<CharacterStatusUiView> dieCallback)
        {
            // Changeの変更を叩かれている場合はreturn
            if (changeStatusWait == true) {
                return;
            }

            // The slider is tweened only on an actual HP change. The icons and callback below run
            // on every unlocked call.
            if (hpMemory != memberModel.Hp)
            {
                // HP更新とゲージ更新
                SetHp( memberModel );
            }

			// 状態異常アイコン更新
			UpdateStateIcon( memberModel );

			// The callback receives this view on every unlocked update, whatever the HP.
			dieCallback.Invoke( this );
        }

		/// <summary>
		/// ステータスアップデートのロック伺い
		/// </summary>
        public void LockUpdateHpData()
        {
            // While the flag is set, UpdateHpData returns at once. Any earlier timer is replaced
            // by a fresh five-second one.
            changeStatusWait = true;
            if (waitingChangeStatusCheck != null) {
                StopCoroutine( waitingChangeStatusCheck );
            }
            waitingChangeStatusCheck = WaitingChangeStatusCheck ();
            // The timer runs on the controller's object rather than this view.
            StartCoroutineFromController(this.waitingChangeStatusCheck);
        }

		/// <summary>
		/// ステータスアップデートのロック解除
		/// </summary>
        public void UnlockUpdateHpData(GvgBattleGuildMemberModel memberModel, System.Action<CharacterStatusUiView> dieCallback)
        {
            // The lock is released first, so the UpdateHpData call below is not skipped.
            changeStatusWait = false;
            if (waitingChangeStatusCheck != null) {
                StopCoroutine( waitingChangeStatusCheck );
            }
            UpdateHpData( memberModel, dieCallback );
        }

        /// <summary>
        /// The iterator body starts only on its first MoveNext, after LockUpdateHpData has stored
        /// it, so current is this timer. If the lock is taken again within five seconds, the field
        /// changes and this timer leaves the flag alone.
        /// </summary>
        private IEnumerator WaitingChangeStatusCheck() {
            // ５秒だけ回してリセットする
            var current = waitingChangeStatusCheck;
            yield return new WaitForSeconds( 5 );
            if (waitingChangeStatusCheck == current) {
                changeStatusWait = false;
            }
        }

		/// <summary>
		/// Controllerを介したコルーチンの実行
		/// </summary>
		private void StartCoroutineFromController(IEnumerator coroutine)
		{
			ExecuteEvents.Execute<ICoroutineEventHandler>(
				target: Alice.Controller.Common.BaseController.Instance.gameObject,
				eventData: null,
				functor: (controller, edata) => controller.OnStartCoroutineFromController(coroutine));
		}

		/// <summary>
		/// ステータス表示用のアップデート
		/// </summary>
		private void UpdateStateIcon( GvgBattleGuildMemberModel member )
		{	
			iconValueList.Clear();
			
			// リスト記録する順番は固定なので注意する
			iconValueList.Add( member.AttackEffectLevel );
			iconValueList.Add( member.DefenceEffectLevel );
			iconValueList.Add( member.MagicAttackEffectLevel );
			iconValueList.Add( member.MagicDefenceEffectLevel );

			// Icon slot i matches the fixed order attack, defence, magic attack, magic defence, so
			// iconList may hold at most four entries. A level of 0 hides the slot and resets it.
			for (int i = 0; i < iconList.Count; i++) {
				if (iconValueList[i] == 0) {
					iconList[i].gameObject.SetActive( false );
					iconList[i].ResetStatusValue();
				} else {
					iconList[i].gameObject.SetActive( true );
					iconList[i].SetStatusIcon( iconValueList[i] );
				}
			}
		}

		#region リモートデータに合わせるインターフェース

		/// <summary>
		/// Asks each buff icon to resynchronise its animation.
		/// </summary>
		public void CheckStatusAnimationSynchronization(){
			foreach (StatusBuffUiIconSetup icon in iconList) {
				icon.UpdateSynchronizedAnimation();// アニメーションを同期する
			}
		}
			
		/// <summary>
		/// Passes the number of targeting markers to show to the marker list.
		/// </summary>
		public void MemberTargetMarkerShow(int count){
			targetMarkerList.SetCount (count);
		}
		#endregion
	}
}
