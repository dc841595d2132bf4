/*
 * Drives the ultimate-summon panel of the battle UI. It handles the condition icons and labels,
 * the gauge between own and enemy counts, the summon face, particle and success effects, and the
 * panel's Animator states. It also starts the full-screen ultimate movie and the attack effect.
 * Movies are instantiated from ultimateArtPrefabs at index god type minus one, prepared with
 * InitUltimateArtMovie and then played. Init must run before the Animator helpers, and
 * PrepareUltimateArtMovie before PlayUltimateArtMovie, because they supply the Animator, art id
 * and side.
 */
using Alice.Controller.Common;
using Alice.Data.GvgBattle;
using Alice.EventHandler.Common;
using Alice.GvgBattle.View;
using Alice.Manager.GvgBattle;
using Alice.Model.UltimateArt;
using Aries.Common;
using Boomlagoon.JSON;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.Extension;
using Alice.Model.Art;
using Alice.AssetBundle.Art;
using Alice.View.Common;
using System.Collections.Generic;
using Alice.Manager.Se;
using Alice.Manager.Bgm;

namespace Alice.View.GvgBattle
{
    public class GvgBattleUltimateSummonUiView : MonoBehaviour
    {
        /// <summary>
        /// Set in Init; PlayUltimateArtMovieCoroutine reads its SpModeCheck and skips the movie
        /// while it is true.
        /// </summary>
        private GvgBattleUiManager uiManager;

        [SerializeField]
        private Transform ultimateArtMovieContainner;

        [SerializeField]
        private Text conditionText;

        [SerializeField]
        private RectTransform gaugeArrow;

        [SerializeField]
        private GvgBattleConditionView[] conditions;

		[SerializeField]
		private Text prepareConditionText;

		[SerializeField]
		private Image[] conditionIcon;

		[SerializeField]
		private Text ownCountText;

		[SerializeField]
		private Text enemyCountText;

		[SerializeField]
		private GameObject[] particleEffect;

        [SerializeField]
        private GvgBattleUltimateBuffButtonView circleFrontButton;

        [SerializeField]
		private Image summonFace;

        [SerializeField]
        private Image summonOwnBuffIconFace;

        [SerializeField]
        private Image summonEnemyBuffIconFace;

        [SerializeField]
        private GameObject[] succeededAttackEffect;

        [SerializeField]
        private GameObject ultimateSuccessEffect;

        public Image countingTimeGauge;

        /// <summary>
        /// Values run from 1 to 8, the same range DisplayName accepts.
        /// </summary>
        public enum SummonWeaponType
        {
            Instrument = 1,
            Grimoire = 2,
            Talisman = 3,
            Stick = 4,
            Sword = 5,
            Hammer = 6,
            Gun = 7,
            Spear = 8
        }

        /// <summary>
        /// Indexed by element number minus one; InitCondition needs an entry for every element
        /// number the master row uses.
        /// </summary>
        [SerializeField]
		private Sprite[] conditionIconList;  // 条件用アイコン
		[SerializeField]
		private GameObject[] ultimateArtPrefabs;

		private Animator ultimateAnimator;

		/// <summary>
		/// Set by InitCondition; UpdateCount compares counts against it only through
		/// changeBaseAngle.
		/// </summary>
		private int needCount;

		private float changeBaseAngle;

        private int artMstId;

        private bool isOwn;

		/// <summary>
		/// Gauge deflection in degrees when the count difference equals needCount.
		/// </summary>
		private float maxAngle = 50;

        /// <summary>
        /// Prepared movie instances keyed by god type. A movie destroys itself after playing, and a
        /// destroyed instance compares equal to null under Unity's overloaded ==, so it is rebuilt
        /// on the next play.
        /// </summary>
        private Dictionary<int, GvgBattleUltimateArtMoviePartsView> moviePartsList = new Dictionary<int, GvgBattleUltimateArtMoviePartsView>();

        public GvgBattleUltimateBuffButtonView CircleFrontButton
        {
            get { return circleFrontButton; }
        }

        public bool IsOwn
        {
            get { return isOwn; }
        }


        public void Init(GvgBattleUiManager uiManager, IEnumerable<GvgBattleUltimateArtInfo> gvgBattleUltimateArtInfoList)
        {
            this.uiManager = uiManager;
            ultimateAnimator = GetComponent<Animator>();
        }

