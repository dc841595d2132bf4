/*
 * Shows or hides a background's revival set in one call. Activate(true) turns on the floor and
 * white door-back sprites, the screen object and every sprite under the door object, and plays its
 * particles. Activate(false) does the reverse and stops the particles.
 */
using UnityEngine;

namespace Alice.Manager.GvgBattle
{
    public class GvgBattleBackgroundRevivalView : MonoBehaviour
    {
        [SerializeField]
        private SpriteRenderer floorSprite;
        [SerializeField]
        private SpriteRenderer doorWhiteBackSprite;
        [SerializeField]
        private GameObject screenObject;
        [SerializeField]
        private GameObject doorObject;
               
        public void Activate(bool active)
        {
            if (active)
            {
                floorSprite.enabled = doorWhiteBackSprite.enabled = true;
                screenObject.SetActive(true);
                // Without the includeInactive flag, GetComponentsInChildren includes the door
                // object itself but skips inactive children, so only renderers on active objects
                // are switched.
                SpriteRenderer[] doorSpriteList = doorObject.GetComponentsInChildren<SpriteRenderer>();
                foreach (SpriteRenderer sr in doorSpriteList)
                {
                    sr.enabled = true;
                }

                ParticleSystem[] particleList = doorObject.GetComponentsInChildren<ParticleSystem>();
                foreach (ParticleSystem ps in particleList)
                {
                    ps.Play();
                }
            }
            else
            {
                floorSprite.enabled = doorWhiteBackSprite.enabled = false;
                screenObject.SetActive(false);
                SpriteRenderer[] doorSpriteList = doorObject.GetComponentsInChildren<SpriteRenderer>();
                foreach (SpriteRenderer sr in doorSpriteList)
                {
                    sr.enabled = false;
                }

                ParticleSystem[] particleList = doorObject.GetComponentsInChildren<ParticleSystem>();
                foreach (ParticleSystem ps in particleList)
                {
                    // By default ParticleSystem.Stop stops emitting and lets live particles
                    // finish, so the door effects fade out rather than vanish at once.
                    ps.Stop();
                }
            }
        }
    }
}
