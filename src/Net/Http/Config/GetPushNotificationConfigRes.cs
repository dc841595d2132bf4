/*
 * MessagePack reply with the user's push notification switches, one flag per notification kind;
 * UpdatePushNotificationConfigReq copies its flags from it.
 */
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Config
{
	[MsgpackTypemap]
	public class GetPushNotificationConfigRes : AppResBase
	{
		public bool isNotification;

		public bool isGvgNotification;

		public bool isGvcNotification;

		public bool isEventNotification;

		public bool isGuerrillaNotification;

		public bool isCleaningNotification;

		public bool isStaminaNotification;

		public bool isDirectChatNotification;

		public bool isGroupChatNotification;

		public bool isGuildChatNotification;
	}
}
