/*
 * Schedules and cancels device local notifications for four kinds of reminder: full action points,
 * cleaning ready, and two battle start times. Each kind is registered once, lazily, as an element
 * that pairs fixed notification fields with a function computing its launch time.
 * AddLocalNotification cancels any pending notification of that kind, then fills in the launch
 * time and a randomly chosen body text. It round-trips the data through a MessagePack ObjectPacker
 * and passes the result to the LocalNotificationManager singleton. CheckNotificationSettings only
 * cancels, following the user's push settings held by NotificationHelper.
 */
using Alice.Config;
using Alice.Data.OptionSetting;
using Alice.Util;
using Aries.Common;
using Aries.LocalNotification;
using MsgPack;
using System;
using System.Collections.Generic;
using UnityEngine;
using RenvaNix.Core.Common;
using RenvaNix.Util;

namespace Alice.Manager.LocalPush
{
	public class LocalPushManager : RenvaNix.Core.Common.SingletonMonoBehaviour<LocalPushManager>
	{
		/// <summary>
		/// Each member's ToString is used as the notification id both when scheduling and when
		/// cancelling, so renaming a member changes the id seen by the notification manager.
		/// </summary>
		public enum LocalNotificationId
		{
			ApFullRecoverNotificationId,
			CleanReadyNotificationId,
			GvgFirstBattleSoonNotificationId,
			GvgSecondBattleSoonNotificationId
		}

		protected internal static class LocalNotificationFactory
		{
			public class LocalNotificationElement
			{
				public LocalNotificationInfo Info;

				/// <summary>
				/// Returns DateTime.MinValue when there is no upcoming time, and the kind is then
				/// not scheduled.
				/// </summary>
				public Func<DateTime> ComputeLaunchTime;
			}

			/// <summary>
			/// The four Create methods differ only in the id and the launch-time helper. The body
			/// is left empty here and is filled in on each scheduling call.
			/// </summary>
			public static LocalNotificationElement CreateAPFullRecoverNotification()
			{
				LocalNotificationElement localNotificationElement = new LocalNotificationElement();
				var apReomveNotificationInfo = new LocalNotificationInfo();
				apReomveNotificationInfo.id = LocalNotificationId.ApFullRecoverNotificationId.ToString();
				apReomveNotificationInfo.title = "SINoALICE";
				apReomveNotificationInfo.body = string.Empty;
				apReomveNotificationInfo.sound = "default";
				apReomveNotificationInfo.action = "SINoALICE通知";
				localNotificationElement.Info = apReomveNotificationInfo;
				localNotificationElement.ComputeLaunchTime = (() => NotificationHelper.GetStaminaFullRecoverTime());
				return localNotificationElement;
			}

			public static LocalNotificationElement CreateCleanReadyNotification()
			{
				LocalNotificationElement localNotificationElement = new LocalNotificationElement();
				var cleanReadyNotificationInfo = new LocalNotificationInfo();
				cleanReadyNotificationInfo.id = LocalNotificationId.CleanReadyNotificationId.ToString();
				cleanReadyNotificationInfo.title = "SINoALICE";
				cleanReadyNotificationInfo.body = string.Empty;
				cleanReadyNotificationInfo.sound = "default";
				cleanReadyNotificationInfo.action = "SINoALICE通知";
				localNotificationElement.Info = cleanReadyNotificationInfo;
				localNotificationElement.ComputeLaunchTime = (() => NotificationHelper.GetCleanFullRecoverTime());
				return localNotificationElement;
			}

			private static string GetGvgBattleNotificationTime(DateTime launch)
			{
				return (launch.Minute != 30) ? launch.ToString("HH點mm分") : launch.ToString("HH點半");
			}

			public static LocalNotificationElement CreateGvgFirstBattleNotification()
			{
				LocalNotificationElement localNotificationElement = new LocalNotificationElement();
				var gvgFirstBattleNotificationInfo = new LocalNotificationInfo();
				gvgFirstBattleNotificationInfo.id = LocalNotificationId.GvgFirstBattleSoonNotificationId.ToString();
				gvgFirstBattleNotificationInfo.title = "SINoALICE";
				gvgFirstBattleNotificationInfo.body = string.Empty;
				gvgFirstBattleNotificationInfo.sound = "default";
				gvgFirstBattleNotificationInfo.action = "SINoALICE通知";
				localNotificationElement.Info = gvgFirstBattleNotificationInfo;
				localNotificationElement.ComputeLaunchTime = (() => NotificationHelper.GetGvgFirstBattleStartTime());
				return localNotificationElement;
			}

