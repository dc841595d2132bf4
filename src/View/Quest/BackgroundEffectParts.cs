using System;
using System.Collections;
using System.Collections.Generic;
using Alice.AssetBundle.Background;
#if UNITY_EDITOR
using UnityEditor;
#endif
using Aries.Common;
using SRF;
using UnityEngine;
using UnityEngine.EventSystems;

using Alice.Manager.BattleCommon;
using Alice.EventHandler.QuestBattle;
using Alice.Controller.Common;
using RenvaNix.Core.Common;

namespace Alice.View.Quest
{
    public class BackgroundEffectParts : SingletonMonoBehaviour<BackgroundEffectParts>
    {
        private Dictionary<string, Shader> backgroundEffectShaders = new Dictionary<string, Shader>();


        public void InitiateEffect(BattleResourceManager battleResourceManager, string backgroundEffectResourceName, Action callback)
        {
                this.StartCoroutine(this.CorutineInitiateEffect(backgroundEffectResourceName, callback));
        }

        private IEnumerator CorutineInitiateEffect(string backgroundEffectResourceName, Action callback)
        {
            if (backgroundEffectResourceName == "0")
            {
                callback.Invoke();
                yield break;
            }
            

            bool isFinishLoad = false;

            this.StartCoroutine(BackgroundAssetLoader.Instance.LoadQuestBackgroundEffect(backgroundEffectResourceName, res =>
            {
                if (res != null)
                {
                    var effect = Instantiate(res);
                    ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
                                                     (controller, edata) =>
                    {
                        controller.OnSetEffect(effect);
                    });
                    var shader = this.GetBackgroundShader(effect.GetComponent<Renderer>().material.shader.name);
                    effect.GetComponent<Renderer>().material.shader = shader;
                    var childs = effect.transform.GetChildren();
                    if (childs != null)
                    {
                        foreach (Transform child in childs)
                        {
                            var childShader =
                                this.GetBackgroundShader(child.GetComponent<Renderer>().material.shader.name);
                            child.GetComponent<Renderer>().material.shader = childShader;
                        }
                    }
                }
                isFinishLoad = true;
            }));
            yield return new WaitUntil(() => isFinishLoad);

            callback.Invoke();
        }
        private Shader GetBackgroundShader(string shaderName)
        {
            if (this.backgroundEffectShaders.ContainsKey(shaderName))
            {
                return this.backgroundEffectShaders[shaderName];
            }
            else
            {
                var shader = Shader.Find(shaderName);
                if (null == shader)
                {
                    return null;
                }
                this.backgroundEffectShaders.Add(shaderName, shader);
                return shader;
            }
        }
    }
}
