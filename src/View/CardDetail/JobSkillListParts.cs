/*
 * Builds the job skill list by creating one row prefab per ability master entry under a parent
 * transform. Each row gets its type, level and text, and is marked acquired or not by comparing
 * the ability's release level with the character's level.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Model.Character;
using Alice.Model.Mst;
using UnityEngine;
using RenvaNix.Core.Extension;

namespace Alice.View.CardDetail
{
    public class JobSkillListParts : MonoBehaviour
    {
        [SerializeField] private GameObject jobDetailSkillPartsPrefab;

        [SerializeField] private Transform jobDetailSkillPartsParent;

        /// <summary>
        /// Grows by one row per ability on each Init; earlier rows are never removed, so a second
        /// Init appends a second set.
        /// </summary>
        private List<JobDetailSkillParts> jobDetailSkillList = new List<JobDetailSkillParts>();

        public void Init(CharacterModel characterModel, IEnumerable<CharacterAbilityMstModel> abilityMstItr)
        {
            abilityMstItr.ForEach
            (
                x =>
                {
                    var jobDetailSkillObject = Instantiate(jobDetailSkillPartsPrefab);
                    jobDetailSkillObject.transform.SetParent(jobDetailSkillPartsParent);
                    // Copies the parent's own local scale and position onto the new row's local
                    // transform.
                    jobDetailSkillObject.transform.localScale = jobDetailSkillPartsParent.transform.localScale;
                    jobDetailSkillObject.transform.localPosition = jobDetailSkillPartsParent.transform.localPosition;
                    jobDetailSkillObject.transform.SetParent(jobDetailSkillPartsParent);
                    // The prefab must carry a JobDetailSkillParts component; the row just added is
                    // then configured through Last().
                    jobDetailSkillList.Add(jobDetailSkillObject.GetComponent<JobDetailSkillParts>());
                    jobDetailSkillList.Last().SetJobAbilityTextBackgroundImage(x.SkillType, x.ReleaseLevel);
                    jobDetailSkillList.Last().SetJobDetailSkillValueText(x.Name, x.EffectValue < 0);
                    // A skill counts as acquired once the character's level reaches its release
                    // level, e.g. level 10 acquires a skill released at 10 but not one released at
                    // 11.
                    jobDetailSkillList.Last().SetAcquire(x.ReleaseLevel <= characterModel.Level);
                }
            );
        }
    }
}
