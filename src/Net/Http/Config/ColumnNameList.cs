/*
 * Plain set of push notification flags that UpdatePushNotificationConfigReq fills and sends in its
 * columnNameList field.
 */
namespace Alice.Net.Http.Config
{
	public class ColumnNameList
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
