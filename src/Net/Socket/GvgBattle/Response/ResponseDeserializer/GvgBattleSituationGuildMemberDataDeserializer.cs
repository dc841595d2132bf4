/*
 * Decodes one guild-member entry of the situation history: twenty-one integer fields read in fixed
 * order after a leading value that can mark the entry absent.
 */
using Alice.Data.GvgBattle;
using MsgPack;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class GvgBattleSituationGuildMemberDataDeserializer : AbstractDeserializer<GvgBattleSituationGuildMemberData>
	{
		public GvgBattleSituationGuildMemberDataDeserializer()
		{
		}

		public override GvgBattleSituationGuildMemberData deserialize(MsgPackReader reader)
		{
			long? objectLength = readLong(reader);
			if (objectLength == null || (0 == objectLength && objectLength.HasValue)) {
				return null;
			}

			GvgBattleSituationGuildMemberData self = new GvgBattleSituationGuildMemberData ();
			self.userId = readInt (reader).Value;
			self.guildDataId = readInt (reader).Value;
			self.partySequence = readInt (reader).Value;
			self.memberRank = readInt (reader).Value;
			self.hp = readInt (reader).Value;
			self.gvgSp = readInt (reader).Value;

			// maxHp does not sit next to hp in the stream; it follows gvgSp. Flag-like fields such
			// as isAi and isParticipating arrive as ints, not booleans.
			self.maxHp = readInt (reader).Value;
			self.gvgSpMax = readInt (reader).Value;
			self.isAi = readInt (reader).Value;
			self.aiModeStatus = readInt (reader).Value;
			self.isParticipating = readInt (reader).Value;

			self.attackEffect = readInt (reader).Value;
			self.magicAttackEffect = readInt (reader).Value;
			self.defenceEffect = readInt (reader).Value;
			self.magicDefenceEffect = readInt (reader).Value;
			// The four level fields run attack, defence, magic attack, magic defence. The effect
			// fields above run in a different order: attack, magic attack, defence, magic defence.
			// Keep each order as written when editing.
			self.attackEffectLevel = readInt (reader).Value;
			self.defenceEffectLevel = readInt (reader).Value;
			self.magicAttackEffectLevel = readInt (reader).Value;
			self.magicDefenceEffectLevel = readInt (reader).Value;
			self.enemyTargetMemberRank = readInt (reader).Value;
			self.ownTargetMemberRank = readInt (reader).Value;
			return self;
		}
	}
}