			public static LocalNotificationElement CreateGvgSecondBattleNotification()
			{
				LocalNotificationElement localNotificationElement = new LocalNotificationElement();
				var gvgSecondBattleNotificationInfo = new LocalNotificationInfo();
				gvgSecondBattleNotificationInfo.id = LocalNotificationId.GvgSecondBattleSoonNotificationId.ToString();
				gvgSecondBattleNotificationInfo.title = "SINoALICE";
				gvgSecondBattleNotificationInfo.body = string.Empty;
				gvgSecondBattleNotificationInfo.sound = "default";
				gvgSecondBattleNotificationInfo.action = "SINoALICE通知";
				localNotificationElement.Info = gvgSecondBattleNotificationInfo;
				localNotificationElement.ComputeLaunchTime = (() => NotificationHelper.GetGvgSecondBattleStartTime());
				return localNotificationElement;
			}
		}

		/// <summary>
		/// Templates with one {0} slot that receives the formatted battle start time; one is picked
		/// at random each time a battle reminder is scheduled.
		/// </summary>
		public static readonly string[] GvgBattleStartNotif = new string[]
		{
			"疑心暗鬼報時：現在時間{0}\n報告：將舉行競技場活動\n語錄1-1：光芒越耀眼，黑暗就越深沉",
			"疑心暗鬼報時：現在時間{0}\n報告：將舉行競技場活動\n語錄1-2：只要殺一個人\n        就會有兩人因此絕望而死",
			"疑心暗鬼報時：現在時間{0}\n報告：將舉行競技場活動\n語錄1-3：殺人的唯一理由就是慾望",
			"疑心暗鬼報時：現在時間{0}\n報告：將舉行競技場活動\n語錄1-4：比起自由地生長在草原上，\n被鎖在籠中反而更加幸福 ",
			"疑心暗鬼報時：現在時間{0}\n報告：將舉行競技場活動\n語錄2-1：世上不存在正確的人\n        唯有正確的人才得以存在",
			"疑心暗鬼報時：現在時間{0}\n報告：將舉行競技場活動\n語錄2-2：要是什麼都不想思考，\n        順從命令就是最佳選擇",
			"疑心暗鬼報時：現在時間{0}\n報告：將舉行競技場活動\n語錄2-3：某一國的英雄，\n        在鄰國則是罪人",
			"疑心暗鬼報時：現在時間{0}\n報告：將舉行競技場活動\n語錄2-4：比起偽善之人，\n        把靈魂賣給惡魔的人更可信",
			"疑心暗鬼報時：現在時間{0}\n報告：將舉行競技場活動\n語錄3-1：沒有比順從慾望活著\n        更加誠實的事了",
			"疑心暗鬼報時：現在時間{0}\n報告：將舉行競技場活動\n語錄3-2：你無法毀壞比自己更強的事物",
			"疑心暗鬼報時：現在時間{0}\n報告：將舉行競技場活動\n語錄3-3：快樂與絕望只在一線之間",
			"疑心暗鬼報時：現在時間{0}\n報告：將舉行競技場活動\n語錄3-4：小孩子做不出玩具，\n        但能毀掉玩具",
			"疑心暗鬼報時：現在時間{0}\n報告：將舉行競技場活動\n語錄4-1：世上沒有只能看見\n        真實的人",
			"疑心暗鬼報時：現在時間{0}\n報告：將舉行競技場活動\n語錄4-2：順從慾望逃跑吧\n        逃吧、逃吧、逃吧",
			"疑心暗鬼報時：現在時間{0}\n報告：將舉行競技場活動\n語錄4-3：生在名為現實的虛偽中，\n        渴求名為夢想的虛妄",
			"疑心暗鬼報時：現在時間{0}\n報告：將舉行競技場活動\n語錄4-4：反面的反面是表面，謊言的謊言是絕望"
		};

