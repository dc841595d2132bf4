/*
 * Holds one step of a navigator talk, ordered by talkNo within its navigatorTalkMstId. The step
 * carries navigator text and a motion, two question texts, and audio cues.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
    [Serializable]
    public class NavigatorTalkStoryMstRecord : CachedRecordBase
    {
        public int navigatorTalkStoryMstId { get; set; }

        public int navigatorTalkMstId { get; set; }

        public int talkNo { get; set; }

        public int talkType { get; set; }

        public int navigatorType { get; set; }

        public string navigatorText { get; set; }

        public string talkMotion { get; set; }

        public string questionTextA { get; set; }

        public string questionTextB { get; set; }

        /// <summary>
        /// The A and B next-ids pair with questionTextA and questionTextB. Each one holds another
        /// row's navigatorTalkStoryMstId.
        /// </summary>
        public int questionNextNavigatorTalkStoryMstIdA { get; set; }

        public int questionNextNavigatorTalkStoryMstIdB { get; set; }

        /// <summary>
        /// Voice, SE and BGM each come as a queue sheet plus queue name pair.
        /// </summary>
        public string voiceQueueSheet { get; set; }

        public string voiceQueueName { get; set; }

        public string seQueueSheet { get; set; }

        public string seQueueName { get; set; }

        public string bgmQueueSheet { get; set; }

        public string bgmQueueName { get; set; }

        public DateTime createdTime { get; set; }
    }
}
