/*
 * Read-only wrapper over a card story master record that exposes its ID, the card unique ID it
 * belongs to, a step number and the story text, each read straight from the record.
 */
using Aries.Common;


namespace Alice.Model.Card
{
	// カードストーリーマスターのモデルクラス
	public class CardStoryMstModel
	{
		private Alice.Data.Mst.CardStoryMstRecord cardStoryMstRecord;

		public CardStoryMstModel(Alice.Data.Mst.CardStoryMstRecord cardStoryMstRecord)
		{
			this.cardStoryMstRecord = cardStoryMstRecord;
		}

		/// <summary>
		/// カードストーリーの管理ID
		/// </summary>
		public int CardStoryMstId
		{
			get
			{
				return this.cardStoryMstRecord.cardStoryMstId;
			}
		}

		/// <summary>
		/// カードのユニークID
		/// </summary>
		public int CardUniqueId
		{
			get
			{
                return this.cardStoryMstRecord.cardUniqueId;
			}
		}

		/// <summary>
		/// ステップ
		/// </summary>
		public int Step
		{
			get
			{
				return this.cardStoryMstRecord.step;
			}
		}

		public string Story
		{
			get
			{
				// The story text is returned as stored, with no formatting applied.
				return this.cardStoryMstRecord.story;
			}
		}
	}
}
