/*
 * Hands out one shared instance of each quest battle response deserializer through a single
 * process-wide factory. The factory object is created when the class is first used and is reached
 * through Instance. Its constructor is protected, so only a subclass can create another. Each get
 * method builds its deserializer on the first call, keeps it in a field, and returns that same
 * object on every later call. Callers therefore share one deserializer per type rather than
 * getting a fresh one per message.
 */
namespace Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer{

public class DeserializerFactory{

	protected DeserializerFactory() {}

	/// <summary>
	/// A static field initializer runs before any static member is first accessed, so Instance
	/// never returns null.
	/// </summary>
	protected static DeserializerFactory instance = new DeserializerFactory();

	public static DeserializerFactory Instance
	{
		get {
			return instance;
		}
	}
	#region 合戦バトル系
	// 準備処理
	protected QuestBattleArtPrepareResDeserializer			questBattleArtPrepareResDeserializer;
	/// <summary>
	/// Returns the cached object and constructs it only while the field is still null. Every getter
	/// in this region follows the same check-then-create pattern.
	/// </summary>
	public QuestBattleArtPrepareResDeserializer getQuestBattleArtPrepareResDeserializer()
	{
		if( questBattleArtPrepareResDeserializer == null )
		{
			questBattleArtPrepareResDeserializer = new QuestBattleArtPrepareResDeserializer();			
		}
		return questBattleArtPrepareResDeserializer;
	}

	// メンバー情報変更
	protected QuestBattleModeChangeMemberDataDeserializer	questBattleModeChangeMemberDataDeserializer;
	public QuestBattleModeChangeMemberDataDeserializer getQuestBattleModeChangeMemberDataDeserializer()
	{
		if( questBattleModeChangeMemberDataDeserializer == null )
		{
			questBattleModeChangeMemberDataDeserializer = new QuestBattleModeChangeMemberDataDeserializer();			
		}
		return questBattleModeChangeMemberDataDeserializer;
	}

	// 城攻め演出
	protected QuestBattleArtInfluenceDataDeserializer		questBattleArtInfluenceDataDeserializer;
	/// <summary>
	/// Returns the deserializer for QuestBattleArtInfluenceData. It yields null when the leading
	/// count it reads is nil or zero.
	/// </summary>
	public QuestBattleArtInfluenceDataDeserializer getQuestBattleArtInfluenceDataDeserializer()
	{
		if( questBattleArtInfluenceDataDeserializer == null )
		{
			questBattleArtInfluenceDataDeserializer = new QuestBattleArtInfluenceDataDeserializer();			
		}
		return questBattleArtInfluenceDataDeserializer;
	}

	// スケジュール情報
	protected QuestBattleSystemScheduleInfoResDeserializer	questBattleSystemScheduleInfoResDeserializer;
	public QuestBattleSystemScheduleInfoResDeserializer getQuestBattleSystemScheduleInfoResDeserializer()
	{
		if( questBattleSystemScheduleInfoResDeserializer == null )
		{
			questBattleSystemScheduleInfoResDeserializer = new QuestBattleSystemScheduleInfoResDeserializer();			
		}
		return questBattleSystemScheduleInfoResDeserializer;
	}

	// 戦場開始演出
	protected QuestBattleStartArtDataDeserializer			questBattleStartArtDataDeserializer;
	public QuestBattleStartArtDataDeserializer getQuestBattleStartArtDataDeserializer()
	{
		if( questBattleStartArtDataDeserializer == null )
		{
			questBattleStartArtDataDeserializer = new QuestBattleStartArtDataDeserializer();			
		}
		return questBattleStartArtDataDeserializer;
	}

	/// <summary>
	/// Like the other cache fields, this one is protected, so a subclass can assign its own
	/// instance before the first getter call. The getter then returns that instance instead of
	/// creating one.
	/// </summary>
	protected QuestBattleSituationHistoryInfluenceDataDeserializer	questBattleSituationHistoryInfluenceDataDeserializer;
	public QuestBattleSituationHistoryInfluenceDataDeserializer getQuestBattleSituationHistoryInfluenceDataDeserializer()
	{
		if( questBattleSituationHistoryInfluenceDataDeserializer == null )
		{
			questBattleSituationHistoryInfluenceDataDeserializer = new QuestBattleSituationHistoryInfluenceDataDeserializer();			
		}
		return questBattleSituationHistoryInfluenceDataDeserializer;
	}

