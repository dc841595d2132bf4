/*
 * Controls the layered battle background. Init stores the optional ground particle objects, lifts
 * the top group five units and tweens it back down. SlideBackground scrolls each layer's _OffsetX
 * with DOTween and speeds up the particles along x. SlideEnd runs when the far-center tween
 * completes and slows the particles again. BackgroundVisibleSetup shows or hides all six layers
 * through their material alpha. Call Init before sliding, because the particle velocity modules
 * are cached there.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace Alice.View.Common
{
    public class BattleBackgroundSpriteView : MonoBehaviour
    {
        private GameObject groundParticleFast;
        private GameObject groundParticleSlow;
        /// <summary>
        /// These velocity modules are cached in Init. Assigning their x changes the live particle
        /// system they came from.
        /// </summary>
        private ParticleSystem.VelocityOverLifetimeModule groundParticleVelocityFast;
        private ParticleSystem.VelocityOverLifetimeModule groundParticleVelocitySlow;

        [SerializeField]
        private GameObject backgroundGroupTop;

        [SerializeField]
        private Transform slidingMaterailFarBack;

        [SerializeField]
        private Transform slidingMaterailFarCenter;

        [SerializeField]
        private Transform slidingMaterailFarFront;

        [SerializeField]
        private Transform slidingMaterailGround;

        [SerializeField]
        private Transform slidingMaterailNearBottom;

        [SerializeField]
        private Transform slidingMaterailNearTop;

        /// <summary>
        /// Holds the offset just read from whichever layer SlideBackground is about to tween; it is
        /// overwritten for each layer group.
        /// </summary>
        private float currentOffset;

        public void Init(GameObject groundParticleFast = null, GameObject groundParticleSlow =null)
        {
            this.groundParticleFast = groundParticleFast;
            this.groundParticleSlow = groundParticleSlow;
            if (this.groundParticleFast != null)
            {
                this.groundParticleVelocityFast = this.groundParticleFast.transform.GetComponent<ParticleSystem>().velocityOverLifetime;
            }
            if (this.groundParticleSlow != null)
            {
                this.groundParticleVelocitySlow = this.groundParticleSlow.transform.GetComponent<ParticleSystem>().velocityOverLifetime;
            }

            // Starts the group five units above rest, so BackgroundStandUp can drop it into place.
            this.backgroundGroupTop.transform.localPosition = new Vector3(0, 5, 0);
            this.StartCoroutine(BackgroundStandUp(0.01f, 0.2f));
        }

        public IEnumerator BackgroundStandUp(float waitTime, float duration)
        {
            yield return new WaitForSeconds(waitTime);
            // With Init's values, the drop starts after 0.01 s plus a 0.5 s delay (0.2 * 2.5) and
            // lasts 0.2 s.
            this.backgroundGroupTop.transform.DOLocalMoveY(0, duration).SetDelay(duration * 2.5f);
        }

        public void BackgroundVisibleSetup(bool visible)
        {
            Color visibleSetting = Color.white;
            // Alpha 0 on white hides a layer; alpha 1 shows it with no tint.
            if (!visible) visibleSetting.a = 0;
            this.slidingMaterailFarBack.GetComponent<SpriteRenderer>().material.color = visibleSetting;
            this.slidingMaterailFarCenter.GetComponent<SpriteRenderer>().material.color = visibleSetting;
            this.slidingMaterailFarFront.GetComponent<SpriteRenderer>().material.color = visibleSetting;
            this.slidingMaterailGround.GetComponent<SpriteRenderer>().material.color = visibleSetting;
            this.slidingMaterailNearBottom.GetComponent<SpriteRenderer>().material.color = visibleSetting;
            this.slidingMaterailNearTop.GetComponent<SpriteRenderer>().material.color = visibleSetting;
        }

        public void SlideBackground(float duration)
        {
            if (this.groundParticleFast != null ||
                this.groundParticleSlow != null)
            {
                // One curve struct is reused for both systems. Assignment copies it, so the fast
                // system gets -20 and the slow one -15 along x.
                ParticleSystem.MinMaxCurve velocity = new ParticleSystem.MinMaxCurve ();
                if (this.groundParticleFast != null)
                {
                    velocity.constantMax = -20f;
                    this.groundParticleVelocityFast.x = velocity;
                }
                if (this.groundParticleSlow != null)
                {
                    velocity.constantMax = -15f;
                    this.groundParticleVelocitySlow.x = velocity;
                }
            }

            this.currentOffset = this.slidingMaterailFarCenter.GetComponent<SpriteRenderer>().material.GetFloat("_OffsetX");
            // Far center moves 0.3 per second of duration, for example 0.6 over a 2 s slide. Only
            // this tween's completion calls SlideEnd.
            this.slidingMaterailFarCenter.GetComponent<SpriteRenderer>().material.DOFloat(this.currentOffset + (0.3f * duration), "_OffsetX", duration)
                .SetEase(Ease.InOutSine).OnComplete(() =>
                {
                    this.SlideEnd();
                });

            // Ground, far front and near bottom all tween to the ground's start offset plus
            // duration (1 per second). Only the ground's current value is read for these three
            // layers.
            this.currentOffset = this.slidingMaterailGround.GetComponent<SpriteRenderer>().material.GetFloat("_OffsetX");
            this.slidingMaterailGround.GetComponent<SpriteRenderer>().material.DOFloat(this.currentOffset + (1 * duration), "_OffsetX", duration)
                .SetEase(Ease.InOutSine);
            this.slidingMaterailFarFront.GetComponent<SpriteRenderer>().material.DOFloat(this.currentOffset + (1 * duration), "_OffsetX", duration)
                .SetEase(Ease.InOutSine);
            this.slidingMaterailNearBottom.GetComponent<SpriteRenderer>().material.DOFloat(this.currentOffset + (1 * duration), "_OffsetX", duration)
                .SetEase(Ease.InOutSine);

            this.currentOffset = this.slidingMaterailNearTop.GetComponent<SpriteRenderer>().material.GetFloat("_OffsetX");
            // Near top moves fastest at 1.5 per second. Against far center at 0.3 and the middle
            // layers at 1, this gives the parallax.
            this.slidingMaterailNearTop.GetComponent<SpriteRenderer>().material.DOFloat(this.currentOffset + (1.5f * duration), "_OffsetX", duration)
                .SetEase(Ease.InOutSine);
        }

        private void SlideEnd()
        {
            if (this.groundParticleFast != null ||
                this.groundParticleSlow != null)
            {
                ParticleSystem.MinMaxCurve velocity = new ParticleSystem.MinMaxCurve ();
                if (this.groundParticleFast != null)
                {
                    // After the slide, the particles drop back to a slow drift: -1 for the fast
                    // system and -0.5 for the slow one.
                    velocity.constantMax = -1f;
                    this.groundParticleVelocityFast.x = velocity;
                }
                if (this.groundParticleSlow != null)
                {
                    velocity.constantMax = -0.5f;
                    this.groundParticleVelocitySlow.x = velocity;
                }
            }
        }
    }

}
