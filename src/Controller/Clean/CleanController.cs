/*
 * Runs a cleaning play session from setup to the return to Mypage, relaying calls between the play
 * scene's manager and the UI scene's manager. Setup waits for user data, the server's cleaning
 * check and the CleanPlay and CleanUi scenes. It then loads assets, fills the four data blocks on
 * CleanDataManager and sends the start request, whose reply begins play. Wave ends are sent to the
 * server and replace the wave data, and the end sequence uses two flags to wait out a pending wave
 * request before sending its own. Closing the result unloads both scenes and moves to Mypage,
 * after a rank-up result if the level rose.
 */
using System.Collections;
using System.Collections.Generic;
using Alice.Config;
using Alice.Controller.Common;
using Alice.Data.Clean;
using Alice.EventHandler.Clean;
using Alice.Manager.AssetBundle;
using Alice.Manager.Clean;
using Alice.Manager.LocalPush;
using Alice.Model.Card;
using Alice.Model.Clean;
using Alice.Model.NavigatorTalk;
using Alice.Model.User;
using Alice.Net.Http.Clean;
using Alice.Net.Http.Tutorial;
using Alice.Net.Http.User;
using Alice.View.Common;
using Alice.View.Header;
using Aries.Http;
using UnityEngine;
using UnityEngine.SceneManagement;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;
using SceneType = Alice.Config.AppDefine.SceneType;

