/*
 * Lends reusable List<T> instances through one static object pool per element type: Get borrows a
 * list and Release hands it back for reuse instead of allocating a new one.
 */
using System.Collections.Generic;
using UnityEngine.Events;

namespace UiEffect
{
    /// <summary>
    /// UiEffect用List<Transform>を再利用するためのマネージャークラス
    /// </summary>
    public static class UiEffectListPool<T>
    {
        // Object Pool.
        private static readonly UiEffectObjectPool<List<T>> s_ListPool;

        // Static constructor.
        static UiEffectListPool ()
        {
            // Cleared on release, so a borrowed list starts empty if callers drop it after
            // Release.
            UnityAction<List<T>> onReleaseAction = l =>
            {
                l.Clear();
            };
            s_ListPool = new UiEffectObjectPool<List<T>>(null, onReleaseAction);
        }

        /// <summary>
        /// 取得
        /// </summary>
        public static List<T> Get()
        {
            var result = s_ListPool.Get();
            return result;
        }

        /// <summary>
        /// 返却
        /// </summary>
        public static void Release(List<T> toRelease)
        {
            s_ListPool.Release(toRelease);
        }
    }
}
