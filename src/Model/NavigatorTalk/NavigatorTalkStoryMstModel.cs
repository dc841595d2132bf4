/*
 * Read-only wrapper over one navigator talk story record. The story repository groups these by
 * NavigatorTalkMstId and orders them by TalkNo, and every property reads the record field when
 * accessed.
 */
using System;
using Alice.Data.Mst;

namespace Alice.Model.NavigatorTalk
{
	public class NavigatorTalkStoryMstModel
	{
		private NavigatorTalkStoryMstRecord navigatorTalkStoryMstRecord;

		public NavigatorTalkStoryMstModel (NavigatorTalkStoryMstRecord navigatorTalkStoryMstRecord)
		{
			this.navigatorTalkStoryMstRecord = navigatorTalkStoryMstRecord;
		}

		public int NavigatorTalkStoryMstId {
			get { return navigatorTalkStoryMstRecord.navigatorTalkStoryMstId; }
		}

		public int NavigatorTalkMstId {
			// The story repository filters on this key to collect every row of one talk.
			get { return navigatorTalkStoryMstRecord.navigatorTalkMstId; }
		}

		public int TalkNo {
			// The story repository sorts rows by this key in ascending order before building
			// models.
			get { return navigatorTalkStoryMstRecord.talkNo; }
		}

		public int TalkType {
			get{ return navigatorTalkStoryMstRecord.talkType; }
		}

		public int NavigatorType {
			get { return navigatorTalkStoryMstRecord.navigatorType; }
		}

		public string NavigatorText {
			get { return navigatorTalkStoryMstRecord.navigatorText; }
		}

		public string TalkMotion {
			get { return navigatorTalkStoryMstRecord.talkMotion; }
		}

		/// <summary>
		/// The question texts and next-story ids come in A and B pairs, and each is returned
		/// exactly as stored with no validation.
		/// </summary>
		public string QuestionTextA {
			get { return navigatorTalkStoryMstRecord.questionTextA; }
		}

		public string QuestionTextB {
			get { return navigatorTalkStoryMstRecord.questionTextB; }
		}

		public int QuestionNextNavigatorTalkStoryMstIdA {
			// This is a plain int of the same type as NavigatorTalkStoryMstId.
			get { return navigatorTalkStoryMstRecord.questionNextNavigatorTalkStoryMstIdA; }
		}

		public int QuestionNextNavigatorTalkStoryMstIdB {
			get { return navigatorTalkStoryMstRecord.questionNextNavigatorTalkStoryMstIdB; }
		}

		/// <summary>
		/// The voice, SE and BGM cues are each split into a sheet string and a name string, and all
		/// are returned as stored.
		/// </summary>
		public string VoiceQueueSheet {
			get { return navigatorTalkStoryMstRecord.voiceQueueSheet; }
		}

		public string VoiceQueueName {
			get { return navigatorTalkStoryMstRecord.voiceQueueName; }
		}

		public string SeQueueSheet {
			get { return navigatorTalkStoryMstRecord.seQueueSheet; }
		}

		public string SeQueueName {
			get { return navigatorTalkStoryMstRecord.seQueueName; }
		}

		public string BgmQueueSheet {
			get { return navigatorTalkStoryMstRecord.bgmQueueSheet; }
		}

		public string BgmQueueName {
			get { return navigatorTalkStoryMstRecord.bgmQueueName; }
		}

		public DateTime CreatedTime {
			get { return navigatorTalkStoryMstRecord.createdTime; }
		}
	}
}
