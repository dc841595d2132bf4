/*
 * Keeps one shared DeserializerFactory that hands out the deserializers for guild-battle socket
 * responses; a static initializer builds it. Each getter builds its deserializer on the first
 * request, caches it in a protected field and returns that same object on every later call. The
 * deserializers call back into Instance to fetch child deserializers for nested records. As a
 * result, decoding a schedule-info response walks a tree: situation history, art and ultimate-art
 * starts and user acts, then their guild, member, art, flag, siege and influence records. Outside
 * code reaches the factory only through Instance because the constructor is protected.
 */
namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class DeserializerFactory
	{
		/// <summary>
		/// Cache slots, one per deserializer type. Each stays null until its getter first runs, and
		/// nothing in this class clears it afterwards.
		/// </summary>
		protected GvgBattleArtPrepareResDeserializer				gvgBattleArtPrepareResDeserializer;
		protected GvgBattleArtInfluenceDataDeserializer 			gvgBattleArtInfluenceDataDeserializer;
		protected GvgBattleSystemScheduleInfoResDeserializer 		gvgBattleSystemScheduleInfoResDeserializer;
		protected GvgBattleSituationHistoryInfluenceDataDeserializer gvgBattleSituationHistoryInfluenceDataDeserializer;
		protected GvgBattleSituationGvgDataDeserializer				gvgBattleSituationGvgDataDeserializer;
		protected GvgBattleSituationGeneralDataDeserializer			gvgBattleSituationGeneralDataDeserializer;
		protected GvgBattleSituationGuildDataDeserializer			gvgBattleSituationGuildDataDeserializer;
		protected GvgBattleSituationGuildMemberDataDeserializer		gvgBattleSituationGuildMemberDataDeserializer;
		protected GvgBattleUltimateArtValueDeserializer				gvgBattleUltimateArtValueDeserializer;
		protected GvgBattleArtRecordDeserializer					gvgBattleArtRecordDeserializer;
		protected GvgBattleSiegeValueDeserializer					gvgBattleSiegeValueDeserializer;
		protected GvgBattleStartUltimateArtDataDeserializer			gvgBattleStartUltimateArtDataDeserializer;
		protected GvgBattleUltimateArtInfluenceDataDeserializer		gvgBattleUltimateArtInfluenceDataDeserializer;
		protected GvgBattleCounterFlagRecordDeserializer			gvgBattleCounterFlagRecordDeserializer;
		protected GvgBattleUserActResDeserializer					gvgBattleUserActResDeserializer;
		protected GvgBattleUserActInfluenceDataDeserializer			gvgBattleUserActInfluenceDataDeserializer;
		protected GvgBattleStartArtDataDeserializer					gvgBattleStartArtDataDeserializer;

		/* ========================================================================== */
		/* singleton functions                                                        */
		/* ========================================================================== */
		/// <summary>
		/// prohibited new operator.
		/// </summary>
		protected DeserializerFactory()
		{
		}

		/// <summary>
		/// singleton instance.
		/// </summary>
		protected static DeserializerFactory instance = new DeserializerFactory();

		/// <summary>
		/// singleton class instance.
		/// </summary>
		/// <value>The instance.</value>
		public static DeserializerFactory Instance {
			// The static field is set when the class initializes, before this getter can first
			// run, so no lazy check is needed here.
			get {
				return instance;
			}
		}

		/// <summary>
		/// Builds the art-prepare response deserializer on the first call and returns the cached
		/// one afterwards. No lock guards the null check, so concurrent first calls can each build
		/// an instance, and the last assignment is kept. Every getter below follows this pattern.
		/// </summary>
		public GvgBattleArtPrepareResDeserializer getGvgBattleArtPrepareResDeserializer ()
		{
			if (gvgBattleArtPrepareResDeserializer == null) {
				gvgBattleArtPrepareResDeserializer = new GvgBattleArtPrepareResDeserializer ();
			}
			return gvgBattleArtPrepareResDeserializer;
		}

		/// <summary>
		/// Used by both the art-prepare and start-art deserializers for each element of their
		/// art-influence arrays, so both share one instance.
		/// </summary>
		public GvgBattleArtInfluenceDataDeserializer getGvgBattleArtInfluenceDataDeserializer()
		{
			if(gvgBattleArtInfluenceDataDeserializer == null)
			{
				gvgBattleArtInfluenceDataDeserializer = new GvgBattleArtInfluenceDataDeserializer();
			}
			return gvgBattleArtInfluenceDataDeserializer;
		}

		/// <summary>
		/// Returns the schedule-info deserializer, which in turn requests four of the deserializers
		/// below for its nested records.
		/// </summary>
		public GvgBattleSystemScheduleInfoResDeserializer getGvgBattleSystemScheduleInfoResDeserializer()
		{
			if(gvgBattleSystemScheduleInfoResDeserializer == null)
			{
				gvgBattleSystemScheduleInfoResDeserializer = new GvgBattleSystemScheduleInfoResDeserializer();
			}
			return gvgBattleSystemScheduleInfoResDeserializer;
		}

		/// <summary>
		/// Called by the schedule-info deserializer; the returned deserializer in turn requests
		/// eight others from this factory.
		/// </summary>
		public GvgBattleSituationHistoryInfluenceDataDeserializer getGvgBattleSituationHistoryInfluenceDataDeserializer()
		{
			if(gvgBattleSituationHistoryInfluenceDataDeserializer == null)
			{
				gvgBattleSituationHistoryInfluenceDataDeserializer = new GvgBattleSituationHistoryInfluenceDataDeserializer();
			}
			return gvgBattleSituationHistoryInfluenceDataDeserializer;
		}

		/// <summary>
		/// Called by the situation-history deserializer for its single gvg-data object.
		/// </summary>
		public GvgBattleSituationGvgDataDeserializer getGvgBattleSituationGvgDataDeserializer()
		{
			if(gvgBattleSituationGvgDataDeserializer == null)
			{
				gvgBattleSituationGvgDataDeserializer = new GvgBattleSituationGvgDataDeserializer();
			}
			return gvgBattleSituationGvgDataDeserializer;
		}
		
		/// <summary>
		/// Called by the situation-history deserializer for its general-data object, which it reads
		/// right after the gvg data.
		/// </summary>
		public GvgBattleSituationGeneralDataDeserializer getGvgBattleSituationGeneralDataDeserializer()
		{
			if(gvgBattleSituationGeneralDataDeserializer == null)
			{
				gvgBattleSituationGeneralDataDeserializer = new GvgBattleSituationGeneralDataDeserializer();
			}
			return gvgBattleSituationGeneralDataDeserializer;
		}
		
		/// <summary>
		/// Called by the situation-history deserializer for each element of its guild array.
		/// </summary>
		public GvgBattleSituationGuildDataDeserializer getGvgBattleSituationGuildDataDeserializer()
		{
			if(gvgBattleSituationGuildDataDeserializer == null)
			{
				gvgBattleSituationGuildDataDeserializer = new GvgBattleSituationGuildDataDeserializer();
			}
			return gvgBattleSituationGuildDataDeserializer;
		}
		
		/// <summary>
		/// Called by the situation-history deserializer for each element of its member array.
		/// </summary>
		public GvgBattleSituationGuildMemberDataDeserializer getGvgBattleSituationGuildMemberDataDeserializer()
		{
			if(gvgBattleSituationGuildMemberDataDeserializer == null)
			{
				gvgBattleSituationGuildMemberDataDeserializer = new GvgBattleSituationGuildMemberDataDeserializer();
			}
			return gvgBattleSituationGuildMemberDataDeserializer;
		}

		/// <summary>
		/// Called by the situation-history deserializer for its ultimate-art value, which it reads
		/// after its four arrays.
		/// </summary>
		public GvgBattleUltimateArtValueDeserializer getGvgBattleUltimateArtValueDeserializer()
		{
			if(gvgBattleUltimateArtValueDeserializer == null)
			{
				gvgBattleUltimateArtValueDeserializer = new GvgBattleUltimateArtValueDeserializer();
			}
			return gvgBattleUltimateArtValueDeserializer;
		}

		/// <summary>
		/// Called by the situation-history deserializer for each element of its art array.
		/// </summary>
		public GvgBattleArtRecordDeserializer getGvgBattleArtRecordDeserializer()
		{
			if(gvgBattleArtRecordDeserializer == null)
			{
				gvgBattleArtRecordDeserializer = new GvgBattleArtRecordDeserializer();
			}
			return gvgBattleArtRecordDeserializer;
		}

		/// <summary>
		/// Called by the situation-history deserializer for the siege value, the last field it
		/// reads.
		/// </summary>
		public GvgBattleSiegeValueDeserializer getGvgBattleSiegeValueDeserializer()
		{
			if(gvgBattleSiegeValueDeserializer == null)
			{
				gvgBattleSiegeValueDeserializer = new GvgBattleSiegeValueDeserializer();
			}
			return gvgBattleSiegeValueDeserializer;
		}

		/// <summary>
		/// Called by the schedule-info deserializer for its ultimate-art history.
		/// </summary>
		public GvgBattleStartUltimateArtDataDeserializer getGvgBattleStartUltimateArtDataDeserializer()
		{
			if(gvgBattleStartUltimateArtDataDeserializer == null)
			{
				gvgBattleStartUltimateArtDataDeserializer = new GvgBattleStartUltimateArtDataDeserializer();
			}
			return gvgBattleStartUltimateArtDataDeserializer;
		}

		/// <summary>
		/// Called by the start-ultimate-art deserializer for each element of its influence array.
		/// </summary>
		public GvgBattleUltimateArtInfluenceDataDeserializer getGvgBattleUltimateArtInfluenceDataDeserializer()
		{
			if(gvgBattleUltimateArtInfluenceDataDeserializer == null)
			{
				gvgBattleUltimateArtInfluenceDataDeserializer = new GvgBattleUltimateArtInfluenceDataDeserializer();
			}
			return gvgBattleUltimateArtInfluenceDataDeserializer;
		}

		/// <summary>
		/// Called by the situation-history deserializer for each element of its counter-flag array.
		/// </summary>
		public GvgBattleCounterFlagRecordDeserializer getGvgBattleCounterFlagRecordDeserializer()
		{
			if(gvgBattleCounterFlagRecordDeserializer == null)
			{
				gvgBattleCounterFlagRecordDeserializer = new GvgBattleCounterFlagRecordDeserializer();
			}
			return gvgBattleCounterFlagRecordDeserializer;
		}

		/// <summary>
		/// Called by the schedule-info deserializer for its system AI act, the last field it reads.
		/// </summary>
		public GvgBattleUserActResDeserializer getGvgBattleUserActResDeserializer()
		{
			if(gvgBattleUserActResDeserializer == null)
			{
				gvgBattleUserActResDeserializer = new GvgBattleUserActResDeserializer();
			}
			return gvgBattleUserActResDeserializer;
		}

		/// <summary>
		/// Called by the user-act response deserializer for each element of its influence array.
		/// </summary>
		public GvgBattleUserActInfluenceDataDeserializer getGvgBattleUserActInfluenceDataDeserializer()
		{
			if(gvgBattleUserActInfluenceDataDeserializer == null)
			{
				gvgBattleUserActInfluenceDataDeserializer = new GvgBattleUserActInfluenceDataDeserializer();
			}
			return gvgBattleUserActInfluenceDataDeserializer;
		}

		/// <summary>
		/// Called by the schedule-info deserializer for its art history.
		/// </summary>
		public GvgBattleStartArtDataDeserializer getGvgBattleStartArtDataDeserializer()
		{
			if(gvgBattleStartArtDataDeserializer == null)
			{
				gvgBattleStartArtDataDeserializer = new GvgBattleStartArtDataDeserializer();
			}
			return gvgBattleStartArtDataDeserializer;
		}
	}
}
