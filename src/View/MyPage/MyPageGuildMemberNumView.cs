/*
 * Shows a guild member count against a fixed maximum of 20; on Start it displays "5/20" through
 * Initialize. A negative count logs an error and leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.MyPage
{
    /// <summary>
    /// マイページ ギルドメンバー数表示クラス.
    /// </summary>
    public class MyPageGuildMemberNumView : MonoBehaviour
    {
        [SerializeField]
        private Text guildMemberValueText;
        
        private const int guildMemberMaxNum = 20;

        private void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            SetGuildMemberListView(5);
        }

        public void SetGuildMemberListView(int guildMemberNum)
        {
            if (guildMemberNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            // Counts above 20 are shown as they are, e.g. "25/20".
            guildMemberValueText.text = guildMemberNum.ToString() + "/" + guildMemberMaxNum;
        }
    }
}
