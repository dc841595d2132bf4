/*
 * Reuses objects of T: Get pops the most recently released instance, or builds one with the
 * parameterless constructor when the stack is empty, then runs the get callback; Release runs the
 * release callback and pushes the instance back for later reuse.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UiEffect
{
    /// <summary>
    /// UiEffect用オブジェクトプール：返却されたオブジェクトを再利用し、なければ新しく作る
    /// </summary>
    public class UiEffectObjectPool<T> where T : new()
    {
        private readonly Stack<T> m_Stack = new Stack<T>();
        private readonly UnityAction<T> m_ActionOnGet;
        private readonly UnityAction<T> m_ActionOnRelease;

        public UiEffectObjectPool(UnityAction<T> actionOnGet, UnityAction<T> actionOnRelease)
        {
            m_ActionOnGet = actionOnGet;
            m_ActionOnRelease = actionOnRelease;
        }

        /// <summary>
        /// 取得
        /// </summary>
        public T Get()
        {
            T element;
            if (m_Stack.Count == 0)
            {
                // An empty pool builds a fresh instance; the stack has no size limit and Release
                // never discards objects.
                element = new T();
            }
            else
            {
                element = m_Stack.Pop();
            }
            if (m_ActionOnGet != null)
            {
                m_ActionOnGet(element);
            }
            return element;
        }

        /// <summary>
        /// 返却
        /// </summary>
        public void Release(T element)
        {
            // Only the top of the stack is compared, so this catches an object released twice in a
            // row; after logging, it is still pushed.
            if (m_Stack.Count > 0 && ReferenceEquals(m_Stack.Peek(), element))
            {
                Debug.LogError("Internal error. Trying to destroy object that is already released to pool.");
            }
            if (m_ActionOnRelease != null)
            {
                m_ActionOnRelease(element);
            }
            m_Stack.Push(element);
        }
    }
}
