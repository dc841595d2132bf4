/*
 * Boss entry button. Set stores the boss's enemy master and config models and starts an
 * asynchronous load of its sprite into bossImage. A click and a press both forward that same pair,
 * each to its own handler. Until Set is called, the handlers receive null models.
 */
using Aries.Common;
using Aries.Coroutines;
using UnityEngine;
using UnityEngine.UI;
using Alice.AssetBundle.Enemy;
using Alice.EventHandler.QuestOutBattle;
using Alice.Model.QuestBattle;
using Alice.View.Common;
using Alice.Model.Config;

namespace Alice.View.QuestOutBattle
{
	public class QuestBossDetailPopupButton : BaseButton<IQuestBossDetailPopupButtonClickEventHandller, IQuestBossDetailPopupButtonPressEventHandller>
	{
		/// <summary>ボスのキャラクター画像</summary>
		[SerializeField] private Image bossImage = default;

		/// <summary>クエストエネミーのモデル</summary>
		private QuestEnemyMstModel questEnemyMstModel;

		/// <summary>クエストエネミーのコンフィグ</summary>
		private QuestEnemyConfigModel questEnemyConfigModel;

		/// <summary> ボス情報のセットアップ </summary>
		public void Set(QuestEnemyMstModel questEnemyMstModel, QuestEnemyConfigModel questEnemyConfigModel)
		{
			this.questEnemyMstModel = questEnemyMstModel;
			this.questEnemyConfigModel = questEnemyConfigModel;

			var assetLoader = AriesSingleton<EnemyAssetLoader>.Instance;

			// The sprite is assigned only in this callback, so bossImage keeps its previous sprite
			// until loading finishes.
			AriesCoroutine.Process(assetLoader.LoadEnemySSprite(questEnemyMstModel, sprite =>
			{
				// Unity's == null is also true for a destroyed Image, so a sprite that arrives
				// after the button is gone is dropped.
				if (bossImage == null)
				{
					return;
				}

				bossImage.sprite = sprite;

			}), null);
		}

		/// <summary>クエストのボスの詳細ボタンを押した時のクリックイベント</summary>
		public override void ExecuteClick(IQuestBossDetailPopupButtonClickEventHandller controller)
		{
			controller.OnClickQuestBossDetailPopupButton(questEnemyMstModel, questEnemyConfigModel);
		}

		/// <summary>クエストのボスの詳細ボタンを押下時のイベント</summary>
		public override void ExecutePress(IQuestBossDetailPopupButtonPressEventHandller controller)
		{
			controller.OnPressQuestBossDetailPopupButton(questEnemyMstModel, questEnemyConfigModel);
		}
	}
}
