/*
 * Test harness that sends one quest battle HTTP API call for each button name and writes the
 * dumped response into the test view. Most calls pass null as the error callback; only
 * FinalizeStageForUser shows errors.
 */
using UnityEngine;
using Alice.Net.Http.QuestBattle;
using Alice.Model.QuestBattle;
using Aries.Common;
using RenvaNix.Core.Extension;
using Aries.Http;
using System.Linq;

public class TestQuestApiController : MonoBehaviour
{
    [SerializeField]
    private TestApiMainView mainView;
    [SerializeField]
    private int isAi;

    public void OnClickApi(string name)
    {
        // Names that match no case do nothing.
        switch (name)
        {
            case "ChangeAiMode":
                // isAi comes from the inspector and is sent unchanged as the int argument.
                QuestBattleApi.ChangeAiMode(isAi, res =>
                {
                    mainView.SetResultText(res.Dump());
                }, null);
                break;
            case "GetCurrentDeckData":
                QuestBattleApi.GetCurrentDeckData(res =>
                {
                    mainView.SetResultText(res.Dump());
                }, null);
                break;
            case "GetInfo":
                QuestBattleApi.GetInfo(res =>
                {
                    // Inside the success callback, reads the Lhs side members from the member
                    // repository and logs each one before showing the response.
                    var lhsMembers = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(Alice.Config.Battle.SideType.Lhs);
                    foreach (var elem in lhsMembers)
                    {
                        Debug.Log(elem.Dump());
                    }

                    mainView.SetResultText(res.Dump());
                }, null);
                break;
            case "InitializeStage":
                // All four stage arguments are fixed at 1.
                QuestBattleApi.InitializeStage(1, 1, 1, 1, result =>
                {
                    mainView.SetResultText(result.Dump());
                }, null);
                break;
            case "ReloadDeck":
                QuestBattleApi.ReloadDeck(res =>
                {
                    mainView.SetResultText(res.Dump());
                }, null);
                break;
            case "FinalizeStageForUser":
                QuestBattleApi.FinalizeStageForUser(res =>
                {
                    mainView.SetResultText(res.Dump());
                }, errors =>
                {
                    // Shows only the first error; First throws InvalidOperationException if the
                    // collection is empty.
                    mainView.SetResultText(errors.First().ToString());
                });
                break;
        }
    }
}