		/// <summary>
		/// Body texts for the cleaning reminder; one is picked at random each time it is scheduled.
		/// </summary>
		public static readonly string[] CleanReadyNotif = new string[]
		{
			"暗鬼「差不多該清除了！」\n愛麗絲「將一切，全部消去」",
			"暗鬼「差不多該清除了！」\n仙杜瑞拉「讓你們瞧瞧我的厲害」",
			"暗鬼「差不多該清除了！」\n睡美人「啊，不行，好想睡我要睡了……」",
			"暗鬼「差不多該清除了！」\n小紅帽「很痛嗎？太棒了」",
			"暗鬼「差不多該清除了！」\n白雪「無論何種戰場，都要追求公正」",
			"暗鬼「差不多該清除了！」\n葛麗特「讓他們瞧瞧我們的愛吧」",
			"暗鬼「差不多該清除了！」\n輝夜姬「期待讓人身體發熱呢……」",
			"暗鬼「差不多該清除了！」\n皮諾丘「我可都靠你了喔」",
			"暗鬼「差不多該清除了！」\n人魚公主「搶走王子殿下的女人在哪裡？」",
			"暗鬼「差不多該清除了！」\n桃樂絲「要測出偵測極限值囉──！」"
		};

		/// <summary>
		/// Body texts for the full action-point reminder, chosen at random in the same way.
		/// </summary>
		public static readonly string[] ApFullRecoverNotif = new string[]
		{
			"暗鬼「AP都滿出來了！」\n愛麗絲「我，無法停下」",
			"暗鬼「AP都滿出來了！」\n仙杜瑞拉「真是無法奉陪啊」",
			"暗鬼「AP都滿出來了！」\n睡美人「……不起床不行嗎？」",
			"暗鬼「AP都滿出來了！」\n小紅帽「心癢難止！」",
			"暗鬼「AP都滿出來了！」\n白雪「正義不會屈服」",
			"暗鬼「AP都滿出來了！」\n葛麗特「哥哥……親愛的哥哥……」",
			"暗鬼「AP都滿出來了！」\n輝夜姬「再多欺負我一點嘛」",
			"暗鬼「AP都滿出來了！」\n皮諾丘「杖也真是的，做得太過火囉」",
			"暗鬼「AP都滿出來了！」\n人魚公主「很難受？很傷心？很想哭？」",
			"暗鬼「AP都滿出來了！」\n桃樂絲「好像快接近實驗的極限值了？」"
		};

		/// <summary>
		/// Built on first access through LocalNotificationMap and then kept for the lifetime of
		/// this component. The elements' Info objects are reused on every scheduling call.
		/// </summary>
		private Dictionary<LocalNotificationId, LocalNotificationFactory.LocalNotificationElement> localNotificationMap;

		private LocalNotificationManager localNotificationManager;

		private Dictionary<LocalNotificationId, LocalNotificationFactory.LocalNotificationElement> LocalNotificationMap
		{
			get
			{
				if (object.ReferenceEquals(this.localNotificationMap, null))
				{
					this.localNotificationMap = this.RegisterLocalNotifications();
				}
				return this.localNotificationMap;
			}
		}

		private LocalNotificationManager LocalNotificationManagerInstance
		{
			get
			{
				if (object.ReferenceEquals(this.localNotificationManager, null))
				{
					this.localNotificationManager = this.InitializeLocalNotificationManager();
				}
				return this.localNotificationManager;
			}
		}

		/// <summary>
		/// Binds the default notification config into DefaultContainer before fetching the
		/// singleton. This runs once, on the first access of LocalNotificationManagerInstance.
		/// </summary>
		private LocalNotificationManager InitializeLocalNotificationManager()
		{
			DefaultContainer.Bind<ILocalNotificationConfig>(new LocalNotificationConfigDefault());
			return RenvaNix.Core.Common.SingletonMonoBehaviour<LocalNotificationManager>.Instance;
		}

