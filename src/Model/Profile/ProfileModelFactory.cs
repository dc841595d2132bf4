/*
 * Creates a profile model around the given response without a null check or a copy.
 */
using Alice.Net.Http.Profile;
using Aries.Common;

namespace Alice.Model.Profile
{
     public class ProfileModelFactory : AriesSingleton<ProfileModelFactory>
    {
        public ProfileModel Create (GetAliceProfileDataRes getAliceProfileDataRes)
        {
            return new ProfileModel (getAliceProfileDataRes);
        }

    }
}
