/*
 * Read-only wrapper over one navigator talk master record; each property reads the record field
 * when accessed, so the model keeps no copy.
 */
using System;
using Alice.Data.Mst;

namespace Alice.Model.NavigatorTalk
{
	public class NavigatorTalkMstModel
	{
		/// <summary>
		/// Only the constructor assigns this, so the model always reflects the current field values
		/// of this record.
		/// </summary>
		private NavigatorTalkMstRecord navigatorTalkMstRecord;

		public NavigatorTalkMstModel (NavigatorTalkMstRecord navigatorTalkMstRecord)
		{
			this.navigatorTalkMstRecord = navigatorTalkMstRecord;
		}

		public int NavigatorTalkMstId {
			get { return navigatorTalkMstRecord.navigatorTalkMstId; }

		}


		public string Name {
			get { return navigatorTalkMstRecord.name; }
		}

		/// <summary>
		/// The repository's queries compare this against NavigatorTalkType values cast to int.
		/// </summary>
		public int Type {
			get { return navigatorTalkMstRecord.type; }
		}

		public int Value {
			get { return navigatorTalkMstRecord.value; }
		}

		public string FirstMotion {
			get { return navigatorTalkMstRecord.firstMotion; }
		}

		public string EndMotion {
			get { return navigatorTalkMstRecord.endMotion;}
		}

		public int IsBackground {
			get { return navigatorTalkMstRecord.isBackground;} 
		}

		public int DisplayType {
			get { return navigatorTalkMstRecord.displayType; }
		}

		public string Detail {
			get { return navigatorTalkMstRecord.detail;}
		}

		public DateTime CreatedTime {
			get { return navigatorTalkMstRecord.createdTime;} 
		}
	}
}