	// クエスト情報
	protected QuestBattleSituationQuestDataDeserializer		questBattleSituationQuestDataDeserializer;
	/// <summary>
	/// The situation getters from here on each cache their own instance independently. Requesting
	/// one never creates the others.
	/// </summary>
	public QuestBattleSituationQuestDataDeserializer getQuestBattleSituationQuestDataDeserializer()
	{
		if( questBattleSituationQuestDataDeserializer == null )
		{
			questBattleSituationQuestDataDeserializer = new QuestBattleSituationQuestDataDeserializer();			
		}
		return questBattleSituationQuestDataDeserializer;
	}

	// 武将情報
	protected QuestBattleSituationGeneralDataDeserializer	questBattleSituationGeneralDataDeserializer;
	public QuestBattleSituationGeneralDataDeserializer getQuestBattleSituationGeneralDataDeserializer()
	{
		if( questBattleSituationGeneralDataDeserializer == null )
		{
			questBattleSituationGeneralDataDeserializer = new QuestBattleSituationGeneralDataDeserializer();			
		}
		return questBattleSituationGeneralDataDeserializer;
	}

	// ギルド情報
	protected QuestBattleSituationGuildDataDeserializer		questBattleSituationGuildDataDeserializer;
	public QuestBattleSituationGuildDataDeserializer getQuestBattleSituationGuildDataDeserializer()
	{
		if( questBattleSituationGuildDataDeserializer == null )
		{
			questBattleSituationGuildDataDeserializer = new QuestBattleSituationGuildDataDeserializer();			
		}
		return questBattleSituationGuildDataDeserializer;
	}

	// ギルドメンバー情報
	protected QuestBattleSituationGuildMemberDataDeserializer	questBattleSituationGuildMemberDataDeserializer;
	public QuestBattleSituationGuildMemberDataDeserializer getQuestBattleSituationGuildMemberDataDeserializer()
	{
		if( questBattleSituationGuildMemberDataDeserializer == null )
		{
			questBattleSituationGuildMemberDataDeserializer = new QuestBattleSituationGuildMemberDataDeserializer();			
		}
		return questBattleSituationGuildMemberDataDeserializer;
	}

	// 城落とし情報
	protected QuestBattleSituationArtDataDeserializer		questBattleSituationArtDataDeserializer;
	public QuestBattleSituationArtDataDeserializer getQuestBattleSituationArtDataDeserializer()
	{
		if( questBattleSituationArtDataDeserializer == null )
		{
			questBattleSituationArtDataDeserializer = new QuestBattleSituationArtDataDeserializer();			
		}
		return questBattleSituationArtDataDeserializer;
	}

	// 戦場行動結果
	protected QuestBattleUserActResDeserializer				questBattleUserActResDeserializer;
	/// <summary>
	/// Returns the deserializer for the action result response. The next getter returns a separate
	/// deserializer with its own cache field for the action's influence data.
	/// </summary>
	public QuestBattleUserActResDeserializer getQuestBattleUserActResDeserializer()
	{
		if( questBattleUserActResDeserializer == null )
		{
			questBattleUserActResDeserializer = new QuestBattleUserActResDeserializer();			
		}
		return questBattleUserActResDeserializer;
	}

	// 戦場行動結果情報
	protected QuestBattleUserActInfluenceDataDeserializer	questBattleUserActInfluenceDataDeserializer;
	public QuestBattleUserActInfluenceDataDeserializer getQuestBattleUserActInfluenceDataDeserializer()
	{
		if( questBattleUserActInfluenceDataDeserializer == null )
		{
			questBattleUserActInfluenceDataDeserializer = new QuestBattleUserActInfluenceDataDeserializer();			
		}
		return questBattleUserActInfluenceDataDeserializer;
	}
	#endregion

}

}
