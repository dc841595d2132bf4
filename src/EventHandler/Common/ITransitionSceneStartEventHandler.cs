/*
 * Scene transition callbacks that take a scene name and an additive flag, with or without a
 * callback, plus a back transition.
 */
using Alice.Controller.Common;
using System;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Common
{
    public interface ITransitionSceneStartEventHandler : IEventSystemHandler
    {
        void OnTransitionSceneStart(string sceneName, bool isAdditive);
        void OnTransitionSceneStart(string sceneName, bool isAdditive, Action callback);
        void OnTransitionSceneBackStart(bool isAdditive);

        /// <summary>
        /// The controller type must derive from BaseController and implement ITransitionInitialize;
        /// callback defaults to null and time to 0.
        /// </summary>
        void OnTransitionSceneStart<ControllerType>(string sceneName, BaseController.BaseInitialData data, Action callback = null, float time = 0)
            where ControllerType : BaseController, ITransitionInitialize;
    }
}
