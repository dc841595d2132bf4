using UnityEngine;
using Modules.ScenarioEngine;
using UnityEngine.UI;
using Modules.Sound;
using DG.Tweening;
using Alice.Controller;
using Alice.Constant;
using Alice.EventHandler.Scenario;
using Ninelock;
using Alice.Navigation;

namespace Alice.View.Scenario
{
    /// <summary>
    /// Exposes the serialized light transform read-only.
    /// </summary>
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
