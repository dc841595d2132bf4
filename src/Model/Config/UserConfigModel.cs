/*
 * Wraps the stored user settings so callers can read the stamina recovery interval and its coin
 * cost. The factory singleton builds the model from a UserConfigValue.
 */
namespace Alice.Model.Config
{
	using Alice.Data.User;
	using Aries.Common;

	public class UserConfigFactory : AriesSingleton<UserConfigFactory> 
	{
		public UserConfigModel Create(UserConfigValue userConfigValue)
		{
			return new UserConfigModel(userConfigValue);
		}
	}

	public class UserConfigModel
	{
		private UserConfigValue userConfigValue;

		public UserConfigModel(UserConfigValue userConfigValue)
		{
			this.userConfigValue = userConfigValue;
		}

		/// <summary>
		/// Both properties read the stored value on each access, so a null value throws when read.
		/// </summary>
		public int StaminaRecoverSec {
			get { return userConfigValue.staminaRecoverSec; }
		}

		public int StaminaRecoverCoin {
			get { return userConfigValue.staminaRecoverCoin; }
		}
	}
}
