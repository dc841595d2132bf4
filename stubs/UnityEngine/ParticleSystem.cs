// Stand-in for Unity's UnityEngine.ParticleSystem (with its module handles and MinMaxCurve) and ParticleSystemRenderer: settings are kept and play state follows Play/Stop over time; no particles are simulated or drawn.
using System;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        // The settings the module handles point at; a class so that copies of a handle change the same system.
        [Serializable]
        internal sealed class Settings
        {
            public bool loop = true;
            public float duration = 5f;
            public MinMaxCurve startDelay = new MinMaxCurve(0f);
            public MinMaxCurve startLifetime = new MinMaxCurve(5f);
            public bool emissionEnabled = true;
            public bool velocityEnabled;
            public MinMaxCurve velocityX = new MinMaxCurve(0f);
            public MinMaxCurve velocityY = new MinMaxCurve(0f);
            public MinMaxCurve velocityZ = new MinMaxCurve(0f);
        }

        Settings m_Settings = new Settings();
        bool m_Playing;
        bool m_Paused;
        float m_StartTime;

        internal Settings settings
        {
            get
            {
                if (m_Settings == null) m_Settings = new Settings();
                return m_Settings;
            }
        }

        [Serializable]
        public struct MinMaxCurve
        {
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public float constant { get { return constantMax; } set { constantMax = value; } }

            public MinMaxCurve(float constant) : this() { constantMax = constant; }
            public MinMaxCurve(float min, float max) : this() { constantMin = min; constantMax = max; }

            public float Evaluate(float time) { return constantMax; }

            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public struct MainModule
        {
            readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system) { m_System = system; }

            public bool loop { get { return m_System.settings.loop; } set { m_System.settings.loop = value; } }
            public float duration { get { return m_System.settings.duration; } set { m_System.settings.duration = value; } }
            public MinMaxCurve startDelay { get { return m_System.settings.startDelay; } set { m_System.settings.startDelay = value; } }
            public MinMaxCurve startLifetime { get { return m_System.settings.startLifetime; } set { m_System.settings.startLifetime = value; } }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem m_System;

            internal EmissionModule(ParticleSystem system) { m_System = system; }

            public bool enabled { get { return m_System.settings.emissionEnabled; } set { m_System.settings.emissionEnabled = value; } }
        }

        public struct VelocityOverLifetimeModule
        {
            readonly ParticleSystem m_System;

            internal VelocityOverLifetimeModule(ParticleSystem system) { m_System = system; }

            public bool enabled { get { return m_System.settings.velocityEnabled; } set { m_System.settings.velocityEnabled = value; } }
            public MinMaxCurve x { get { return m_System.settings.velocityX; } set { m_System.settings.velocityX = value; } }
            public MinMaxCurve y { get { return m_System.settings.velocityY; } set { m_System.settings.velocityY = value; } }
            public MinMaxCurve z { get { return m_System.settings.velocityZ; } set { m_System.settings.velocityZ = value; } }
        }

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public VelocityOverLifetimeModule velocityOverLifetime { get { return new VelocityOverLifetimeModule(this); } }

        // The old direct settings.
        public float startDelay { get { return settings.startDelay.constantMax; } set { settings.startDelay = new MinMaxCurve(value); } }
        public float startLifetime { get { return settings.startLifetime.constantMax; } set { settings.startLifetime = new MinMaxCurve(value); } }
        public float duration { get { return settings.duration; } }
        public bool loop { get { return settings.loop; } set { settings.loop = value; } }

        /// <summary>
        /// Keeps counting through a pause, since Pause leaves the start time where it is and time
        /// is read from Time.time; Unity's system time holds still while paused.
        /// </summary>
        public float time { get { return m_Playing ? Time.time - m_StartTime : 0f; } set { m_StartTime = Time.time - value; } }
        public bool isPlaying { get { return m_Playing && !m_Paused && IsAlive(); } }
        public bool isPaused { get { return m_Paused; } }
        public bool isStopped { get { return !m_Playing; } }
        /// <summary>
        /// Always 0 here, as no particles exist; Unity returns the number of live particles.
        /// </summary>
        public int particleCount { get { return 0; } }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            if (!m_Playing || !m_Paused) m_StartTime = Time.time;
            m_Playing = true;
            m_Paused = false;
            if (withChildren) ForChildren(p => p.Play(false));
        }

        public void Stop() { Stop(true); }
        public void Stop(bool withChildren)
        {
            m_Playing = false;
            m_Paused = false;
            if (withChildren) ForChildren(p => p.Stop(false));
        }

        public void Pause() { Pause(true); }
        public void Pause(bool withChildren)
        {
            m_Paused = true;
            if (withChildren) ForChildren(p => p.Pause(false));
        }

        /// <summary>
        /// Clear, Simulate and Emit do nothing here; in Unity they remove, advance and spawn
        /// particles.
        /// </summary>
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { }
        public void Simulate(float t, bool withChildren) { }
        public void Simulate(float t, bool withChildren, bool restart) { }
        public void Emit(int count) { }

        // Alive while playing: a looping system until stopped, else until its duration and the particles' lifetime have passed.
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren)
        {
            if (m_Playing && (settings.loop || Time.time - m_StartTime < settings.startDelay.constantMax + settings.duration + settings.startLifetime.constantMax)) return true;
            if (withChildren)
            {
                bool alive = false;
                ForChildren(p => alive |= p.IsAlive(false));
                return alive;
            }
            return false;
        }

        void ForChildren(Action<ParticleSystem> action)
        {
            if (gameObject == null) return;
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
            {
                if (!ReferenceEquals(p, this)) action(p);
            }
        }
    }

    public enum ParticleSystemRenderMode
    {
        Billboard = 0,
        Stretch = 1,
        HorizontalBillboard = 2,
        VerticalBillboard = 3,
        Mesh = 4,
        None = 5,
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
        public Mesh mesh { get; set; }
        public ParticleSystemRenderMode renderMode { get; set; }
    }
}
