/*
 * Supplies the login library's payment and moderation settings. App IDs and secrets come from
 * EnvironmentDefine, and the config key dictionaries are built fresh on each read, with isTestUser
 * following AppDefine.IsBeta.
 */
using System.Collections.Generic;
using Aries.GameLib.Login;

namespace Alice.Config
{
	public class LoginConfig : GameLibLoginDefaultConfig
	{
		public LoginConfig()
		{
		}

		public override string PaymentAppId
		{
			get { return EnvironmentDefine.GetPaymentAppId(); }
		}

		public override string PaymentAppSecret
		{
			get { return EnvironmentDefine.GetPaymentAppSecret(); }
		}

		public override Dictionary<string, string> PaymentConfigKeys
		{
			get
			{
				// A new dictionary is made for each read, so a caller's changes don't carry into
				// the next read.
				var paymentConfigKeys = new Dictionary<string, string>();
				paymentConfigKeys["storeType"] = "google";
				// Beta builds send the string "true" and others "false"; the values are strings,
				// not booleans.
				if (AppDefine.IsBeta)
				{
					paymentConfigKeys["isTestUser"] = "true";
				}
				else
				{
					paymentConfigKeys["isTestUser"] = "false";
				}
				return paymentConfigKeys;
			}
		}

		public override string ModerationAppId
		{
			get { return EnvironmentDefine.GetModerationAppId(); }
		}

		public override string ModerationAppSecret
		{
			get { return EnvironmentDefine.GetModerationAppSecret(); }
		}

		public override Dictionary<string, string> ModerationConfigKeys
		{
			get
			{
				var moderationConfigKeys = new Dictionary<string, string>();
				// Unlike the payment keys, the store type here is left empty.
				moderationConfigKeys["storeType"] = string.Empty;
				if (AppDefine.IsBeta)
				{
					moderationConfigKeys["isTestUser"] = "true";
				}
				else
				{
					moderationConfigKeys["isTestUser"] = "false";
				}
				return moderationConfigKeys;
			}
		}
    }
}
