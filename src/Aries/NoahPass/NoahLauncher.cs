/*
 * Drives the Noah SDK: it connects, reports an action as done, sends the user's GUID and shows a
 * banner once. onLoggedIn sets debug mode from the config and calls Connect. On success,
 * ConnectCallBack calls Commit, sends TelvonexUserInfo.UUID when it is not empty, and calls
 * BannerView only the first time. OnApplicationPause closes the banner and suspends when the app
 * pauses, then resumes and connects again on return, which runs ConnectCallBack once more. The
 * other callbacks only log the result code, and the new-declared handlers forward straight to
 * NoahHandler.
 */
using System.Collections;
using Aries.Http;
using UnityEngine;
using NoahUnity;
namespace Aries.NoahPass
{
    public class NoahLauncher : NoahHandler
    {
        /// <summary>
        /// Dereferenced by setNoahConfig, onLoggedIn, OnApplicationPause, ConnectCallBack and
        /// BannerView, so it must be set before any of them runs.
        /// </summary>
        private INoahConfig noahConfig;
        /// <summary>
        /// Set once BannerView has been called, so any later successful connect skips the banner.
        /// </summary>
        private bool isShowedBanner;

        private void setNoahConfig()
        {
            // Copies the config values into the fields inherited from NoahHandler.
            app_name = noahConfig.appName;
            consumer_key = noahConfig.consumerKey;
            secret_key = noahConfig.secretKey;
            action_id = noahConfig.actionId;
            NoahDebug = noahConfig.isDebugMode;
        }

        private void onLoggedIn()
        {
            Debug.Log("onLoggedIn Start Noah");
            Noah.Instance.SetDebugMode(noahConfig.isDebugMode);
            // Passes the action id and a null final argument; the resume path below uses the
            // shorter overload without them.
            Noah.Instance.Connect(noahConfig.consumerKey, noahConfig.secretKey, noahConfig.actionId, ConnectCallBack, null);
        }

        public void OnApplicationPause(bool paused)
        {
            if (paused)
            {
                // The banner is closed before suspending, and nothing reopens it on resume,
                // because ConnectCallBack skips BannerView once isShowedBanner is true.
                Noah.Instance.CloseBanner();
                Noah.Instance.Suspend();
            }
            else
            {
                // 再度アプリ起動したときにGUIDの送信を行う
                Noah.Instance.Resume();
                Noah.Instance.Connect(noahConfig.consumerKey, noahConfig.secretKey, ConnectCallBack);
            }
        }

        // Connect呼び出し時のコールバック
        private void ConnectCallBack(Hashtable hashTable)
        {
            if (hashTable == null)
            {
                return;
            }

            // A missing "result" key makes the indexer return null and ToString throw, and a
            // non-numeric value makes int.Parse throw; only a null table is screened out above.
            // Every callback below parses the result the same way.
            string result = hashTable["result"].ToString();
            Debug.Log("NoahPass ConnectCallBack result: " + result);

            // Unconnected and Failure do nothing, so only Success leads to the Commit, GUID and
            // banner calls.
            switch (Noah.ConvertResultState(int.Parse(result)))
            {
                case Noah.ResultState.Unconnected: // Wi-Fi未接続
                    break;
                case Noah.ResultState.Failure: // 接続でエラー
                    break;
                case Noah.ResultState.Success: // 接続成功
                    // 広告達成検知を送信
                    Noah.Instance.Commit(noahConfig.actionId, CommitCallBack);

                    // GUIDをノアに送信する
                    if (!string.IsNullOrEmpty(TelvonexUserInfo.UUID))
                    {
                        Noah.Instance.SetGUID(TelvonexUserInfo.UUID, GUIDCallBack);
                    }

                    // バナーを表示する
                    if (!isShowedBanner)
                    {
                        BannerView();
                        isShowedBanner = true;
                    }
                    break;
            }
        }

        // Commit呼び出し時のコールバック
        private void CommitCallBack(Hashtable hashTable)
        {
            if (hashTable == null)
            {
                return;
            }

            string result = hashTable["result"].ToString();
            Debug.Log("NoahPass CommitCallBack result: " + result);

            switch (Noah.ConvertResultState(int.Parse(result)))
            {
                case Noah.ResultState.Unconnected: // Wi-Fi未接続
                    break;
                case Noah.ResultState.Failure: // 広告未達成フラグ送信失敗
                    break;
                case Noah.ResultState.Success: // 広告未達成フラグ送信成功
                    break;
                case Noah.ResultState.CommitOver: // すでに広告達成フラグ送信済
                    break;
            }
        }

