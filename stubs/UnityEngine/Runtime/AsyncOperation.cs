// Stand-in for Unity's AsyncOperation family (AsyncOperation, ResourceRequest, AssetBundleCreateRequest, AssetBundleRequest): done flags that coroutines wait on.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        volatile bool m_isDone;
        float m_progress;
        Action<AsyncOperation> m_completed;

        public bool isDone { get { return m_isDone; } }

        public float progress { get { return m_isDone ? 1f : m_progress; } }

        /// <summary>
        /// Only stored here; Unity uses priority to order pending async operations.
        /// </summary>
        public int priority { get; set; }

        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (m_isDone) value?.Invoke(this);
                else m_completed += value;
            }
            remove { m_completed -= value; }
        }

        internal void SetProgress(float p) { m_progress = p; }

        internal void Complete()
        {
            if (m_isDone) return;
            m_progress = 1f;
            m_isDone = true;
            Action<AsyncOperation> c = m_completed;
            m_completed = null;
            if (c != null)
            {
                try { c(this); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_asset;

        public Object asset { get { return m_asset; } }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public class AssetBundleRequest : ResourceRequest
    {
        internal Object[] m_all = new Object[0];

        public Object[] allAssets { get { return m_all; } }
    }
}
