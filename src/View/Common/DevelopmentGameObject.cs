/*
 * Deactivates its host GameObject as soon as Awake runs on it.
 */
using UnityEngine;

namespace Alice.View.Common
{ 
    public class DevelopmentGameObject : MonoBehaviour
    {
        void Awake()
        {
            this.gameObject.SetActive(false);
        }
    }
}
