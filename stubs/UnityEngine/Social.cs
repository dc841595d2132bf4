// Stand-in for Unity's UnityEngine.Social and UnityEngine.SocialPlatforms.ILocalUser: no game service is reachable, so the local user is never signed in.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        sealed class LocalUser : SocialPlatforms.ILocalUser
        {
            public string userName { get { return "Lerpz"; } }
            public string id { get { return "0"; } }
            public bool authenticated { get { return false; } }
            /// <summary>
            /// Always reports failure to the callback and authenticated stays false, unlike Unity's
            /// default local platform, which signs the local user in.
            /// </summary>
            public void Authenticate(Action<bool> callback) { if (callback != null) callback(false); }
        }

        static readonly SocialPlatforms.ILocalUser s_LocalUser = new LocalUser();

        public static SocialPlatforms.ILocalUser localUser { get { return s_LocalUser; } }
    }
}
