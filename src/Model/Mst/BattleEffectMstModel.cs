using Alice.Data.Mst;

namespace Alice.Model.Mst
{
	/// <summary>
	/// 演出Mstモデル
	/// </summary>
	public class BattleEffectMstModel
	{
		/// <summary>
		/// Stored by reference; every property reads this record on access.
		/// </summary>
		private BattleEffectMstRecord battleEffectMstRecord;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BattleEffectMstModel(BattleEffectMstRecord battleEffectMstRecord)
		{
			this.battleEffectMstRecord = battleEffectMstRecord;
		}

		/// <summary>
		/// 演出ID
		/// </summary>
		public int BattleEffectMstId
		{
			get { return battleEffectMstRecord.battleEffectMstId; }
		}

		/// <summary>
		/// エフェクトポジションタイプを返却する
		/// </summary>
		/// <value>The type of the position.</value>
		public EffectPositionType PositionType
		{
			// The cast has no range check, so values outside 0 to 3 give unnamed enum values.
			get { return (EffectPositionType) battleEffectMstRecord.positionType; }
		}

		/// <summary>
		/// Tweenで移動させる用のAdditionalPositionX
		/// </summary>
		public int AdditionalPositionX
		{
			get { return battleEffectMstRecord.additionalPositionX; }
		}

		/// <summary>
		/// Tweenで移動させる用のAdditionalPositionY
		/// </summary>
		public int AdditionalPositionY
		{
			get { return battleEffectMstRecord.additionalPositionY; }
		}

		/// <summary>
		/// 演出を奥に倍率をかけて配置する倍率
		/// </summary>
		public int MagnificationScale
		{
			// Kept as an int; the record value is passed through without conversion.
			get { return battleEffectMstRecord.magnificationScale; }
		}

		/// <summary>
		/// 演出の位置をZ座標で逆転する
		/// </summary>
		public bool IsReverseZ
		{
			get { return battleEffectMstRecord.isReverseZ; }
		}

		/// <summary>
		/// 演出の位置をY座標で逆転する
		/// </summary>
		public bool IsReverseY
		{
			get { return battleEffectMstRecord.isReverseY; }
		}

		/// <summary>
        /// キューシート名
        /// </summary>
        public string CueSheet
        {
            // PlayBattleEffectSe skips playback when this or CueName is null or empty.
            get { return battleEffectMstRecord.cueSheet; }
        }

        /// <summary>
        /// キュー名
        /// </summary>
        public string CueName
        {
            get { return battleEffectMstRecord.cueName; }
        }

		/// <summary>
		/// エフェクトポジションタイプ
		/// </summary>
		public enum EffectPositionType
		{
			/// <summary>
			/// 当たる場所
			/// </summary>
			None = 0,

			/// <summary>
			/// 目標地設置済(フリック攻撃地点)
			/// </summary>
			TargetGround = 1,

			/// <summary>
			/// 目標の一番近いダメージ部位
			/// </summary>
			TargetDamageBone = 2,

			/// <summary>
			/// 画面の中心
			/// </summary>
			ScreenCenter = 3,
		}
	}
}
