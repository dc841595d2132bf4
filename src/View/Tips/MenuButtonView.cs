/*
 * Shows the game service sign-in state on the achievement button and handles its tap. Start
 * launches a coroutine that every half second swaps the logged-in and logged-out icons and stores
 * the sign-in state in PlayerPrefs. OnDestroy clears run so the loop ends on its next check. A tap
 * shows achievements when signed in and otherwise starts authentication.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using RenvaNix.Core.Common;


namespace Alice.View.Tips
{
    public class MenuButtonView : MonoBehaviour
    {
        // 実績ボタンオブジェクト
        [SerializeField]
        private GameObject achievementButton;
        // ログイン済 ※ゲームサービスアイコン
        [SerializeField]
        private GameObject gamesControllerIconLoggedIn;
        // 未ログイン ※ゲームサービスアイコン
        [SerializeField]
        private GameObject gamesControllerIconLoggedOut;

        // UpdateSignInStatus処理フラグ
        private bool run;

        /// <summary>ログイン状事</summary>
        public bool IsSignedIn
        {
            get
            {
                // Returns false when there is no local user, so a missing user counts as signed
                // out.
                return Social.localUser != null && Social.localUser.authenticated;
            }
        }
        // Start
        private void Start()
        {
            run = true;
            // サインイン状態検知処理起動
            StartCoroutine(UpdateSignInStatus());

        }
        // 実績ボタン押下
        public void OnClickAchievement()
        {

            if (IsSignedIn)
            {
                // 実績一覧画面表示
                Aries.Social.AriesSocial.ShowAchievements();
            }
            else
            {
                // 初回実行フラグ削除
                PlayerPrefs.DeleteKey("GameServiceFirstRun");
                // 認証開始
                Aries.Social.AriesSocial.Authenticate(delegate (bool succeeded)
                {
                    // Only a success writes the key, and always as 1; a failure leaves the stored
                    // value to the polling loop.
                    if (succeeded == true)
                    {
                        // 自動ログイン
                        PlayerPrefs.SetInt("GPGSAutoLogin", succeeded == true ? 1 : 0);
                    }
                });
            }
        }
        // 実績ボタンオブジェクト切り替え
        private void SetAchievementButton(bool active)
        {
            gamesControllerIconLoggedIn.SetActive(active);
            gamesControllerIconLoggedOut.SetActive(!active);
        }
        // サインイン状態検知処理
        private IEnumerator UpdateSignInStatus()
        {
            while (run)
            {
                // サインイン状態に合わせて実績ボタンの表示を切り替える
                SetAchievementButton(IsSignedIn);
                // サインイン状態を自動ログインキーに格納
                PlayerPrefs.SetInt("GPGSAutoLogin", IsSignedIn == true ? 1 : 0);
                // The half-second wait keeps the loop from running every frame, and run is checked
                // once per pass.
                yield return new WaitForSeconds(0.5f);
            }
        }
        // 画面破棄時処理
        public void OnDestroy()
        {
            // サインイン状態検知処理停止
            run = false;
        }
    }
}
