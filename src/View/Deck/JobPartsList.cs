/*
 * Builds one job parts object from the prefab for each character model and places it under this
 * transform in list order.
 */
using Alice.Model.Character;
using System.Collections.Generic;
using UnityEngine;

namespace Alice.View.Deck
{
    public class JobPartsList : MonoBehaviour
    {
        [SerializeField]
        GameObject jobPartsPrefab;

        public void Initialize(List<CharacterModel> characterModelList)
        {
            characterModelList.ForEach((model) =>
           {
               GameObject jobParts = Instantiate(jobPartsPrefab);
               jobParts.GetComponent<JobParts>().InitializeForGridLayout(model);
               // Passing false keeps the prefab's local position, rotation and scale under the new
               // parent, so the parent's grid layout can place it.
               jobParts.transform.SetParent(this.transform, false);
           });
        }
    }
}
