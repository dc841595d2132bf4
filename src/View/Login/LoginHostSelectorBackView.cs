/*
 * Create loads the LoginHostSelectorBackView prefab from Resources, instantiates it at the origin
 * with no rotation and returns its component of this type.
 */
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.View.Login
{
    public class LoginHostSelectorBackView : SingletonMonoBehaviour<LoginHostSelectorBackView>
    {
        public static LoginHostSelectorBackView Create()
        {
            GameObject loginHostSelectorBackViewResource = Resources.Load("Prefab/Alice/Login/LoginHostSelectorBackView") as GameObject;
            GameObject loginHostSelectorBackView = Instantiate(loginHostSelectorBackViewResource, Vector3.zero, Quaternion.identity);
            return loginHostSelectorBackView.GetComponent<LoginHostSelectorBackView>();
        }
    }
}