		/// <summary>
		/// Each id is added exactly once; adding the same id twice would throw from Dictionary.Add.
		/// </summary>
		private Dictionary<LocalNotificationId, LocalNotificationFactory.LocalNotificationElement> RegisterLocalNotifications()
		{
			var result = new Dictionary<LocalNotificationId, LocalNotificationFactory.LocalNotificationElement>();
			result.Add(LocalNotificationId.ApFullRecoverNotificationId, LocalNotificationFactory.CreateAPFullRecoverNotification());
			result.Add(LocalNotificationId.CleanReadyNotificationId, LocalNotificationFactory.CreateCleanReadyNotification());
			result.Add(LocalNotificationId.GvgFirstBattleSoonNotificationId, LocalNotificationFactory.CreateGvgFirstBattleNotification());
			result.Add(LocalNotificationId.GvgSecondBattleSoonNotificationId, LocalNotificationFactory.CreateGvgSecondBattleNotification());
			return result;
		}

		/// <summary>
		/// If one battle time is unavailable, only that reminder is left unscheduled and the other
		/// is still added.
		/// </summary>
		public void AddGvgBattleStartTimeLocalNotifications()
		{
			// Both battle reminders are scheduled here.
			this.AddLocalNotification(LocalNotificationId.GvgFirstBattleSoonNotificationId);
			this.AddLocalNotification(LocalNotificationId.GvgSecondBattleSoonNotificationId);
		}

		/// <summary>
		/// Cancelling first means a kind is never scheduled twice, and a kind whose launch time is
		/// MinValue ends with nothing pending. The packed bytes are unpacked at once into a new
		/// LocalNotificationData, so the manager receives an object rebuilt from the serialized
		/// form.
		/// </summary>
		public void AddLocalNotification(LocalNotificationId idToDescribe)
		{
			this.RemoveLocalNotification(idToDescribe);
			byte[] packedData = this.SubscribeLocalNotification(idToDescribe);
			if (object.ReferenceEquals(null, packedData))
			{
				return;
			}
			ObjectPacker objectPacker = new ObjectPacker();
			LocalNotificationData targetLocalNotificationData = objectPacker.Unpack<LocalNotificationData>(packedData);
			this.LocalNotificationManagerInstance.SetLocalNotification(targetLocalNotificationData);
			Debug.Log("Notification Send ID : " + idToDescribe.ToString());
		}

		/// <summary>
		/// Returns null when the kind is unregistered or has no launch time. Otherwise it wraps the
		/// single info in a LocalNotificationData and returns that object's MessagePack bytes.
		/// </summary>
		public byte[] SubscribeLocalNotification(LocalNotificationId idToDescribe)
		{
			LocalNotificationInfo targetLocalNotificationInfo = this.CreateLocalNotificationInfo(idToDescribe);
			if (object.ReferenceEquals(targetLocalNotificationInfo, null))
			{
				return null;
			}
			targetLocalNotificationInfo.body = this.GetRandomBodyMessage(idToDescribe);
			LocalNotificationData notificationDataToAdd = new LocalNotificationData();
			List<LocalNotificationInfo> localNotifications = new List<LocalNotificationInfo>
			{
				targetLocalNotificationInfo
			};
			notificationDataToAdd.localNotifications = localNotifications;
			ObjectPacker objectPacker = new ObjectPacker();
			return objectPacker.Pack(notificationDataToAdd);
		}

		/// <summary>
		/// The returned info is the same object held in the map, so its time, and the body set
		/// afterwards, are overwritten on every call. time is the launch time converted to Unix
		/// time by DateUtil.
		/// </summary>
		private LocalNotificationInfo CreateLocalNotificationInfo(LocalNotificationId idToDescribe)
		{
			if (CollectionUtil.IsNullOrEmpty(this.LocalNotificationMap) || !this.LocalNotificationMap.ContainsKey(idToDescribe))
			{
				return null;
			}
			LocalNotificationFactory.LocalNotificationElement element = this.LocalNotificationMap[idToDescribe];
			DateTime launchTime = element.ComputeLaunchTime();
			if (launchTime.CompareTo(DateTime.MinValue) == 0)
			{
				return null;
			}
			LocalNotificationInfo localNotificationInfo = element.Info;
			localNotificationInfo.time = DateUtil.DateTimeToUnixTime(launchTime);
			return localNotificationInfo;
		}

