/*
 * Skip button for the card merge effect; when executed it calls OnEffectSkip on the given
 * ICardMergeExecuteEventHandler.
 */
using Alice.EventHandler.CardMerge;
using Alice.View.Common;

namespace Alice.View.CardMerge
{
	/// <summary>
	/// カード強化演出
	/// スキップボタン
	/// </summary>
	public class CardMergeSkipButton : BaseButton<ICardMergeExecuteEventHandler>
	{
		/// <summary>
		/// 演出スキップ
		/// </summary>
		public override void Execute(ICardMergeExecuteEventHandler controller)
		{
			controller.OnEffectSkip();
		}
	}
}
