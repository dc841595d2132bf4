using UnityEngine;

namespace Aries.Common
{
    /// <summary>
    /// シングルトンとして扱うコンポーネントの親となるゲームオブジェクトを提供するインターフェイスです。
    /// </summary>
    public interface ISingletonGameObjectComponent
    {
        /// <summary>
        /// このメソッドから取得した GameObject をコンポーネントを Awake したゲームオブジェクトの親とします。
        /// </summary>
        /// <returns></returns>
        GameObject GetSingletonParent();

        /// <summary>
        /// シーンをまたいで保持されるシングルトンかどうか
        /// </summary>
        /// <returns></returns>
        bool IsPersistentSingleton { get; }
    }
}
