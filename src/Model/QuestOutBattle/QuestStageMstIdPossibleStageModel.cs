/*
 * Entry restriction whose message is a fixed text from QuestOutBattleDefine.
 */
using Alice.Config;

namespace Alice.Model.QuestOutBattle
{
	/// <summary>
	/// questStageMstIdで参照できるかによる入場制限モデル
	/// </summary>
	public class QuestStageMstIdPossibleStageModel : QuestBaseInPossibleStageModel
	{
		public QuestStageMstIdPossibleStageModel()
		{
			// Called with only a format string and no arguments, so the stored text is that
			// constant as formatted. It sets the inherited message field that Message returns.
			message = string.Format(QuestOutBattleDefine.joinNotTextAsNotReachedClear);
		}
		
		public override string Message
		{
			get
			{
				return message;
			}
		}
	}
}
