/*
 * Displays a title icon as a button and reports clicks and presses with the title's master ID.
 * InitializeObjectView stores the master model. The sprite load starts from OnEnable at most once
 * per instance, or directly whenever SetUserTitleImage is called. The loader's callback writes the
 * sprite and activates the image. Click and press each forward UserTitleMstId to their own
 * handler.
 */
using Alice.AssetBundle.UserTitle;
using Alice.EventHandler.Profile;
using Alice.Model.User;
using Alice.View.Common;
using Aries.Coroutines;
using UnityEngine;

namespace Alice.View.Profile {
  #region Type Define

  /// <summary>
  /// 二つ名アイコン画像用のコンポーネント
  /// </summary>
  public class UserTitleView : BaseButton<IUserTitlePartsClickEventHandler, IUserTitlePartsPressEventHandler>, IObjectCommonView {
    #region Public Function

    public Sprite GetImageSprite() {
      return userTitleImage.sprite;
    }

    /// <summary>
    /// 二つ名アイコン画像を設定する
    /// </summary>
    /// <param name="userTitleMstModel">ユーザー二つ名マスターモデル</param>
    public void SetUserTitleImage(UserTitleMstModel userTitleMstModel) {
      // The callback returns early when userTitleImage compares equal to null, which for a Unity
      // object also covers a destroyed one, so a result arriving after teardown is dropped.
      AriesCoroutine.Process(UserTitleAssetLoader.Instance.LoadUserTitleSprite(userTitleMstModel, res => {
          if (userTitleImage == null) {
            return;
          }

          userTitleImage.gameObject.SetActive(true);
          userTitleImage.sprite = res;
      }), null);
    }

    /// <summary>
    /// Viewの初期化
    /// </summary>
    public void InitializeObjectView<T>(T userTitleModel) {
      // Any other type stores null. OnEnable then starts no load, and ExecuteClick and
      // ExecutePress throw on the null model.
      this.userTitleModel = (object)userTitleModel as UserTitleMstModel;
    }

    #endregion

    #region Private Function

    /// <summary>
    /// 有効化時に呼ばれます
    /// </summary>
    private void OnEnable() {
      // Loads only when a model is set and no load has started yet. If InitializeObjectView runs
      // after the object is already enabled, the load waits until the next OnEnable.
      if (!hasStartedCoroutine && userTitleModel != null) {
        // The flag is set before the call so that re-enabling never starts a second load; direct
        // calls to SetUserTitleImage do not check or set it.
        hasStartedCoroutine = true;
        SetUserTitleImage(userTitleModel);
      }
    }

    public override void ExecuteClick(IUserTitlePartsClickEventHandler controller) {
      controller.OnClickUserTitle(userTitleModel.UserTitleMstId);
    }

    public override void ExecutePress(IUserTitlePartsPressEventHandler controller) {
      controller.OnPressUserTitle(userTitleModel.UserTitleMstId);
    }

    #endregion

    #region Member

    /// <summary>
    /// 二つ名マスターモデル
    /// </summary>
    UserTitleMstModel userTitleModel;

    /// <summary>
    /// 一度でもコルーチンを発行したか
    /// 二つ名アイコン画像用コルーチン
    /// </summary>
    bool hasStartedCoroutine;

    /// <summary>
    /// 二つ名アイコン画像
    /// </summary>
    [SerializeField]
    private UnityEngine.UI.Image userTitleImage;

    #endregion
  }

  #endregion
}
