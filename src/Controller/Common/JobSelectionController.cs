/*
 * Builds the job-selection screen. Start shows a loading mask, sends the character-list and
 * item-list requests and sets up the experience view. WaitModelAsync then checks each frame until
 * both response callbacks have filled their fields. Once both are set, SetMergeData creates one
 * JobParts per character under the list container, and the transition-in starts a frame later.
 * Tapping a character calls OnClickCharacter, which opens the JobMerge scene for that character's
 * CharacterMstId.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Alice.Config;
using Alice.EventHandler.Character;
using Alice.View.Deck;
using Alice.Model.Character;
using Aries.Common;
using Alice.Net.Http.Character;
using Alice.Model.User;
using Alice.Net.Http.Item;
using Alice.Model.Item;
using Alice.View.Job;
using RenvaNix.Core.Common;
using Alice.View.Common;
using Alice.Model.Mst;
using RenvaNix.Core.Extension;
using Aries.Http;

namespace Alice.Controller.Common
{
  /// <summary>
  /// 職業選択画面／ジョブ選択画面
  /// </summary>
  public class JobSelectionController :
    BaseController, // 基底クラス
    ITransitionInitialize, // トランジション開始向けインターフェイス
    ICharacterPartsClickEventHandler // キャラクターパーツクリックイベントハンドラーインターフェイス
  {
    /// <summary>テキスト：タイトルテキスト</summary>
    [SerializeField] private Text titleText;

    /// <summary>矩形：キャラクターパーツリスト</summary>
    [SerializeField] RectTransform characterPartsListRectTrans;

    /// <summary>プレハブ：キャラクターパーツプレハブ</summary>
    [SerializeField] GameObject characterPartsPrefab;

    /// <summary>
    /// View that shows the user's CharacterPoint; Start sets it once from the own user model.
    /// </summary>
    [SerializeField] private JobExpValue jobExpValue = null;

    private UserModel userModel = null;

    /// <summary>キャラクターパーツリスト</summary>
    private List<JobParts> characterPartsList = new List<JobParts>();

    /// <summary>キャラクターモデルリスト</summary>
    IEnumerable<CharacterModel> characterModelItr = null;

    /// <summary>アイテムモデルリスト</summary>
    protected IEnumerable<ItemModel> itemModelLimitBreakItr = null;

    /// <summary>
    /// Reports false, so the transition-in is started from WaitModelAsync once both lists have
    /// loaded.
    /// </summary>
    protected override bool IsAutoTransition
    {
      get { return false; }
    }

    void Start()
    {
      // ロード画面表示
      EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

      /** 自ユーザーモデルを取得する */
      this.userModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();

      // キャラクター一覧を取得するAPI実行
      CharacterApi.GetCharacterDataList((res) =>
      {
        // キャラクターモデルを取得
        this.characterModelItr = AriesSingleton<CharacterModelRepository>.Instance.GetAll();
      }, null);

      /** アイテム一覧を取得するAPI実行 */
      ItemApi.GetItemDataList((res) =>
      {
        // Deferred query over held items that keeps only those with LimitBreakCharacterMstId above
        // 0. Assigning it makes the field non-null, which is the signal WaitModelAsync waits for.
        this.itemModelLimitBreakItr = AriesSingleton<ItemModelRepository>.Instance.GetHoldAll().Where(x => x.LimitBreakCharacterMstId > 0);
      }, OnShowErrorPopup);

      // 獲得職業経験値のViewを初期化
      this.jobExpValue.SetJobExpValueView(this.userModel.CharacterPoint);

      this.StartCoroutine(this.WaitModelAsync());

      // タイトル文字列設定
      this.titleText.text = "選擇職業強化";
    }

    /// <summary>
    /// 各モデルのデータ待ち
    /// </summary>
    /// <returns>IEnumerator</returns>
    private IEnumerator WaitModelAsync()
    {
      // Checked every frame; the wait ends only after both the character and the item callbacks
      // have assigned their fields.
      yield return new WaitUntil(() =>
      {
        return this.characterModelItr != null &&
          this.itemModelLimitBreakItr != null; 
      });
      
      // キャラクター／アイテムデータ合わせ
      this.SetMergeData();

      // Gives the newly created parts one frame to lay out before the transition-in begins.
      yield return new WaitForEndOfFrame();

      // トランジションイン開始
      base.StartTransitionInAnimation();
    }

    /// <summary>
    /// キャラクター／アイテムデータ合わせ
    /// </summary>
    private void SetMergeData()
    {
      // キャラクターモデルリストを回す
      this.characterModelItr.ForEach(x =>
      {
        // キャラクター GridLayout パーツ
        var characterParts = GameObject.Instantiate(this.characterPartsPrefab);
        // Passing false keeps the prefab's local layout values relative to the grid container
        // instead of keeping its world position.
        characterParts.transform.SetParent(this.characterPartsListRectTrans, false);
        this.characterPartsList.Add(characterParts.GetComponent<JobParts>());

        // Last() is the part added on the line above, so each part is set up with its own
        // character model.
        this.characterPartsList.Last().InitializeForGridLayout(x);
      });
    }

    public void OnClickCharacter(CharacterModel characterModel)
    {

      // Only the CharacterMstId is carried to the next scene, inside JobMerge's InitialData.
      var _initialData = new JobMergeController.InitialData { characterMstId = characterModel.CharacterMstId };
      
      OnTransitionSceneStart<JobMergeController>(AppDefine.SceneType.JobMerge.ToString(), _initialData, null, TransitionTime);
    }

  }
}
