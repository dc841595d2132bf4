// Stand-in for Unity's UnityEngine.Animator and its companions (AnimatorStateInfo, AnimatorClipInfo, AnimationClip, RuntimeAnimatorController, AnimatorOverrideController, StateMachineBehaviour).
// There is no state graph: parameters are kept; Play/CrossFade enter the named state, and so does a trigger or a bool set true
// (the game's controllers name states after the parameters that lead to them: SetBool("TransitionIn") then waits for state "TransitionIn").
// An entered state reports normalizedTime >= 1 (already played through), so "wait for the end" loops finish.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// AnimatorStateInfo has fixed values here: speed 1, loop false, tagHash 0 and length 1 for any
    /// named state, and IsTag is false, where Unity reads these from the controller. The Animator
    /// fills it from its one tracked state, whatever layer index is asked for.
    /// </summary>
    public struct AnimatorStateInfo
    {
        internal string m_Name;
        internal float m_NormalizedTime;
        internal float m_Length;

        public int shortNameHash { get { return m_Name != null ? Animator.StringToHash(m_Name) : 0; } }
        public int fullPathHash { get { return m_Name != null ? Animator.StringToHash("Base Layer." + m_Name) : 0; } }
        public int nameHash { get { return fullPathHash; } }
        public float normalizedTime { get { return m_NormalizedTime; } }
        public float length { get { return m_Length; } }
        public float speed { get { return 1f; } }
        public bool loop { get { return false; } }
        public int tagHash { get { return 0; } }

        public bool IsName(string name)
        {
            if (m_Name == null || name == null) return false;
            return name == m_Name || name == "Base Layer." + m_Name;
        }

        public bool IsTag(string tag) { return false; }
    }

    public struct AnimatorClipInfo
    {
        internal AnimationClip m_Clip;

        public AnimationClip clip { get { return m_Clip; } }
        public float weight { get { return 1f; } }
    }

    public class Motion : Object
    {
    }

    public sealed class AnimationClip : Motion
    {
        float m_Length = 1f;

        public float length { get { return m_Length; } set { m_Length = value; } }
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
    }

    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
        PingPong = 4,
        Default = 0,
        ClampForever = 8,
        Clamp = 1,
    }

    public class RuntimeAnimatorController : Object
    {
        /// <summary>
        /// This list is always empty here, unlike Unity, which lists the controller's clips.
        /// </summary>
        public virtual AnimationClip[] animationClips { get { return new AnimationClip[0]; } }
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        public AnimatorOverrideController() { }
        public AnimatorOverrideController(RuntimeAnimatorController controller) { runtimeAnimatorController = controller; }

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public override AnimationClip[] animationClips
        {
            get { return runtimeAnimatorController != null ? runtimeAnimatorController.animationClips : new AnimationClip[0]; }
        }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
    }

    public class Animator : Behaviour
    {
        // Kept as lists of structs so that an instantiated copy gets lists of its own.
        struct Parameter
        {
            public int hash;
            public float value;
        }

        List<Parameter> m_Parameters = new List<Parameter>();
        List<StateMachineBehaviour> m_Behaviours = new List<StateMachineBehaviour>();
        string m_State;
        float m_NormalizedTime;
        float m_Speed = 1f;

        static readonly Dictionary<int, string> s_HashNames = new Dictionary<int, string>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get { return m_Speed; } set { m_Speed = value; } }
        public int layerCount { get { return 1; } }
        public bool isInitialized { get { return true; } }
        public bool hasBoundPlayables { get { return runtimeAnimatorController != null; } }
        public bool applyRootMotion { get; set; }
        public bool keepAnimatorControllerStateOnDisable { get; set; }

        // Unity hashes names with CRC-32; names seen here are remembered so Play(hash) can name its state.
        public static int StringToHash(string name)
        {
            if (name == null) name = "";
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
            }
            int hash = (int)(crc ^ 0xFFFFFFFFu);
            lock (s_HashNames) { s_HashNames[hash] = name; }
            return hash;
        }

        static string HashToName(int hash)
        {
            string name;
            lock (s_HashNames) { return s_HashNames.TryGetValue(hash, out name) ? name : null; }
        }

        float GetParameter(int id)
        {
            foreach (Parameter p in m_Parameters) if (p.hash == id) return p.value;
            return 0f;
        }

        /// <summary>
        /// A name not seen before is added as a new parameter, unlike Unity, which warns and
        /// ignores a parameter the controller does not define.
        /// </summary>
        void SetParameter(int id, float value)
        {
            for (int i = 0; i < m_Parameters.Count; i++)
            {
                if (m_Parameters[i].hash == id)
                {
                    Parameter p = m_Parameters[i];
                    p.value = value;
                    m_Parameters[i] = p;
                    return;
                }
            }
            Parameter np;
            np.hash = id;
            np.value = value;
            m_Parameters.Add(np);
        }

        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public void SetBool(int id, bool value)
        {
            SetParameter(id, value ? 1f : 0f);
            if (value) EnterState(HashToName(id), 1f);
        }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { return GetParameter(id) != 0f; }

        public void SetInteger(string name, int value) { SetInteger(StringToHash(name), value); }
        public void SetInteger(int id, int value) { SetParameter(id, value); }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public int GetInteger(int id) { return (int)GetParameter(id); }

        public void SetFloat(string name, float value) { SetFloat(StringToHash(name), value); }
        public void SetFloat(int id, float value) { SetParameter(id, value); }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { return GetParameter(id); }

        // The trigger is consumed at once by the state it leads to.
        public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
        /// <summary>
        /// No trigger value is stored, so ResetTrigger has nothing to clear.
        /// </summary>
        public void SetTrigger(int id) { EnterState(HashToName(id), 1f); }
        public void ResetTrigger(string name) { }
        public void ResetTrigger(int id) { }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime) { PlayState(stateName, normalizedTime); }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }
        /// <summary>
        /// A hash counts only if StringToHash has produced it in this process; any other hash gives
        /// no name, and the state stays unchanged.
        /// </summary>
        public void Play(int stateNameHash, int layer, float normalizedTime) { PlayState(HashToName(stateNameHash), normalizedTime); }

        public void CrossFade(string stateName, float normalizedTransitionDuration) { PlayState(stateName, float.NegativeInfinity); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer) { PlayState(stateName, float.NegativeInfinity); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset) { PlayState(stateName, normalizedTimeOffset); }
        public void CrossFade(int stateHashName, float normalizedTransitionDuration) { PlayState(HashToName(stateHashName), float.NegativeInfinity); }
        public void CrossFade(int stateHashName, float normalizedTransitionDuration, int layer) { PlayState(HashToName(stateHashName), float.NegativeInfinity); }

        /// <summary>
        /// Play's default of float.NegativeInfinity, which in Unity keeps the current time, becomes
        /// 1 here; a later time such as 2.5 stays 2.5.
        /// </summary>
        void PlayState(string stateName, float normalizedTime)
        {
            // Nothing animates, so a state played from any point is at once at its end.
            EnterState(stateName, Math.Max(1f, normalizedTime));
        }

        void EnterState(string stateName, float normalizedTime)
        {
            if (stateName == null) return;
            AnimatorStateInfo old = GetCurrentAnimatorStateInfo(0);
            bool changed = m_State != stateName;
            m_State = stateName;
            m_NormalizedTime = normalizedTime;
            if (!changed) return;
            StateMachineBehaviour[] behaviours = m_Behaviours.ToArray();
            if (old.m_Name != null)
            {
                foreach (StateMachineBehaviour b in behaviours) b.OnStateExit(this, old, 0);
            }
            AnimatorStateInfo now = GetCurrentAnimatorStateInfo(0);
            foreach (StateMachineBehaviour b in behaviours) b.OnStateEnter(this, now, 0);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.m_Name = m_State;
            info.m_NormalizedTime = m_NormalizedTime;
            info.m_Length = m_State != null ? 1f : 0f;
            return info;
        }

        // Never in a transition.
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        public bool IsInTransition(int layerIndex) { return false; }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            if (m_State == null) return new AnimatorClipInfo[0];
            AnimationClip clip = new AnimationClip();
            clip.name = m_State;
            AnimatorClipInfo info = new AnimatorClipInfo();
            info.m_Clip = clip;
            return new AnimatorClipInfo[] { info };
        }

        // The behaviours on the (absent) states: one of each type asked for, made on first request.
        public T GetBehaviour<T>() where T : StateMachineBehaviour
        {
            foreach (StateMachineBehaviour b in m_Behaviours)
            {
                T t = b as T;
                if (t != null) return t;
            }
            // Unlike Unity, which returns null when no state carries the behaviour, a new one is
            // created and kept here. It then gets OnStateExit and OnStateEnter on every later
            // change of state.
            T made = ScriptableObject.CreateInstance<T>();
            if (made != null) m_Behaviours.Add(made);
            return made;
        }

        public T[] GetBehaviours<T>() where T : StateMachineBehaviour
        {
            T one = GetBehaviour<T>();
            return one != null ? new T[] { one } : new T[0];
        }

        public void Rebind()
        {
            m_Parameters.Clear();
            m_State = null;
            m_NormalizedTime = 0f;
        }

        /// <summary>
        /// This does nothing here, unlike Unity, which advances the animator by deltaTime; time
        /// changes only when a state is entered.
        /// </summary>
        public void Update(float deltaTime) { }
    }
}
