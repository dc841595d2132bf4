/*
 * Exposes a Transform assigned in the Inspector through the read-only Light property, so other
 * code can reach it without changing it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Alice.Controller;
using Alice.EventHandler.Scenario;

namespace Alice.View.Scenario
{
    public class ScenarioWordTextView : MonoBehaviour
    {
        [SerializeField]
        private Transform light;

        public Transform Light
        {
            get
            {
                return this.light;
            }
        }
    }

}
