/*
 * Create loads the LoginMenuBackView prefab from Resources and returns the component on a fresh
 * instance placed at the origin with identity rotation.
 */
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.View.Login
{
    public class LoginMenuBackView : SingletonMonoBehaviour<LoginMenuBackView>
    {
        public static LoginMenuBackView Create()
        {
            GameObject loginMenuBackViewResource = Resources.Load("Prefab/Alice/Login/LoginMenuBackView") as GameObject;
            GameObject loginMenuBackView = Instantiate(loginMenuBackViewResource, Vector3.zero, Quaternion.identity);
            return loginMenuBackView.GetComponent<LoginMenuBackView>();
        }
    }
}
