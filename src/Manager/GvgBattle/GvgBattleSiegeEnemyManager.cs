/*
 * Runs the enemy guild ship in siege or revival mode, from its entry on screen to its exit. Start
 * hides the ship and swaps in a loaded texture. Activate, called directly or through
 * ActivateWaitAsync, sets the ship's state from its current HP, tweens it in, and starts a
 * per-frame loop that polls HP from the guild model. When HP first drops to half or to zero, the
 * loop schedules a delayed sound and an animator or effect change. Pause tweens the ship out, runs
 * one last HP check that drives the caller's callback, and stops the loop. IsEnemyReady stays
 * false while the entry, exit and damage animations run.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using Aries.Coroutines;
using Aries.Common;
using Alice.Config.Common;
using Alice.Controller.Common;
using Alice.Manager.BattleCommon;
using Alice.Model.GvgBattle;
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgBattle;
using Alice.AssetBundle.Guildship;
using Spine.Unity;
using RenvaNix.Core.Extension;

namespace Alice.Manager.GvgBattle
{
    // 攻城戦ギルド船のパラメータと演出の処理を司るスクリプト
    public class GvgBattleSiegeEnemyManager : MonoBehaviour
    {
        /// <summary>
        /// Siege mode also drives the cloud effect, uses the shorter entry tween, and is the only
        /// mode that applies the initial state in Activate.
        /// </summary>
        public enum ModeType
        {
            Siege,
            Revival,
        }
        /// <summary>
        /// A public field set per scene; it decides the cloud handling and the entry duration.
        /// </summary>
        public ModeType CheckMode;

        //ギルド船の描画エンティティ
        [SerializeField]
        private GameObject guildship;
        [SerializeField]
        private SkeletonAnimator guildshipStatusSkeletonAnimr;
        [SerializeField]
        private GameObject cloudEffect;
        [SerializeField]
        private GameObject destroyEffect;
        [SerializeField]
        private Animator enemyAnim;
        [SerializeField]
        private Transform attackerPos;
        [SerializeField]
        private Animator targetMarkAnimt;

        public Transform AttackerPos
        {
            get{
                return attackerPos;
            }
        }

        public Animator TargetMarkAnimt
        {
            get{ 
                return targetMarkAnimt;
            }
        }

        /// <summary>
        /// Starts true; each entry, exit or damage sequence clears it and sets it again when its
        /// tween or wait ends.
        /// </summary>
        public bool IsEnemyReady
        {
            get{
                return isEnemyReady;
            }
        }

        /// <summary>
        /// Cached from the guild model by UpdateHpFromModel each time HP is checked.
        /// </summary>
        private int hp;
        private int maxHp;
        /// <summary>
        /// Set in Activate, and the key used for every model lookup.
        /// </summary>
        private int guildDataId;

        //船の初期状態
        private StatueStatus guildshipNow;
        /// <summary>
        /// Kept so that Pause and PauseWaitAsync can stop the per-frame HP loop.
        /// </summary>
        private IEnumerator updateCoroutine;
        /// <summary>
        /// The ship's resting on-screen position, read from the scene in Start; entry tweens end
        /// here.
        /// </summary>
        private Vector3 viewPos;
        /// <summary>
        /// Guards the destroyed sequence in GuildshipChange so it plays once; ActiveAction clears
        /// it on each entry.
        /// </summary>
        private bool isDie;
        private bool isEnemyReady = true;

        //攻撃のゆらぎ[delay]秒後に、攻撃出力
        private const float damageTime = 0.5f;

        //船の消える時間[destroyDelayTime]秒
        private const float destroyTime = 5f;

        // 船登場演出時間[startMoveDelayTime]秒
        public float startMoveDelayTime = 2f;

        /// <summary>
        /// The off-screen point: Activate places the ship here, entry tweens start here, and the
        /// exit and destruction tweens return here.
        /// </summary>
        public Vector3 startPos = Vector3.zero;

        /// <summary>
        /// Resolved from the container in Start unless already set; supplies the damage and destroy
        /// sound ids.
        /// </summary>
        private ICharacterSoundConfig soundConfig;

        // Effect Delete Time
        private const float effectDeleteTime = 3f;
        // Destroy Effect Trigger Number
        private int destroyEffectNum;

        //--------------------------------- ライフサイクル ---------------------------------

        // Use this for initialization
        private void Start()
        {
            if (soundConfig == null)
            {
                soundConfig = DefaultContainer.Resolve<ICharacterSoundConfig>();
            }
            //初期位置・状態確認
            viewPos = guildship.transform.localPosition;
            // The scene position is saved as viewPos before the ship is hidden; it stays hidden
            // until Activate.
            guildship.SetActive(false);

            // 降臨モードのみ
            if (CheckMode == ModeType.Siege)
            {
                cloudEffect.SetActive(false);    
            }
            
            // The state stays Normal until an HP check changes it.
            guildshipNow = StatueStatus.Normal;

            // Texture2Dのテクスチャロードやり直し
            AriesCoroutine.Process(Aries.Common.AriesSingleton<GuildshipAssetLoader>.Instance.LoadGuildshipTexuture(
                1,
                (res) =>
                {
                    // The load can finish after this component is destroyed; Unity's overloaded ==
                    // then makes this compare equal to null, and the result is dropped.
                    if (this == null)
                    {
                        return;
                    }
                    if (res == null)
                    {
                        return;
                    }
                    Texture2D twop = res as Texture2D;
                    twop.name = "images";
                    // The texture is set on the shared material asset, so every user of that
                    // material shows it, not only this ship.
                    guildshipStatusSkeletonAnimr.skeletonDataAsset.atlasAssets[0].materials[0].SetTexture("_MainTex", twop);
                    Debug.Log("LoadGuildshipTexuture".WithColor("red"));
                }));
        }

        //--------------------------------- コルーチン ---------------------------------
        /// <summary>
        /// ローディング終了後のシーンで、ギルド船を登場演出させる
        /// </summary>
        /// <param name="battleResourceManager">バトルリソースマネージャー</param>
        /// <param name="delaytime">演出開始の遅延[s]</param>
        /// <param name="id">Guild data id</param>
        public void Activate(
            BattleResourceManager battleResourceManager,
            float delaytime,
            int id)
        {
            guildship.transform.localPosition = startPos;
            // The id must be stored before CheckHp, because the HP lookup is keyed by it.
            guildDataId = id;
            isEnemyReady = false;
            destroyEffectNum = 0;
            guildship.SetActive(true);
            // The state is set quietly from the current HP, with no sound, so a ship shown again
            // at 300 of 1000 HP starts already half-damaged.
            CheckHp();
            if (CheckMode == ModeType.Siege)
            {
                GuildshipChange();
            }
            if (CheckMode == ModeType.Siege)
            {
                cloudEffect.SetActive(true);    
            }
            // The entry runs as a coroutine on the controller, so it continues even though this
            // method returns at once.
            StartCoroutineFromController(ActiveAction(delaytime));
        }

        /// <summary>
        /// Activate前に待機メソッド<br />
        /// Tutorial時、not called Activate
        /// </summary>
        /// <returns>The activate wait async.</returns>
        /// <param name="battleResourceManager">Battle resource manager.</param>
        /// <param name="delaytime">Delaytime.</param>
        /// <param name="id">Id.</param>
        /// <param name="waitFunc">Wait func.</param>
        public IEnumerator ActivateWaitAsync(
            BattleResourceManager battleResourceManager,
            float delaytime,
            int id,
            System.Func<bool> waitFunc
        )
        {
            // WaitUntil checks waitFunc every frame and resumes on the first frame it returns
            // true.
            yield return new WaitUntil(waitFunc);
            Activate(battleResourceManager, delaytime, id);
        }

        // CheckHp
        private void CheckHp()
        {
            // Sets the state without effects or sound, and only when maxHp is positive. With maxHp
            // 1000: hp 500 gives 500 <= 500.0, which is DamagedHalf; hp 501 gives Normal; hp 0
            // gives DamagedEnd.
            UpdateHpFromModel();

            if (maxHp > 0)
            {
                if (hp <= 0f)
                {
                    guildshipNow = StatueStatus.DamagedEnd;
                }
                else if (hp <= (maxHp * 50f * 0.01f))
                {
                    guildshipNow = StatueStatus.DamagedHalf;
                }
                else
                {
                    guildshipNow = StatueStatus.Normal;
                }
            }
        }
        /// <summary>
        /// ギルド船の登場演出コルーチン
        /// </summary>

        private IEnumerator ActiveAction(float delaytime)
        {
            yield return new WaitForSeconds(delaytime);
            // Cleared here so that a destruction later in this appearance can play.
            isDie = false;
            guildship.SetActive(true);
            if (CheckMode == ModeType.Siege)
            {
                guildship.transform.localPosition = startPos;
                // With the defaults, Siege waits 1s, then moves for 2s; the cloud and readiness
                // come back when the move completes.
                guildship.transform.DOLocalMove(viewPos, startMoveDelayTime)
                    .SetDelay(1)
                    .OnComplete(() =>
                    {
                        cloudEffect.SetActive(true);
                        isEnemyReady = true;
                    });
            }
            else
            {
                guildship.transform.localPosition = startPos;
                // Revival takes twice as long, 4s with the default, and has no cloud.
                guildship.transform.DOLocalMove(viewPos, startMoveDelayTime * 2)
                    .SetDelay(1)
                    .OnComplete(() =>
                    {
                        isEnemyReady = true;
                    });
            }
            // The loop is started on this component, not through the controller, so StopCoroutine
            // here can halt it.
            updateCoroutine = UpdateSiegeData();           
            StartCoroutine(updateCoroutine);
        }

        /// <summary>
        /// ギルド船の終了演出
        /// </summary>
        public void Pause(System.Action callback = null)
        {
            // Readiness stays false until the exit tween below completes.
            isEnemyReady = false;

            // ギルド船を消す前に、HP量から判定して状態を変更しておく演出
            guildship.transform.DOLocalMove(startPos, startMoveDelayTime * 0.5f)
                .OnComplete(() =>
                {
                    // Hiding the ship also ends the per-frame loop, whose condition is the ship
                    // being active.
                    HideShip();
                    isEnemyReady = true;
                });

            // HpCheckAndStatusChange
            HpCheckAndStatusChange(callback);

            // The loop stops only after the final check above; a status change that check already
            // passed to the controller still runs and calls back.
            if (updateCoroutine != null)
            {
                StopCoroutine(updateCoroutine);
            }
        }

        /// <summary>
        /// Pause前に待機メソッド<br />
        /// Tutorial時、not called Pause
        /// </summary>
        /// <returns></returns>
        /// <param name="callback">Callback.</param>
        public IEnumerator PauseWaitAsync(
            System.Func<bool> waitFunc,
            System.Action callback = null
        )
        {
            // The loop is stopped before waiting, so no status change fires during the wait; Pause
            // then makes its own check.
            if (updateCoroutine != null)
            {
                StopCoroutine(updateCoroutine);
            }
            yield return new WaitUntil(waitFunc);
            Pause(callback);
        }

        /// <summary>
        /// Hide guildship at enemy manager.
        /// </summary>
        private void HideShip()
        {
            guildship.SetActive(false);
            if (CheckMode == ModeType.Siege)
            {
                cloudEffect.SetActive(false);
            }
        }

        /// <summary>
        /// Enable effect at enemy manager.
        /// </summary>
        /// <param name="view">If set to <c>true</c> view.</param>
        public void EnableEffect(bool view)
        {
            // Showing the effect again replays the last trigger kicked, so after destruction
            // (trigger 2) it opens on that effect; before any trigger it only toggles.
            destroyEffect.SetActive(view);
            if (view && destroyEffectNum > 0)
            {
                EffectView(destroyEffectNum);
            }
        }

        /// <summary>
        /// ギルド船が表示されている間、毎フレームHP量を確認して状態を更新する
        /// </summary>
        /// <returns></returns>
        public IEnumerator UpdateSiegeData()
        {
            // Polls once per frame while the ship is active and returns once HideShip deactivates
            // it.
            while (guildship.activeSelf)
            {
                HpCheckAndStatusChange();
                yield return null;
            }
            if (!guildship.activeSelf)
            {
                if (updateCoroutine != null)
                {
                    StopCoroutine(updateCoroutine);
                }
            }
        }

        /// <summary>
        /// ギルド船のパラメーターが更新したので、表示をリフレッシュする。
        /// </summary>
        /// <returns>The siege data.</returns>
        public IEnumerator UpdateSiegeData(
            float delay,
            StatueStatus status,
            System.Action callback = null
        )
        {
            // Callers pass 1.5s. After the wait, DamagedHalf and DamagedEnd each play their sound
            // through the play handler on the BaseController object; Normal plays none before
            // GuildshipChange.
            yield return new WaitForSeconds(delay);

            switch (status)
            {
                case StatueStatus.DamagedHalf:
                    ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(
                        Controller.Common.BaseController.Instance.gameObject,
                        null,
                        (controller, edata) =>
                        {
                            controller.OnPlaySeByCheckSpMode(soundConfig.SeGuildShipSmallDamage);
                        });
                    break;
                case StatueStatus.DamagedEnd:
                    ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(
                        Controller.Common.BaseController.Instance.gameObject,
                        null,
                        (controller, edata) =>
                        {
                            controller.OnPlaySeByCheckSpMode(soundConfig.SeGuildShipDestroy);
                        });
                    break;
            }
            GuildshipChange(callback);
        }

        /// <summary>
        /// ギルド船のHP量を求めて状態を変更する
        /// </summary>
        /// <param name="callback">Callback.</param>
        private void HpCheckAndStatusChange(System.Action callback = null)
        {
            // A maxHp of zero or less is treated as having no data: the state is left alone and
            // the callback runs at once.
            UpdateHpFromModel();

            if (maxHp <= 0)
            {
                if (callback != null)
                {
                    callback();
                }
                return;
            }
            if (hp <= 0)
            {
                // The destroyed change is started only once; a ship already marked
                // DamagedEnd at zero hp just calls back.
                if (guildshipNow != StatueStatus.DamagedEnd)
                {
                    Debug.LogWarning("Guildship Die");
                    // The state is set now, before the 1.5s wait, so the next frames of the loop
                    // see DamagedEnd and do not start a second change.
                    guildshipNow = StatueStatus.DamagedEnd;
                    // The callback is passed on here, so a caller waiting through Pause is
                    // called back after the change.
                    StartCoroutineFromController(UpdateSiegeData(1.5f, guildshipNow, callback));
                }
                else
                {
                    if (callback != null)
                    {
                        callback();
                    }
                }
            }
            else if (hp <= (maxHp * 50f * 0.01f))
            {
                // Fires once on crossing the threshold; with maxHp 1000, a drop from 600 to 400
                // starts one change, and later frames at 400 only reach the else branch.
                if(guildshipNow != StatueStatus.DamagedHalf)
                {
                    Debug.LogWarning("Guildship HP Half");
                    guildshipNow = StatueStatus.DamagedHalf;
                    StartCoroutineFromController(UpdateSiegeData(1.5f, guildshipNow, callback));
                }
                else
                {
                    if (callback != null)
                    {
                        callback();
                    }
                }
            }
            else
            {
                // Above half HP the state is never changed back to Normal here; only the callback
                // runs.
                if (callback != null)
                {
                    callback();
                }
            }
        }

        private void UpdateHpFromModel()
        {
            // Reads the current HP from the guild model repository, keyed by the id stored in
            // Activate.
            var siegeModel = AriesSingleton<GvgBattleGuildModelRepository>.Instance
                .FindByGuildDataId(guildDataId);

            hp = siegeModel.SiegeHp;
            maxHp = siegeModel.SiegeMaxHp;
        }

        //Handle呼ぶのめんどくさいのでフレームワーク用コルーチンスタート呼んでいる
        private void StartCoroutineFromController(IEnumerator coroutine)
        {
            // Hands the coroutine to the ICoroutineEventHandler on the BaseController object, so
            // it runs there rather than on this component.
            ExecuteEvents.Execute<ICoroutineEventHandler>(
                Controller.Common.BaseController.Instance.gameObject,
                null,
                (controller, edata) =>
                {
                    controller.OnStartCoroutineFromController(coroutine);
                });
        }

        /// <summary>
        /// ギルド船損傷演出
        /// </summary>
        public IEnumerator Damaged()
        {
            isEnemyReady = false;
            // Readiness is cleared for damageTime (0.5s) while the trigger plays, and the trigger
            // is then reset so that a trigger not yet consumed does not fire later.
            enemyAnim.SetTrigger("Damaged");
            yield return new WaitForSeconds(damageTime);
            enemyAnim.ResetTrigger("Damaged");
            isEnemyReady = true;    
        }

        /// <summary>
        /// ギルド船の状態を変える（HPによる）
        /// </summary>
        private void GuildshipChange(System.Action callback = null)
        {
            // Maps the state to animator bools and effect triggers; animator parameters are
            // skipped while its object is inactive in the hierarchy, but effects and callbacks
            // still run.
            switch (guildshipNow)
            {
                case (StatueStatus.Normal):
                    if (enemyAnim.gameObject.activeInHierarchy)
                    {
                        enemyAnim.SetBool("Changed", false);
                        enemyAnim.SetBool("isDie", false);    
                    }
                    if (callback != null)
                    {
                        callback();
                    }
                    break;
                case (StatueStatus.DamagedHalf):
                    Debug.LogWarning("Under 50% Ship's Hp!!!!! Change~~");
                    if (enemyAnim.gameObject.activeInHierarchy)
                    {
                        enemyAnim.SetBool("Changed", true);    
                        enemyAnim.SetBool("isDie", false);
                        enemyAnim.SetBool("UnderHalf", true);
                    }

                    // EffectView(1) also sets "UnderHalf" back to false, so it is true only
                    // between the assignment above and this call.
                    EffectView(1);

                    if (callback != null)
                    {
                        callback();
                    }
                    break;
                case (StatueStatus.DamagedEnd):
                    // When isDie is already true, this case does nothing, and the callback is not
                    // invoked.
                    if (isDie == false)
                    {
                        isDie = true;
                        Debug.LogWarning("Clear Ship!!!!! Go Away~~");

                        if (enemyAnim.gameObject.activeInHierarchy)
                        {
                            enemyAnim.SetBool("Changed", true);    
                            enemyAnim.SetBool("isDie", true);    
                        }

                        EffectView(2);
                        
                        // Waits 1s, moves out over 2s, then hides the ship, restores readiness,
                        // and only then calls back.
                        guildship.transform.DOLocalMove(startPos, 2f)
                            .SetDelay(1)
                            .OnComplete(() =>
                            {
                                HideShip();
                                isEnemyReady = true;

                                if (callback != null)
                                {
                                    callback();
                                }
                            });
                    }
                    break;
            }
        }

        /// <summary>
        /// Effects the view.
        /// </summary>
        /// <param name="triggerNum">Trigger number.</param>
        private void EffectView(int triggerNum)
        {
            // Remembered so that EnableEffect can kick the same trigger again when the effect is
            // shown.
            destroyEffectNum = triggerNum;
            destroyEffect.transform.GetComponent<SPFX.SPFXInstance>().KickTrigger(triggerNum);

            // Trigger 1 is the one kicked from the DamagedHalf case.
            if (triggerNum == 1)
            {
                enemyAnim.SetBool("UnderHalf", false);
            }
        }
    }
}
