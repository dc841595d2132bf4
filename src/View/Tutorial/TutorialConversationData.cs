/*
 * Read-only record of one tutorial conversation line: character type, text, event type and stop
 * value, all fixed by the constructor and exposed through getters. MiniTutorialPopupParts builds
 * these from story master data with no event and passes them to TutorialConversationLogic.
 */
namespace Alice.View.Tutorial
{
    /// <summary>
    /// チュートリアル用会話のデータ型
    /// </summary>
    public class TutorialConversationData
    {
        private int characterType;

        private string storyText;

        private TutorialConversationEventType eventType;

        /// <summary>
        /// Kept as an int, not a bool; the constructor default is 0.
        /// </summary>
        private int isStop;

        /// <summary>
        /// コンストラクト
        /// </summary>
        /// <param name="characterType"></param>
        /// <param name="storyText"></param>
        /// <param name="eventType"></param>
        /// <param name="isStop"></param>
        public TutorialConversationData(int characterType, string storyText, TutorialConversationEventType eventType = TutorialConversationEventType.none, int isStop = 0)
        {
            // eventType defaults to none and isStop to 0, so callers may pass only the character
            // type and text.
            this.characterType = characterType;
            this.storyText = storyText;
            this.eventType = eventType;
            this.isStop = isStop;
        }

        /// <summary>
        /// キャラクター種別
        /// </summary>
        public int CharacterType
        {
            get
            {
                return characterType;
            }
        }

        /// <summary>
        /// ストーリーテキスト
        /// </summary>
        public string StoryText
        {
            get
            {
                return storyText;
            }
        }

        /// <summary>
        /// イベント種類
        /// </summary>
        public TutorialConversationEventType EventType
        {
            get
            {
                return eventType;
            }
        }

        /// <summary>
        /// 停止するかどうか
        /// </summary>
        public int IsStop
        {
            get
            {
                return isStop;
            }
        }
    }
}
