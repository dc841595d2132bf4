/*
 * Loads the top screen model of the guild battle area from its repository and draws the view from
 * it. It also keeps a value stored in Kvs in step with the model's last battle id.
 */
using Aries.Http;
using System.Collections.Generic;
using UnityEngine;
using Alice.Model.GvgOutBattle;
using Alice.View.GvgOutBattle;
using Alice.Controller.Common;
using Alice.Data.GvgOutBattle;
using RenvaNix.Core.Local;

namespace Alice.Controller.GvgOutBattle
{
	public class GvgOutBattleTopController : BaseController
	{
		[SerializeField]
		private GvgOutBattleTopDataPartsView gvgOutBattleContentParts;

		void Start()
		{
			Aries.Common.AriesSingleton<GvgOutBattleTopModelRepository>.Instance.GetGvgBattleTopModel(
				delegate(GvgOutBattleTopModel data)
				{
					// Viewにデータを渡して、Viewを初期描画する
					gvgOutBattleContentParts.Init(data);
                    var gvgOutBattleBaseValue = Aries.Common.AriesSingleton<Kvs>.Instance.GetDataSync<GvgOutBattleBaseValue>();
                    // A new value is written only when nothing is stored yet or the stored
                    // lastGvgDataId differs from the response.
                    if(gvgOutBattleBaseValue == null || gvgOutBattleBaseValue.lastGvgDataId != data.LastGvgDataId)
                    {
                        gvgOutBattleBaseValue = new GvgOutBattleBaseValue(data.LastGvgDataId);
                        Aries.Common.AriesSingleton<Kvs>.Instance.SetData<GvgOutBattleBaseValue>(gvgOutBattleBaseValue);
                    }
                },
				delegate (System.Collections.Generic.IEnumerable<TelvonexResError> errorList)
				{
					OnShowErrorPopup(errorList);
				});
		}
	}
}
