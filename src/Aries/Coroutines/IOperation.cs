/*
 * Defines a pollable operation built on IEnumerator. OperationState holds its lifecycle and
 * OperationResultStatus holds its outcome. ResultStatus is nullable, so it can also hold no
 * outcome at all. Error is settable from outside the operation.
 */
using System;
using System.Collections;

namespace Aries.Coroutines
{
    public enum OperationState
    {
        Unused,  ///< 未使用
        Waiting, ///< 実行待ち状態
        Active,  ///< 通常のアクティブ状態
        Done,   ///< 終了状態
    }

    public enum OperationResultStatus
    {
        Succeeded, ///< 成功
        Failed,    ///< 通常の失敗
        Cancelled, ///< キャンセル
    }

    /// <summary>
    /// The generic form inherits the non-generic IOperation, so an IOperation&lt;T&gt; works
    /// anywhere an untyped operation is expected.
    /// </summary>
    public interface IOperation<T> : IEnumerator, IOperation
    {
        T CurrentValue { get; }
    }

    public interface IOperation : IEnumerator
    {
        OperationState State { get; set; }

        OperationResultStatus? ResultStatus { get; }
        
        bool IsSucceeded { get; }
        bool IsCancelled { get; }
        bool HasError { get; }
        
        Exception Error { get; set; }

        void Cancel();
        void Prepare();
        void Update();
        bool IsDone();
    }
}