namespace Alice.Controller.Clean
{
    /// <summary>
    /// お掃除の準備と終了を行うクラス
    /// </summary>
    public class CleanController : BaseController,
	    ICleanEventHandler,
	    ICleanPlayEventHandler,
	    ICleanUiEventHandler
    {
	    /// <summary>
	    /// These four overrides return fixed values, so this screen asks the base for BackType.None
	    /// and turns off the header, the footer and the touch particle.
	    /// </summary>
	    protected override BackType ViewBackType
	    {
		    get { return BackType.None; }
	    }

	    protected override bool IsViewHeader
	    {
		    get { return false; }
	    }

	    protected override bool IsViewFooter
	    {
		    get { return false; }
	    }

	    protected override bool IsShowTouchParticle
	    {
		    get { return false; }
	    }

	    /// <summary>
	    /// 時間計測の時のランダム生成キャラクターの画像データ
	    /// </summary>
	    private Dictionary<string, Sprite> characterData = new Dictionary<string, Sprite>();

	    /// <summary>
	    /// UI制御のクラス
	    /// </summary>
	    internal CleanUiManager uiManager;

	    /// <summary>
	    /// プレイの際のルックと情報処理クラス
	    /// </summary>
	    internal CleanPlayManager playManager;

	    /// <summary>
	    /// お掃除の終了APIを呼ぶフラグ
	    /// </summary>
	    private bool isExecuteCleanEndApi;

	    /// <summary>
	    /// お掃除のウェーブ終了APIを呼ぶフラグ
	    /// </summary>
	    private bool isExecuteCleanWaveEndApi;

	    /// <summary>
	    /// ユーザーの情報を取っておくところ
	    /// </summary>
	    private UserModel userModelSave;

	    /// <summary>
	    /// お掃除の終了した値を保管するところ
	    /// </summary>
	    private CleaningResultData cleaningResultData;

	    /// <summary>
	    /// 動的ロード開始
	    /// </summary>
	    protected override void Awake()
	    {
		    base.Awake();
		    // Setup runs as a coroutine so it can wait on callbacks; Awake returns without waiting
		    // for it.
		    StartCoroutine(WaitLoadSceneAndAwake());
	    }

	    /// <summary>
	    /// The BGM starts here without waiting for the setup coroutine, so music can play while
	    /// data is still loading.
	    /// </summary>
	    private void Start()
	    {
		    //ゲームスタート
			SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet("bgm_osouji", true);
			SingletonMonoBehaviour<SoundManager>.Instance.Play("bgm_osouji", "bgm_osouji@001");
	    }

	    /// <summary>
	    /// 最初の初期化をする
	    /// </summary>
	    private IEnumerator WaitLoadSceneAndAwake()
	    {
		    // Four requests start together here: user data, the cleaning check and the two scene
		    // loads. Their success callbacks are the only places the four flags are set, and the
		    // WaitUntil below resumes only when all four are true.
		    bool isUserLoaded = false;
		    UserApi.GetUserData(res =>
		    {
			    // userModelSave holds the user's state as read at setup. The rest of setup,
			    // OnClickCleanEnd and the result screens use it as the starting values.
			    userModelSave = Aries.Common.AriesSingleton<UserModelRepository>.Instance.GetOwn();
			    isUserLoaded = true;
		    }, error => OnShowErrorPopup(error));

		    // level is only the fallback used when CleanCheck never sets a value; after the wait
		    // the server's cleaningType replaces it.
		    int cleaningType = (int) CleaningType.level;
		    bool isCleanCheckFinished = false;
		    CleanApi.CleanCheck(res =>
		    {
			    cleaningType = res.cleaningType;
			    isCleanCheckFinished = true;
		    }, OnShowErrorPopup);

		    // The play and UI scenes are added beside this one; their managers hand themselves over on Awake.
		    bool isLoadPlay = false, isLoadUi = false;
		    OnAddSceneStart(SceneType.CleanPlay.ToString(), () => isLoadPlay = true);
		    OnAddSceneStart(SceneType.CleanUi.ToString(), () => isLoadUi = true);

		    yield return new WaitUntil(() => isUserLoaded && isCleanCheckFinished && isLoadPlay && isLoadUi);

		    // One thumbnail load starts per story master entry and none is awaited, so
		    // characterData may still be filling when it is handed to uiManager below. Keys join
		    // bundle name and resource name, e.g. bundle "a" with resource "b" gives "ab". A
		    // repeated key would make Add throw.
		    foreach (var cleaningStoryMstModel in Aries.Common.AriesSingleton<CleaningStoryMstModelRepository>.Instance.GetAll())
		    {
			    StartCoroutine(Aries.Common.AriesSingleton<AliceAssetLoader>.Instance.LoadSpriteFromAssetBundle(cleaningStoryMstModel.AssetBundleName, cleaningStoryMstModel.ThumbResourceName, res =>
			    {
				    characterData.Add(cleaningStoryMstModel.AssetBundleName + cleaningStoryMstModel.ThumbResourceName, res);
			    }));
		    }

		    //武器IDを使いキャラクターのモデルを取得する
		    CardModel weaponCardModel = null;
		    Aries.Common.AriesSingleton<CardModelFactory>.Instance.CreateGvgAvatarWeaponCardModel(model => weaponCardModel = model);
		    // This polls until the factory callback sets a model, so a missing card keeps setup
		    // waiting forever.
		    yield return new WaitUntil(() => weaponCardModel != null);

		    //ポップアップのマップを作成
		    SetPopupMap();

		    // The flag is set whether or not the prefab loaded, so a null result only skips
		    // SetSpRecoverSpine and setup still continues. playManager must already be set when
		    // this callback runs.
		    bool isCleaningCharaRequest = false;
		    // The enemy spine is the one the GvG SP recovery loads.
		    StartCoroutine(Aries.Common.AriesSingleton<AliceAssetLoader>.Instance.LoadPrefabFromAssetBundle("enemy_spine_prefab/23/01", "enemy_spine_prefab_23_01", res =>
		    {
			    if (res != null)
			    {
				    playManager.SetSpRecoverSpine(res);
			    }
			    isCleaningCharaRequest = true;
			    return;
		    }, false));

		    yield return new WaitUntil(() => isCleaningCharaRequest);

		    //チュートリアルの初期化
		    bool isFinish = false;
		    // Only the completion of the tutorial request is awaited; its response is not read
		    // here.
		    TutorialApi.GetNextTutorialMstId(response => { isFinish = true; });
		    yield return new WaitUntil(() => isFinish);

		    // Fixed tuning values for this run; the two enemy experience values are the only ones
		    // derived from the user.
		    CleanGeneralValue cleanGeneralValue = new CleanGeneralValue();
		    cleanGeneralValue.timeLimit = 30f;

		    // The special attack gauge is full at 100 points.
		    cleanGeneralValue.specialAttackMaxValue = 100;

		    cleanGeneralValue.specialAttackAdditionValue = 5;

		    // 100 * 0.01f makes the bonus rate 1.0.
		    cleanGeneralValue.specialAttackBonusRate = 100 * 0.01f;

		    cleanGeneralValue.normalEnemyApRecoveryValue = 3;

		    cleanGeneralValue.rareEnemyApRecoveryValue = 20;

		    // Example: LevelupExp 1000 at level 10 gives ceil(1000 / 90) = 12 exp per normal
		    // enemy, so a rare enemy gives 120 on the next line.
		    cleanGeneralValue.normalEnemyExpValue = CalculateEnemyExp(userModelSave.LevelupExp, userModelSave.Level);

		    cleanGeneralValue.rareEnemyExpValue = cleanGeneralValue.normalEnemyExpValue * 10;

		    // Run totals start from the user's current stamina and exp with zero gains, so the
		    // start and current values begin equal.
		    CleanDataValue cleanDataValue = new CleanDataValue();

		    cleanDataValue.currentWaveNum = 12;

		    cleanDataValue.elapsedTime = 0f;

		    cleanDataValue.startAp = userModelSave.Stamina;

		    cleanDataValue.currentAp = userModelSave.Stamina;

		    cleanDataValue.startExp = userModelSave.Exp;

		    cleanDataValue.currentExp = userModelSave.Exp;

		    cleanDataValue.totalGainAp = 0;

		    cleanDataValue.totalGainExp = 0;

		    cleanDataValue.totalEnemyKillCount = 0;

		    cleanDataValue.levelUpExp = userModelSave.LevelupExp;

		    cleanDataValue.maxAp = userModelSave.MaxStamina;

		    CleanWaveDataValue cleanWaveDataValue = new CleanWaveDataValue();

		    cleanWaveDataValue.normalEnemyCount = 8;

		    cleanWaveDataValue.rareEnemyCount = 3;

		    cleanWaveDataValue.waveNum = 12;

		    // Per-wave gains start at zero; OnCleanWaveEnd resets them to zero again after each
		    // wave.
		    CleanWaveGainDataValue cleanWaveGainDataValue = new CleanWaveGainDataValue();

		    cleanWaveGainDataValue.gainAp = 0;

		    cleanWaveGainDataValue.gainExp = 0;

		    cleanWaveGainDataValue.gainEnemyDown = 0;

		    //Managerにデータを送る
		    CleanDataManager cleanDataManager = Aries.Common.AriesSingleton<CleanDataManager>.Instance;
			// The shared CleanDataManager holds these blocks, and OnCleanWaveEnd and OnRankUp
			// later read and overwrite them.
			cleanDataManager.CleanGeneral = cleanGeneralValue;
			cleanDataManager.CleanData = cleanDataValue;
			cleanDataManager.CleanWaveData = cleanWaveDataValue;
			cleanDataManager.CleanWaveGainData = cleanWaveGainDataValue;

		    uiManager.SetCharacterSpriteData(characterData);
		    playManager.SetWeaponCardType(weaponCardModel);
		    // OnPlay runs last, after all four data blocks are stored in CleanDataManager, so play
		    // reads complete values; the play starts with the special point the start answer carries.
		    CleanApi.CleanStart(cleaningType, (res, currentSpecialPoint) => playManager.OnPlay(currentSpecialPoint, userModelSave.IsTutorial()), OnShowErrorPopup);
	    }

	    /// <summary>
	    /// 時間計測の際ポップアップの配列の添字を取るためのマップを作る
	    /// </summary>
	    private void SetPopupMap()
	    {
		    // Called only after the CleanUi scene load has been awaited, because GetSceneByName
		    // needs that scene loaded to return its roots. Only the root named SceneCanvasRoot is
		    // used. Its popups are numbered from 0 in PagePopupList order because cnt starts at -1
		    // and is pre-incremented, e.g. popups A, B, C map to 0, 1, 2. Two popups with the same
		    // GameObject name would make Add throw.
		    var objList = SceneManager.GetSceneByName(SceneType.CleanUi.ToString()).GetRootGameObjects();
		    for (int i = 0; i < objList.Length; i++)
		    {
			    if (objList[i].name == "SceneCanvasRoot")
			    {
				    popupList = objList[i].transform.Find("PopupCanvas/PopupParts").gameObject.GetComponent<PopupList>();
				    int cnt = -1;
				    popupMap = new Dictionary<string, int>();
				    foreach (PopupView item in popupList.PagePopupList())
				    {

					    popupMap.Add(item.gameObject.name, ++cnt);
				    }
			    }
		    }
	    }

	    /// <summary>
	    /// ユーザーレベルからキャラクターが次のレベルに上がるに必要な経験値を算出する
	    /// </summary>
	    /// <param name="exp">ユーザーのレベルアップ経験値の量</param>
	    /// <param name="level">ユーザーのレベル</param>
	    /// <returns>キャラクターのレベルアップ経験値の量</returns>
	    private int CalculateEnemyExp(int exp, int level)
	    {
		    // From level 130 up, the divisor stays at 40 + 5 * 130 = 690. Example: LevelupExp 1000
		    // at level 200 gives ceil(1000 / 690.0) = 2, while at level 0 the divisor is 40.
		    int cappedLevel = level >= 130 ? 130 : level;

		    // The float cast makes the division fractional so CeilToInt rounds up, e.g. 1000 /
		    // 90.0 = 11.1 becomes 12 rather than the 11 that integer division would give.
		    int result = Mathf.CeilToInt(exp / (float)(40 + 5 * cappedLevel));

		    return result;
	    }

	    /// <summary>
	    /// お掃除を終了して共通のシーンに飛ばす
	    /// </summary>
	    private void SceneEnd()
	    {
			// The two scenes added during setup are unloaded before the base transition to Mypage.
			SceneManager.UnloadScene(SceneType.CleanPlay.ToString());
			SceneManager.UnloadScene(SceneType.CleanUi.ToString());

		    base.OnTransitionSceneStart(SceneType.Mypage, true);
	    }

	    /// <summary>
	    /// お掃除のウェーブが終わった時にAPIを叩きサーバー側にデータを送る
	    /// </summary>
	    /// <param name="currentWave"> 現在のWave数 </param>
	    /// <param name="getAp"> スタミナ取得値（intにキャストするとき切り捨て） </param>
	    /// <param name="getExp"> 経験値取得値（intにキャストするとき切り捨て） </param>
	    /// <param name="getEnemyDown"> 敵討伐数 </param>
	    /// <param name="currentSpecialPoint"> 現在の必殺技ポイント </param>
	    public void OnCleanWaveEnd(int currentWave, int getAp, int getExp, int getEnemyDown, int currentSpecialPoint)
	    {
		    // Once OnCleanEnd has begun, later wave-end reports are dropped, so no wave request
		    // starts after the end request.
		    if (isExecuteCleanEndApi) { return; }

		    // OnCleanEnd waits on this flag; it is cleared only in the success callback below.
		    isExecuteCleanWaveEndApi = true;

		    //スタミナ・経験値・敵撃破数をリセット
		    CleanDataManager cleanDataManager = Aries.Common.AriesSingleton<CleanDataManager>.Instance;
		    // The per-wave gain block is replaced with zeros at once, before the server answers,
		    // so the next wave's gains start from zero. The reported values travel only in the
		    // request.
		    CleanWaveGainDataValue cleanWaveGainDataValue = new CleanWaveGainDataValue();

		    cleanWaveGainDataValue.gainAp = 0;

		    cleanWaveGainDataValue.gainExp = 0;

		    cleanWaveGainDataValue.gainEnemyDown = 0;

		    cleanDataManager.CleanWaveGainData = cleanWaveGainDataValue;

		    // The int cast truncates PlayTimeLimit, e.g. 12.7 becomes 12. On success, the server's
		    // enemy counts and next wave number replace the stored wave data.
		    CleanApi.CleanEndWave((int)uiManager.PlayTimeLimit, currentWave, getAp, getExp, getEnemyDown, currentSpecialPoint, res =>
			{

				CleanWaveDataValue cleanWaveDataValue = new CleanWaveDataValue();

			    cleanWaveDataValue.normalEnemyCount = res.cleaningWaveData.normalEnemyCount;

			    cleanWaveDataValue.rareEnemyCount = res.cleaningWaveData.rareEnemyCount;

			    cleanWaveDataValue.waveNum = res.cleaningWaveData.nextWave;

				cleanDataManager.CleanWaveData = cleanWaveDataValue;

			    isExecuteCleanWaveEndApi = false;
			    return;
			}, OnShowErrorPopup);

		    
	    }

	    /// <summary>
	    /// プレイヤーのAPが０になったときに処理
	    /// </summary>
	    /// <param name="currentWave">現在のウェーブ数</param>
	    /// <param name="getAp">獲得したAP</param>
	    /// <param name="getExp">獲得したEXP</param>
	    /// <param name="getEnemyDown">総討伐数</param>
	    public IEnumerator OnCleanEnd(int currentWave, int getAp, int getExp, int getEnemyDown)
	    {
		    // Raising this first makes OnCleanWaveEnd ignore later reports. The wait then lets any
		    // wave-end request already in flight finish before the end request is sent.
		    isExecuteCleanEndApi = true;

		    yield return new WaitUntil(() => !isExecuteCleanWaveEndApi);

		    bool isCleanEnd = false;
		    // The first argument is always 0 here. The reply supplies cleaningResultData, which
		    // OnClickCleanEnd reads later.
		    CleanApi.CleanEnd(0, currentWave, getAp, getExp, getEnemyDown, res =>
			{
				cleaningResultData = res.cleaningResultData;
				isCleanEnd = true;
			}, OnShowErrorPopup);

		    yield return new WaitUntil(() => isCleanEnd);

		    //リザルト演出パートでも整合を取るためにここで一度更新をかけておく
		    UserApi.GetUserData(res =>
			{
				// The result screen starts from the user data reply and combines the setup-time
				// userModelSave with the server's result.
				StartCoroutine(uiManager.GameEndResult(1.0f, userModelSave, cleaningResultData));

			    //AP回復完了のローカルプッシュ通知
			    SingletonMonoBehaviour<LocalPushManager>.Instance.RemoveLocalNotification(LocalPushManager.LocalNotificationId.ApFullRecoverNotificationId);

				// The full-AP notification is always removed and is added again only while stamina
				// is below its max. For example, 40 of 50 re-adds it and 50 of 50 leaves none.
				if (res.userData.stamina < res.userData.staminaMax)
				{
					SingletonMonoBehaviour<LocalPushManager>.Instance.AddLocalNotification(LocalPushManager.LocalNotificationId.ApFullRecoverNotificationId);
				}
			}, OnShowErrorPopup);

		    // Clearing this lets OnCleanWaveEnd accept reports again. It runs once the end reply
		    // has arrived, without waiting for the user data reply.
		    isExecuteCleanEndApi = false;
	    }

	    /// <summary>
	    /// 時間計測のリザルトが押されたときにキャラクターがレベルアップしているか否かでUIの処理を変える
	    /// </summary>
	    public void OnClickCleanEnd()
	    {
		    // cleaningResultData is filled by OnCleanEnd. Example: Level 10 with afterLevel 11
		    // shows the rank-up result first, and OnClickCleanRankupEnd then ends the scene.
		    // afterLevel 10 ends the scene at once.
		    if (cleaningResultData.afterLevel > userModelSave.Level)
		    {
			    StartCoroutine(uiManager.GameEndRankupResult(0.0f, userModelSave, cleaningResultData));
		    }
		    else
		    {
			    SceneEnd();
		    }
	    }

	    /// <summary>
	    /// キャラクターがレベルアップをした時にUIManagerから呼ばれてあがったレベルを送る
	    /// </summary>
	    public void OnClickCleanRankupEnd()
	    {
		    SceneEnd();
	    }

	    /// <summary>
	    /// ポーズでメインシーンに切り替わったときにUIManagerからインスタンスを受け取る
	    /// </summary>
	    /// <param name="uiManager">クラスuiManager</param>
	    public void OnSendInstance(CleanUiManager uiManager)
	    {
		    // Setup uses uiManager as soon as its first wait ends, so this overload must have run
		    // by then. The CleanPlayManager overload below does the same for playManager.
		    this.uiManager = uiManager;
	    }

	    /// <summary>
	    /// お掃除中のポーズのボタンが押された時の処理
	    /// </summary>
	    /// <param name="isPaused">ポーズの設定状態</param>
	    public void OnPauseSetting(bool isPaused)
	    {
		    // Forwards the pause state to the UI scene's manager; this and the other one-line UI
		    // handlers need uiManager to be set.
		    uiManager.PauseSetting(isPaused);
	    }

	    /// <summary>
	    /// UI処理を呼んで更新する処理
	    /// </summary>
	    /// <param name="gainAp">ゲインになった際の値</param>
	    /// <param name="gainExp">ゲインになった際の値</param>
	    /// <param name="targetPos">中央ポジション</param>
	    /// <param name="typeSize">タイプ倍率</param>
	    public void OnUiUpdate(int gainAp, int gainExp, Vector3 targetPos, float typeSize)
	    {
		    uiManager.UiUpdate(gainAp, gainExp, targetPos, typeSize);
	    }

	    /// <summary>
	    /// ランクアップした時に敵の経験値を再計算して演出を行う
	    /// </summary>
	    /// <param name="exp">ユーザーのレベルアップ経験値の量</param>
	    /// <param name="level">ユーザーレベル</param>
	    public void OnRankUp(int exp, int level)
	    {
		    // The normal value is recomputed first because the rare value is ten times it. For
		    // example, exp 1500 at level 11 gives ceil(1500 / 95.0) = 16, and 160 for rare
		    // enemies.
		    CleanGeneralValue cleanGeneralValue = Aries.Common.AriesSingleton<CleanDataManager>.Instance.CleanGeneral;
			// まずNormal経験値を求める
			cleanGeneralValue.normalEnemyExpValue = CalculateEnemyExp(exp, level);

		    //Normal経験値を使いレア敵の経験値を求める
			cleanGeneralValue.rareEnemyExpValue = cleanGeneralValue.normalEnemyExpValue * 10;

		    uiManager.RankUpEffect();
	    }

	    /// <summary>
	    /// チュートリアルの再生
	    /// </summary>
	    public void OnTutorialPlay(int tutorialNum, List<Vector2> targetPos)
	    {
		    uiManager.TutorialPlay(tutorialNum, targetPos);
	    }

	    /// <summary>
	    /// チュートリアルの最初の準備
	    /// </summary>
	    public void OnTutorial01Prepare(List<Vector2> targetPos)
	    {
		    uiManager.Tutorial01Prepare(targetPos);
	    }

	    /// <summary>
	    /// チュートリアルの終了
	    /// </summary>
	    public void OnTutorial03End()
	    {
		    uiManager.Tutorial03End();
	    }

	    /// <summary>
	    /// 開始時の処理を行う
	    /// </summary>
	    /// <param name="ownModel">ユーザーのモデル</param>
	    /// <param name="limitTime">制限時間</param>
	    /// <param name="elapsedTime">経過時間</param>
	    /// <param name="startdelay">回復の時間</param>
	    public void OnStartInit(UserModel ownModel, float limitTime, float elapsedTime, float startdelay)
	    {
		    uiManager.StartInit(ownModel, limitTime, elapsedTime, startdelay);
	    }

	    /// <summary>
	    /// 初期化の際にPlaySideから呼ばれる
	    /// </summary>
	    public void OnCharacterCommentInit(CleaningStoryType type)
	    {
		    uiManager.CharacterCommentInit(type);
	    }

	    /// <summary>
	    /// エネミーがコメントをしていないかを呼ぶ
	    /// </summary>
	    /// <param name="isComment">コメントフラグ</param>
	    public void OnGetIsComment(ref bool isComment)
	    {
		    // The caller's variable receives uiManager.IsComment through the ref parameter.
		    isComment = uiManager.IsComment;
	    }

	    /// <summary>
	    /// playManagerクラスのインスタンスを取得
	    /// </summary>
	    /// <param name="playManager">Playのクラス</param>
	    public void OnSendInstance(CleanPlayManager playManager)
	    {
		    this.playManager = playManager;
	    }

	    /// <summary>
	    /// 変身可能か否かを設定する
	    /// </summary>
	    /// <param name="enable">再生か敵いかのフラグ</param>
	    public void OnBattlePlayable(bool enable)
	    {
			// The play-side handlers here forward to playManager, which the CleanPlayManager
			// overload of OnSendInstance sets.
			playManager.BattlePlayable(enable);
	    }

	    /// <summary>
	    /// 最初の敵を生成する
	    /// </summary>
	    /// <param name="waitTime"> 初回のウェイト入れ </param>
	    public void OnCreateFirstEnemy(float waitTime)
	    {
		    playManager.CreateFirstEnemy(waitTime);
	    }

	    /// <summary>
	    /// お掃除を終了する
	    /// </summary>
	    public void OnCleanEnd()
	    {
		    // This parameterless overload only tells playManager to end play; the coroutine
		    // overload that takes wave results is the one that sends the end request to the
		    // server.
		    playManager.CleanEnd();
	    }

	    /// <summary>
	    /// 敵の出現エフェクトを表示
	    /// </summary>
	    /// <param name="createPos">生成地点</param>
	    public void OnEnemyAppearEffect(Vector3 createPos)
	    {
		    playManager.EnemyAppearEffect(createPos);
		}

	    /// <summary>
	    /// 変身時のカメラ演出
	    /// </summary>
	    /// <param name="term">演出時間</param>
	    public void OnScreenCameraShakeWithTime(float term)
	    {
		    playManager.ScreenCameraShakeWithTime(term);
	    }

		/// <summary>
		/// キャラクターのダメージ量を取得する
		/// </summary>
		/// <param name="target">生成したダメージ数を表示するキャラクターの親</param>
		/// <param name="damage">ダメージ量</param>
		/// <param name="actionflag">複数回攻撃か否か</param>
		/// <param name="property">キャラクターの属性</param>
		public void OnViewCharacterActionValue(GameObject target, int damage, int actionflag, int property, float typeSize)
		{
		}
	}
}