        // SendGUIDメソッド呼び出し時のコールバック
        private void GUIDCallBack(Hashtable hashTable)
        {
            if (hashTable == null)
            {
                return;
            }

            string result = hashTable["result"].ToString();
            // The UUID is read again at callback time and logged next to the result code.
            Debug.LogFormat("NoahPass SendGUID result[{0}]: {1}", TelvonexUserInfo.UUID, result);

            switch (Noah.ConvertResultState(int.Parse(result)))
            {
                case Noah.ResultState.Unconnected: // Wi-Fi未接続
                    break;
                case Noah.ResultState.Failure: // GUID送信失敗
                    break;

            case Noah.ResultState.Success: // GUID送信成功
                break;
            }
        }

        // ShowBannerView呼び出し時のコールバック
        private void ShowBannerViewCallBack(Hashtable hashTable)
        {
            // Logged before the null check, so this line appears even when the table is null.
            Debug.Log("noah ShowBannerViewCallBack start");

            if (hashTable == null)
            {
                return;
            }

            string result = hashTable["result"].ToString();
            Debug.Log("noah ShowBannerViewCallBack : " + result);

            switch (Noah.ConvertResultState(int.Parse(result)))
            {
                case Noah.ResultState.Unconnected: // Wi-Fi未接続
                    break;
                case Noah.ResultState.Failure: // バナー、ウォール不可
                    break;
                case Noah.ResultState.Success: // バナー、ウォール可能
                    break;
                case Noah.ResultState.Ok:
                    // バナーが表示完了するとResult.Okが返答される
                    break;
                case Noah.ResultState.Close:
                    // バナーウォール、ステップトライアル画面を閉じるとResult.Closeが返答される
                    break;
                case Noah.ResultState.Change:
                    // バナーウォールで広告が切り替わった時にResult.Changeが返答される
                    break;
            }
        }

        new public void OnDestroy()
        {
            // Each new-declared method hides the NoahHandler member of the same name and only
            // calls it, so the behavior stays that of the base.
            base.OnDestroy();
        }

        new public void On15minutes()
        {
            base.On15minutes();
        }

        new public void OnCommit(string arg)
        {
            base.OnCommit(arg);
        }

        new public void OnConnect(string arg)
        {
            base.OnConnect(arg);
        }

        new public void OnDelete(string arg)
        {
            base.OnDelete(arg);
        }

        new public void OnGetPoint(string arg)
        {
            base.OnGetPoint(arg);
        }

        new public void OnGUID(string arg)
        {
            base.OnGUID(arg);
        }

        new public void OnPurchased(string arg)
        {
            base.OnPurchased(arg);
        }

        new public void OnUsedPoint(string arg)
        {
            base.OnUsedPoint(arg);
        }

        new public void OnBannerView(string arg)
        {
            base.OnBannerView(arg);
        }

        new public void OnReview(string arg)
        {
            base.OnReview(arg);
        }

        new public void OnRewardView(string arg)
        {
            base.OnRewardView(arg);
        }

        new public void OnOffer(string arg)
        {
            base.OnOffer(arg);
        }

        new public void OnShop(string arg)
        {
            base.OnShop(arg);
        }

        // ------------------NoahInput用カラ関数----------------------------------
        new public void NoahBannerWallViewControllerDidFnish(string arg)
        {
            base.NoahBannerWallViewControllerDidFnish(arg);
        }

        new public void NoahOfferViewControllerDidDisappear(string arg)
        {
            base.NoahOfferViewControllerDidDisappear(arg);
        }

        public void BannerView()
        {
            Debug.Log("BannerView");

            // バナー表示の向き
            Noah.Instance.SetOfferWebViewOrientation(noahConfig.bannerOrientation);
            // バナーサイズ
            Noah.Instance.ShowBannerView(noahConfig.bannerSize, 0f, 0f, ShowBannerViewCallBack);
            // バナー表示の種類
            Noah.Instance.SetBannerEffect(noahConfig.bannerEffect);
        }
    }
}
