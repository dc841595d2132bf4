/*
 * Wires one join request row: the approve and deny buttons both receive the same request model,
 * and the job portrait is set from the requester's character model.
 */
using Alice.Model.Guild;
using Alice.View.Deck;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class JoinRequestList : MonoBehaviour {
        [SerializeField] private GuildUserInformation guildUserInformation;
        [SerializeField] private GameObject joinRequestDenyButton;
        [SerializeField] private GameObject joinRequestApprovalButton;
        [SerializeField] private JobParts jobParts;
        public void Initialize(GuildJoinRequestModel guildJoinRequestModel){
            //guildModelはここで作ることはできないので、外で作った物を挿し込む。
            joinRequestApprovalButton.GetComponent<GuildJoinRequestApprovalButton>().SetGuildJoinRequestModel(guildJoinRequestModel);
            joinRequestDenyButton.GetComponent<GuildJoinRequestDenyButton>().SetGuildJoinRequestModel(guildJoinRequestModel);
            jobParts.Initialize(guildJoinRequestModel.GetCharacterModel(), false);
            // SetGuildMasterView runs after Initialize, so it applies to the portrait just
            // configured.
            jobParts.SetGuildMasterView();
        }   
    }
}
