using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.Model.Config;
using Alice.Model.Guild;
using Alice.View.Guild;

namespace Alice.View.Guild
{
	/// <summary>
	/// 目指す会　設定ポップアップに関するクラス。
	/// 
	/// </summary>.
	public class InvitationPopupParts : BaseGuildUserConfigurationPopupParts {



	}
}
