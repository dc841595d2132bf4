/*
 * Decides whether a mini tutorial popup should open for a MiniTutorialType and builds its init
 * data. SetupMiniTutorial checks the per-type unlock flags on the user's model, queues the
 * matching story masters, then consults hasFinishMiniTutorial. For most types it also reports
 * completion through FinishMiniTutorialByType before the popup shows, so each type is normally
 * shown once.
 */
using System.Collections.Generic;
using System.Linq;
using Aries.Common;
using UnityEngine;
using Alice.Model.Tutorial;
using Alice.Model.TutorialStory;
using Alice.Net.Http.Tutorial;
using Aries.Http;

namespace Alice.ControllerExtension.Tutorial
{
	/// <summary>
	/// アリスチュートリアル用のコントロールエクステンションスクリプト
	/// </summary>
	public class MiniTutorialControllerExtension : MonoBehaviour
	{
		/// <summary>
		/// A null result means no popup: the type is still locked, has no stories, or is already
		/// finished.
		/// </summary>
		public static Alice.View.Tutorial.MiniTutorialPopupParts.InitData SetupMiniTutorial(MiniTutorialType type)
		{
			var userMiniTutorialModel = AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetMiniTutorialModel();

			/// マイページ説明文チュートリアルの場合はギルドの開放状態をチェック
			if (type == MiniTutorialType.MypageTutorial && !userMiniTutorialModel.HasGuildReleased)
			{
				return null;
			}
			
			/// クエストイベント解放説明文チュートリアルの場合はクエストイベントの開放状態をチェック
			if (type == MiniTutorialType.QuestEventReleaseTutorial && !userMiniTutorialModel.HasQuestEventReleased)
			{
				return null;
			}
			
			/// クエストユニット解放説明文チュートリアルの場合はクエストユニットの開放状態をチェック
			if (type == MiniTutorialType.QuestUnitReleaseTutorial && !userMiniTutorialModel.HasQuestUnitReleased)
			{
				return null;
			}
			
			/// BGM変更チュートリアルの場合は初めての諸悪の根源クリア状態をチェック
			if (type == MiniTutorialType.BgmChangeTutorial && !userMiniTutorialModel.HasHatredCleared)
			{
				return null;
			}
			
			/// 新しいミニチュートリアルの表示設定を試してキュー（順番付きリスト）に入れる
			var tutorialQueueModel = new Queue<TutorialStoryMstModel>();
			// Only masters whose ObjectId equals the enum's integer value are kept, in repository
			// order.
			var tempTutorialQueueList = AriesSingleton<TutorialStoryMstModelRepository>.Instance.GetTutorialStoryMstModelListByTutorialStoryType(TutorialStoryType.MiniTutorial);
			tutorialQueueModel = new Queue<TutorialStoryMstModel>(tempTutorialQueueList
				.Where(mst => mst.ObjectId == (int)type)
				.ToList());

			// 表示するチュートリアルがなければ何もしない
			if (tutorialQueueModel.Count <= 0)
				return null;
			
			//エナジーセーブのミニチュートリアルは完了状態に関係なく表示する
			switch (type)
			{
				case MiniTutorialType.EnergeSavingTutorial:
					return new Alice.View.Tutorial.MiniTutorialPopupParts.InitData(type, tutorialQueueModel);
				default:
					if (!hasFinishMiniTutorial(type))
					{
						// These two types are returned without reporting completion, so this
						// method leaves them unfinished.
						if (type != MiniTutorialType.AfterJoinGuildTutorial && type != MiniTutorialType.CardMergeTutorial)
						{
							// The request is not awaited: the init data is returned before the
							// server replies.
							FinishMiniTutorialByType(type);
						}
						return new Alice.View.Tutorial.MiniTutorialPopupParts.InitData(type, tutorialQueueModel);
					}
					return null;
			}
		}
		
		public static void FinishMiniTutorialByType(MiniTutorialType type, System.Action onFinish = null)
		{
			// onFinish runs only from the success callback; an error response invokes nothing.
			MiniTutorialApi.FinishMiniTutorial((int)type,
				(res) =>
				{
					if (onFinish != null)
						onFinish();
				},
				(error) =>
				{
				});
		}
				
		public static bool hasFinishMiniTutorial( MiniTutorialType type )
		{
			var hasFinish = false;
			var model = AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetMiniTutorialModel();
			// A missing model counts as not finished.
			if (model != null)
				hasFinish = model.IsMiniTutorialFinishedByType(type);
			return hasFinish;
		}
	}
}
