/*
 * Calls GvG and user API methods by name and shows the dumped result in TestApiMainView.
 * OnClickApi maps each name to one call whose callback writes the text. Two names start coroutines
 * that request a master list, poll until MstApi.IsConnection returns true, wait 0.1 seconds more,
 * then dump the first records of the matching Rdb table.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Local;
using Alice.Net.Http.GvgBattle;
using Alice.Net.Http.User;
using Alice.Net.Http.Mst;
using Alice.Data.GvgBattle;
using Alice.Model.GvgBattle;
using Alice.Data.Mst;

public class TestGvgApiController : MonoBehaviour
{
	[SerializeField]
	private TestApiMainView mainView;
	
	/// <summary>
	/// The name must match a case label exactly, case included; any other name falls through the
	/// switch with no call and no output.
	/// </summary>
	public void OnClickApi (string name)
	{
		switch (name)
		{
		case "ChangeAiMode" :
			GvgBattleApi.ChangeAiMode(true, res => {
				mainView.SetResultText(res.Dump());
			});
			break;
			case "ChangeDeckPlayer" :
			GvgBattleApi.ChangeDeckPlayer(139, res => {
				mainView.SetResultText(res.Dump());
			});
			break;
			case "GetArtList" :
			GvgBattleApi.GetArtList(res => {
				var list = res.userArt;

				// Each returned art is looked up in the repository by artMstId and its model is
				// logged, or the word null when none is found, before the whole response is shown.
				foreach (var data in list)
				{
					var model = GvgBattleUserArtModelRepository.Instance.FindById(data.artMstId);
					if (model != null)
					{
						Debug.LogWarning(model.Dump());
					}
					else
					{
						Debug.LogWarning("null");
					}
				}
				
				mainView.SetResultText(res.Dump());
			});
				break;
			case "GetBattleHistory" :
			GvgBattleApi.GetBattleHistory(1, 1, res => {
				mainView.SetResultText(res.Dump());
			});
				break;
			case "GetCurrentDeckData" :
			GvgBattleApi.GetCurrentDeckData(res => {
				mainView.SetResultText(res.card.Dump());
			});
				break;
			case "GetDeckList" :
			GvgBattleApi.GetDeckList(res => {
				mainView.SetResultText(res.Dump());
			});
				break;
			case "GetInfo" :
			GvgBattleApi.GetInfo(res => {
				// Shows the current model from the repository instead of the response object
				// itself.
				var gvgBattleModel = GvgBattleModelRepository.Instance.FindCurrent();
				mainView.SetResultText(gvgBattleModel.Dump());
			});
				break;
			case "GetPartySequenceChangeMemberList" :
			GvgBattleApi.GetPartySequenceChangeMemberList(res => {
				mainView.SetResultText(res.Dump());
			});
				break;
			case "ReloadDeck" :
			GvgBattleApi.ReloadDeck(res => {
				mainView.SetResultText(res.Dump());
			});
				break;
			case "GetUserData" :
			UserApi.GetUserData(res => {
				mainView.SetResultText(res.userData.Dump());
			});
				break;
			case "ArtMstList" :
				StartCoroutine(ArtMstListCoroutine());
				break;
			case "SkillMstList" :
				StartCoroutine(SkillMstListCoroutine());
				break;
		}
	}
	
	private IEnumerator SkillMstListCoroutine ()
	{
		// Assigning to the static onFinishGetAllMst replaces any handler set elsewhere with an
		// empty one.
		MstApi.onFinishGetAllMst = () =>
		{
		};
		MstApi.GetMstList(14);
		
		// Polls once per frame; if IsConnection never returns true the coroutine never ends and
		// the view is never updated.
		while (!MstApi.IsConnection())
		{
			yield return null;
		}
		
		// Adds a 0.1 second pause after the poll before the table is read.
		yield return new WaitForSeconds(0.1f);

		var dataList = Aries.Common.AriesSingleton<Rdb>.Instance.GetDataSync<SkillMstRecord>();
		var dumpText = string.Empty;
		var count = 0;
		
		foreach (var record in dataList)
		{
			// Each dump is appended by string concatenation, so the text grows with every record.
			dumpText += record.Dump();
			// The count is raised before the test, so the loop breaks after the 41st record: count
			// goes 1, 2, up to 41, which is the first value above 40.
			if (++count > 40)
			{
				break;
			}
		}

		mainView.SetResultText(dumpText);
	}

	private IEnumerator ArtMstListCoroutine ()
	{
		MstApi.onFinishGetAllMst = () =>
		{
		};
		// Same flow as SkillMstListCoroutine, but for the art master list.
		MstApi.GetMstList(5);
		
		while (!MstApi.IsConnection())
		{
			yield return null;
		}
		
		yield return new WaitForSeconds(0.1f);

		var dataList = Aries.Common.AriesSingleton<Rdb>.Instance.GetDataSync<ArtMstRecord>();
		var dumpText = string.Empty;
		var count = 0;
		
		foreach (var record in dataList)
		{
			dumpText += record.Dump();
			// Breaks once count reaches 11, so at most 11 art records are dumped.
			if (++count > 10)
			{
				break;
			}
		}

		mainView.SetResultText(dumpText);
	}
}
