using Alice.Data.GvgBattle;
using Alice.Model.GvgBattle;
using Alice.View.Character;
using Alice.View.Common;
using UnityEngine;

namespace Alice.Manager.GvgBattle
{
	/// <summary>
	/// One character placed on the guild battle stage: who it is, where it stands, and the views
	/// that draw it.
	/// </summary>
	public class StageCharacterData
	{
		public int userId;
		public PartySequenceType partySequence;
		public GvgBattleGuildSide side;
		public CharacterActionView characterAction;
		public CharacterStatusUiView characterStatus;
		public MeshRenderer avatarMesh;

		/// <summary>
		/// Tells the character which way the camera looks.
		/// </summary>
		public void SetDirection(Direction direction)
		{
			characterAction.cameraDirection = direction;
		}

		public void ShowCharacter()
		{
			avatarMesh.enabled = true;
		}

		public void HideCharacter()
		{
			avatarMesh.enabled = false;
		}
	}
}