		public void InitCondition(int artMstId, int ultimateArtMethodMstId)
		{
			var masterModel = AriesSingleton<UltimateArtMethodMstModelRepository>.Instance.GetByUltimateArtMethodMstId(ultimateArtMethodMstId);

			ownCountText.text = 0.ToString();
			enemyCountText.text = 0.ToString();
			// The three element numbers fill conditions, conditionIcon and the labels by position,
			// so conditions may have at most three entries and conditionIcon needs at least as
			// many as conditions.
			var conditionNum = new int[]{masterModel.Element1,masterModel.Element2, masterModel.Element3};
			conditions.For((elem, index) => 
			{
				elem.ConditionIcon.sprite = conditionIconList[conditionNum[index]-1];
				elem.ConditionText.text = DisplayName(conditionNum[index]);
                conditionIcon[index].sprite = conditionIconList[conditionNum[index] - 1];
			});
			needCount = masterModel.NeedCount;
			prepareConditionText.text = needCount+"次";
			// Example: NeedCount 5 gives changeBaseAngle 50 / 5 = 10 degrees per count of
			// difference.
			changeBaseAngle = maxAngle / needCount;

			conditionText.text = needCount.ToString();
			// The gauge arrow starts centred at 0 degrees.
			gaugeArrow.localRotation = Quaternion.Euler(0, 0, 0);
		}

        public void PrepareUltimateArtMovie(int artMstId, bool isOwn)
        {
            this.artMstId = artMstId;
            this.isOwn = isOwn;
        }

        // 成功アニメーション開始
        public void UltimateSuccessEffectView(bool enable)
        {
            ultimateSuccessEffect.SetActive(enable);
        }

        // 奥義ムービー再生
        public IEnumerator UltimateArtMoviePlay(int godType, bool isOwn)
        {

            int movieGodType = 0;
            // God types above 10000 have 10000 subtracted before the prefab is picked, so 10003
            // uses ultimateArtPrefabs[2]; smaller values are used as they are.
            if(godType > 10000)
            {
                movieGodType = godType - 10000;
            }
            else
            {
                movieGodType = godType;
            }
            GameObject ultimateArtMovieObject;
            ultimateArtMovieObject = Instantiate(ultimateArtPrefabs[(movieGodType)-1]);
            if (ultimateArtMovieObject != null)
            {
                ultimateArtMovieObject.transform.SetParent(ultimateArtMovieContainner.transform);

                var partView = ultimateArtMovieObject.GetComponent<GvgBattleUltimateArtMoviePartsView>();
 
                bool isFinished = false;
                // The movie's own preparation must finish before it can be played, so the
                // coroutine waits on this flag.
                StartCoroutineFromController(partView.InitUltimateArtMovie(movieGodType, () =>
                {
                    isFinished = true;
                }));
                yield return new WaitUntil(() => isFinished);
                partView.PlayUltimateArtMovie(isOwn, godType, movieGodType);
            }

        }
		public IEnumerator UltimateAttackEffect(float delay, int artMstId, bool isOwn)
		{
            yield return new WaitForSeconds(delay);

            // After the delay, values above 10000 become the god type directly by subtracting
            // 10000. Others go through the art master, and a god type of 0 ends the coroutine
            // without an effect.
            int godType;
            // マスタデータ取得
            if(artMstId > 10000)
            {
                godType = artMstId - 10000;
            }
            else
            {
                godType = AriesSingleton<ArtMstModelRepository>.Instance.GetGodTypeByArtId(artMstId);
                if(godType == 0)
                {
                    yield break;
                }
            }
            
            // Started with this object's own StartCoroutine, not through the controller. The
            // loader's callback plays the god type's sound, places a copy of the loaded prefab at
            // the container's origin at 25 times scale on the MainUI layer, and attaches
            // EffectDel. A null result does nothing.
            StartCoroutine(AriesSingleton<UltimateArtAssetLoader>.Instance.LoadUltimateArtAttackEffectParts(godType, res =>
            {
                // データ表示
                if (res != null)
				{
                    SeManager.PlayUltimateSe("se_gvg", godType, true);
                    GameObject artEffect = Instantiate(res);
                    artEffect.transform.SetParent(ultimateArtMovieContainner.transform, false);
					artEffect.transform.localPosition = Vector3.zero;
					artEffect.transform.localScale = Vector3.one * 25;
					artEffect.layer = LayerMask.NameToLayer("MainUI");

					// Own-side effects are turned 180 degrees about Y to face the opposite way.
					if (isOwn)
					{
					    artEffect.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
					}
					else
					{
					    artEffect.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
					}

					EffectDel effectDel = artEffect.AddComponent<EffectDel>();
					effectDel.selfcheck = true;
					effectDel.timerForDelLim = 3;
				}
			}));
		}

        // アニメーション初期化化
        public void AnimatorReset()
		{
			ultimateAnimator.SetTrigger("Reset");
		}

        // アニメーションに入れる値を操作する
		public void AnimatorSetStatus(int status)
		{
			ultimateAnimator.SetInteger("Status", status);
		}

