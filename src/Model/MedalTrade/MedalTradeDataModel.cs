/*
 * Holds one MedalTradeDataRecord in a public field and adds no behaviour; the record may be null,
 * which MedalTradeDataModelRepository.IsRecordAvailable detects.
 */
using Alice.Data.MedalTrade;
using Alice.Data.Mst;
using Alice.Net.Http.MedalTrade;
using Aries.Common;
using Aries.Http;
using UnityEngine;
using RenvaNix.Core.Local;
using RenvaNix.Util;

namespace Alice.Model.MedalTrade {
	public class MedalTradeDataModel
    {
		public MedalTradeDataRecord medalTradeDataRecord;

		public MedalTradeDataModel( MedalTradeDataRecord medalTradeDataRecord )
		{
			this.medalTradeDataRecord = medalTradeDataRecord;
		}

	}
}
