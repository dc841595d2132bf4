using System;
using Aries.Http.Util;

namespace Aries.Http
{
	/// <summary>The request container of AG communication</summary>
	[Serializable]
	public class TelvonexReqContainer
	{
		// Problem headers
		public string requestid;
		public string uuid;
		public uint userId;
		public string sessionId;
		public string actionToken;
		public string access_token;
		public string ctag;
		public long actionTime;

		/// <summary>
		/// Session fields are copied from TelvonexUserInfo when the container is built, so later
		/// changes to the token or session do not reach this request.
		/// </summary>
		public TelvonexReqContainer ()
		{
			this.uuid = TelvonexUserInfo.UUID;
			this.sessionId = TelvonexUserInfo.SessionId;
			this.actionToken = TelvonexUserInfo.ActionToken;
			this.userId = TelvonexUserInfo.UserId;
			this.ctag = null;
			this.actionTime = ActionTime.GetTime ();
		}

		/// <summary>
		/// An empty id leaves requestid as it was. Any other id is salted and then MD5 hashed.
		/// </summary>
		public void CalRequestId (string curReqId)
		{
			if (curReqId != string.Empty)
			{
                requestid = AG.AGUtil.EncryptMD5(curReqId + "REQUEST_ID_SALT");
			}
		}

		public override string ToString ()
		{
			string string_ret = "";

			if (ctag == null || 0 == ctag.Length) {
				string_ret = "TelvonexReqContainer={{}}";
			} else {
				string_ret = string.Format("TelvonexReqContainer={{ctag=\"{0}\"}}", ctag);
			}

			return string_ret;
		}
	}
}
