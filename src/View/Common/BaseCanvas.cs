/*
 * Singleton canvas base whose optional UI camera object follows this component's enable state.
 */
using RenvaNix.Core.Common;
using UnityEngine;

namespace Alice.View.Common
{
	public class BaseCanvas<T> : SingletonMonoBehaviour<T> where T : MonoBehaviour
	{
        [SerializeField] GameObject uiCameraObj;

        void OnEnable()
		{
            if(uiCameraObj != null) uiCameraObj.SetActive(true);
        }

        void OnDisable()
		{
            if(uiCameraObj != null) uiCameraObj.SetActive(false);
        }

        /// <summary>
        /// Deactivating the GameObject fires OnDisable, so the UI camera switches off too.
        /// </summary>
        public void SetActive(bool active)
		{
            gameObject.SetActive(active);
		}
    }
}