		/// <summary>
		/// A null settings response leaves everything as it is. With notifications switched off
		/// globally, all pending local notifications are cancelled through the manager; otherwise
		/// each disabled category is cancelled on its own. Enabled categories are not rescheduled
		/// here.
		/// </summary>
		public void CheckNotificationSettings()
		{
			if (object.ReferenceEquals(NotificationHelper.GetPushNotificationConfigRes, null))
			{
				return;
			}
			if (!NotificationHelper.GetPushNotificationConfigRes.isNotification)
			{
				this.RemoveAllLocalNotifications();
				return;
			}
			if (!NotificationHelper.GetPushNotificationConfigRes.isStaminaNotification)
			{
				this.RemoveLocalNotification(LocalNotificationId.ApFullRecoverNotificationId);
			}
			if (!NotificationHelper.GetPushNotificationConfigRes.isCleaningNotification)
			{
				this.RemoveLocalNotification(LocalNotificationId.CleanReadyNotificationId);
			}
			if (!NotificationHelper.GetPushNotificationConfigRes.isGvgNotification)
			{
				this.RemoveGvgBattleStartTimeLocalNotifications();
			}
		}

		public void RemoveGvgBattleStartTimeLocalNotifications()
		{
			this.RemoveLocalNotification(LocalNotificationId.GvgFirstBattleSoonNotificationId);
			this.RemoveLocalNotification(LocalNotificationId.GvgSecondBattleSoonNotificationId);
		}

		public void RemoveAllLocalNotifications()
		{
			this.LocalNotificationManagerInstance.RemoveAllLocalNotifications();
		}

		/// <summary>
		/// Unregistered ids are ignored. Registered ones are cancelled by their enum name, which
		/// matches the id set when they were scheduled.
		/// </summary>
		public void RemoveLocalNotification(LocalNotificationId idToDescribe)
		{
			if (CollectionUtil.IsNullOrEmpty(this.LocalNotificationMap) || !this.LocalNotificationMap.ContainsKey(idToDescribe))
			{
				return;
			}
			this.LocalNotificationManagerInstance.RemoveLocalNotification(idToDescribe.ToString());
			Debug.Log("Notification Cancel ID : " + idToDescribe.ToString());
		}

		/// <summary>
		/// Random.Range with int bounds excludes the upper bound, so every index stays in range.
		/// Battle texts get the start time from a second call to the same helper used for the
		/// launch time, inserted into the template. Newlines become CRLF before the text is
		/// returned, and an unknown id yields an empty body.
		/// </summary>
		private string GetRandomBodyMessage(LocalNotificationId idToDescribe)
		{
			string message;
			switch (idToDescribe)
			{
			case LocalNotificationId.ApFullRecoverNotificationId:
				message = LocalPushManager.ApFullRecoverNotif[UnityEngine.Random.Range(0, LocalPushManager.ApFullRecoverNotif.Length)];
				break;
			case LocalNotificationId.CleanReadyNotificationId:
				message = LocalPushManager.CleanReadyNotif[UnityEngine.Random.Range(0, LocalPushManager.CleanReadyNotif.Length)];
				break;
			case LocalNotificationId.GvgFirstBattleSoonNotificationId:
				message = string.Format(LocalPushManager.GvgBattleStartNotif[UnityEngine.Random.Range(0, LocalPushManager.GvgBattleStartNotif.Length)], LocalPushManager.GetGvgBattleNotificationTime(NotificationHelper.GetGvgFirstBattleStartTime()));
				break;
			case LocalNotificationId.GvgSecondBattleSoonNotificationId:
				message = string.Format(LocalPushManager.GvgBattleStartNotif[UnityEngine.Random.Range(0, LocalPushManager.GvgBattleStartNotif.Length)], LocalPushManager.GetGvgBattleNotificationTime(NotificationHelper.GetGvgSecondBattleStartTime()));
				break;
			default:
				message = string.Empty;
				break;
			}
			return message.Replace("\n", "\r\n");
		}

		/// <summary>
		/// A start time exactly on the half hour uses the half-hour form, and any other minute
		/// prints hours and minutes. For example, 21:30 gives the half-hour form and 21:05 the full
		/// form.
		/// </summary>
		private static string GetGvgBattleNotificationTime(DateTime launch)
		{
			return (launch.Minute != 30) ? launch.ToString("HH點mm分") : launch.ToString("HH點半");
		}
	}
}
