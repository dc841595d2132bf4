/*
 * MessagePack request that sends push notification settings, built by copying flags from a
 * GetPushNotificationConfigRes into a nested ColumnNameList.
 */
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Config
{
	[MsgpackTypemap]
	public class UpdatePushNotificationConfigReq : AppReqBase
	{
		public ColumnNameList columnNameList;

		/// <summary>
		/// The argument must not be null, because its fields are read directly. Flags are copied
		/// one line at a time, so a flag added to both classes needs a matching line here.
		/// </summary>
		public UpdatePushNotificationConfigReq(GetPushNotificationConfigRes getPushNotificationConfigRes)
		{
			columnNameList = new ColumnNameList();
			columnNameList.isNotification = getPushNotificationConfigRes.isNotification;
			columnNameList.isGvgNotification = getPushNotificationConfigRes.isGvgNotification;
			columnNameList.isEventNotification = getPushNotificationConfigRes.isEventNotification;
			columnNameList.isGuerrillaNotification = getPushNotificationConfigRes.isGuerrillaNotification;
			columnNameList.isCleaningNotification = getPushNotificationConfigRes.isCleaningNotification;
			columnNameList.isStaminaNotification = getPushNotificationConfigRes.isStaminaNotification;
			columnNameList.isDirectChatNotification = getPushNotificationConfigRes.isDirectChatNotification;
			columnNameList.isGroupChatNotification = getPushNotificationConfigRes.isGroupChatNotification;
			columnNameList.isGuildChatNotification = getPushNotificationConfigRes.isGuildChatNotification;
		}
	}
}