        // 攻城モードの状態チェック
		public void CheckSiegeModeRes(bool isField, int stateNum)
		{
			ultimateAnimator.SetBool("isField", isField);
			// Outside the field state, the chance animation restarts from its first frame:
			// stateNum 2 or more uses GvgBattleUltimateChance, and lower values use the FromHide
			// variant.
			if (!isField)
			{
				if (stateNum >= 2)
				{
					ultimateAnimator.Play("GvgBattleUltimateChance", -1, 0);
				}
				else
				{
					ultimateAnimator.Play("GvgBattleUltimateChanceFromHide", -1, 0);
				}
			}
		}

        // アニメーションの状態をチェック
		public bool CheckAnimatorStatus(string statusName)
		{
			return ultimateAnimator.GetCurrentAnimatorStateInfo(0).IsName(statusName);
		}

        // 奥義側のギミック発動
		public IEnumerator StartAffect()
		{
			ultimateAnimator.SetTrigger("Affect");
			// The trigger is cleared after one second so that an unconsumed Affect cannot fire a
			// later transition.
			yield return new WaitForSeconds(1);
			ultimateAnimator.ResetTrigger("Affect");
		}

        // アニメーションのステータスから値を取得
		public int AnimatorGetStatus()
		{
            return ultimateAnimator.GetInteger("Status");
		}

        // 奥義の顔を変更
        public void UltimateSummonChangeFace(Sprite face)
        {
            summonFace.sprite = face;
            summonOwnBuffIconFace.sprite = face;
            summonEnemyBuffIconFace.sprite = face;
        }

        // アイコンに対応する文字を取得
		private string DisplayName(int typeNum)
		{
			// Element numbers 1 to 8 map to indexes 0 to 7; any other value throws
			// IndexOutOfRangeException.
			string[] displayName = { "樂器", "魔書", "魔具", "祈禱", "刀劍", "打擊", "射出", "長柄" };
			return displayName[typeNum - 1];
		}

		// エレメント合致時のパーティクル操作
		public void ParticleViewSet(bool set)
		{
			for(int i =0 ; i < particleEffect.Length; i++)
			{
				particleEffect[i].SetActive(set);
			}
		}

        // 奥義ムービー再生
        public void PlayUltimateArtMovie()
        {
            StartCoroutineFromController(PlayUltimateArtMovieCoroutine());
        }

        private IEnumerator PlayUltimateArtMovieCoroutine()
        {
            // Nothing plays while the UI manager reports SP mode.
            if (!uiManager.SpModeCheck)
            {
                int godType = AriesSingleton<ArtMstModelRepository>.Instance.GetGodTypeByArtId(artMstId);
                if (godType == 0)
                {
                    yield break;
                }
                // A movie is built and prepared only when no live instance exists for this god
                // type; a cached instance is reused and just played.
                if (!moviePartsList.ContainsKey(godType) || moviePartsList[godType] == null)
                {
                    GameObject ultimateArtMovieObject = Instantiate(ultimateArtPrefabs[godType - 1]);
                    if (ultimateArtMovieObject != null)
                    {
                        ultimateArtMovieObject.transform.SetParent(ultimateArtMovieContainner.transform);

                        moviePartsList[godType] = ultimateArtMovieObject.GetComponent<GvgBattleUltimateArtMoviePartsView>();

                        bool isFinished = false;
                        StartCoroutineFromController(moviePartsList[godType].InitUltimateArtMovie(godType, () =>
                        {
                            isFinished = true;
                        }));
                        yield return new WaitUntil(() => isFinished);
                    }
                }
                // Plays whichever instance is now cached, whether it was just prepared or reused.
                if (moviePartsList.ContainsKey(godType) && moviePartsList[godType] != null)
                {
                    moviePartsList[godType].PlayUltimateArtMovie(isOwn, artMstId, godType);
                }
            }
        }

        // カウント開始
        public void UpdateCount(int ownCount, int enemyCount)
        {
            int currentOwnCount;
            // A non-numeric label only logs a warning; both labels are overwritten with the new
            // counts either way.
            if (!int.TryParse(ownCountText.text, out currentOwnCount))
            {
                Debug.LogWarning("<color=red>TryParseError GvgBattleUltimateSummonUiView ownCountText : " + ownCountText.text + "</color>");
            }
            ownCountText.text = ownCount.ToString();
            enemyCountText.text = enemyCount.ToString();

            // The angle grows with the enemy's lead. With changeBaseAngle 10, own 2 and enemy 5
            // give 30 degrees, and an own lead gives a negative angle. The value is not clamped to
            // maxAngle.
            float eulerZ = (enemyCount - ownCount) * changeBaseAngle;
            gaugeArrow.localRotation = Quaternion.Euler(0, 0, eulerZ);
        }

        /// <summary>
        /// Runs the coroutine on the BaseController object through ICoroutineEventHandler rather
        /// than on this component.
        /// </summary>
        void StartCoroutineFromController(IEnumerator coroutine)
        {
            ExecuteEvents.Execute<ICoroutineEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
            {
                controller.OnStartCoroutineFromController(coroutine);
            });
        }
    }
}
