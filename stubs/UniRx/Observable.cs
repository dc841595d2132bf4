// Stand-in for UniRx's Observable operators called by the game (Where, Select, Merge, IEnumerator.ToObservable): each builds a new observable over its source; coroutines run on a hidden MonoBehaviour in the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public static partial class Observable
    {
        public static IObservable<T> Where<T>(this System.IObservable<T> source, Func<T, bool> predicate)
        {
            return new AnonymousObservable<T>(observer => source.Subscribe(new AnonymousObserver<T>(
                x =>
                {
                    bool pass;
                    try { pass = predicate(x); }
                    catch (Exception e) { observer.OnError(e); return; }
                    if (pass) observer.OnNext(x);
                },
                observer.OnError,
                observer.OnCompleted)));
        }

        public static IObservable<TR> Select<T, TR>(this System.IObservable<T> source, Func<T, TR> selector)
        {
            return new AnonymousObservable<TR>(observer => source.Subscribe(new AnonymousObserver<T>(
                x =>
                {
                    TR v;
                    try { v = selector(x); }
                    catch (Exception e) { observer.OnError(e); return; }
                    observer.OnNext(v);
                },
                observer.OnError,
                observer.OnCompleted)));
        }

        /// <summary>The values of all sources as they come; completes when every source has completed.</summary>
        public static IObservable<T> Merge<T>(params System.IObservable<T>[] sources)
        {
            return Merge((IEnumerable<System.IObservable<T>>)sources);
        }

        public static IObservable<T> Merge<T>(IEnumerable<System.IObservable<T>> sources)
        {
            return new AnonymousObservable<T>(observer =>
            {
                var list = new List<System.IObservable<T>>(sources);
                var subscriptions = new List<IDisposable>();
                int remaining = list.Count;
                bool stopped = false;
                if (remaining == 0)
                {
                    observer.OnCompleted();
                    return Disposable.Empty;
                }
                foreach (var source in list)
                {
                    subscriptions.Add(source.Subscribe(new AnonymousObserver<T>(
                        x => { if (!stopped) observer.OnNext(x); },
                        e =>
                        {
                            if (stopped) return;
                            stopped = true;
                            observer.OnError(e);
                        },
                        () =>
                        {
                            if (stopped) return;
                            remaining--;
                            if (remaining == 0)
                            {
                                stopped = true;
                                observer.OnCompleted();
                            }
                        })));
                }
                return Disposable.Create(() =>
                {
                    stopped = true;
                    foreach (var s in subscriptions) s.Dispose();
                });
            });
        }

        /// <summary>Runs the coroutine on subscription; pushes one Unit and completes when it ends (or a Unit at every yield when publishEveryYield).</summary>
        public static IObservable<Unit> ToObservable(this IEnumerator coroutine, bool publishEveryYield = false)
        {
            return new AnonymousObservable<Unit>(observer =>
            {
                var cancel = new CancelFlag();
                MainThreadDispatcher.SendStartCoroutine(RunCoroutine(coroutine, observer, cancel, publishEveryYield));
                return Disposable.Create(() => cancel.IsCancelled = true);
            });
        }

        class CancelFlag
        {
            public bool IsCancelled;
        }

        static IEnumerator RunCoroutine(IEnumerator coroutine, System.IObserver<Unit> observer, CancelFlag cancel, bool publishEveryYield)
        {
            while (!cancel.IsCancelled)
            {
                bool hasNext;
                try
                {
                    hasNext = coroutine.MoveNext();
                }
                catch (Exception e)
                {
                    observer.OnError(e);
                    yield break;
                }
                if (!hasNext) break;
                if (publishEveryYield) observer.OnNext(Unit.Default);
                // Whatever the coroutine yields (null, a wait, a nested coroutine) is waited on by the player loop.
                yield return coroutine.Current;
            }
            if (cancel.IsCancelled) yield break;
            if (!publishEveryYield) observer.OnNext(Unit.Default);
            observer.OnCompleted();
        }
    }

    /// <summary>The hidden object on which UniRx runs its coroutines, created on first use and kept across scenes.</summary>
    public sealed class MainThreadDispatcher : MonoBehaviour
    {
        static MainThreadDispatcher instance;

        public static MainThreadDispatcher Instance
        {
            get
            {
                // UniRx first looks for a dispatcher already in the scene before making its own.
                // This stub makes one whenever its static field is empty, so a dispatcher placed
                // in a scene is never used.
                if (instance == null)
                {
                    var go = new GameObject("MainThreadDispatcher");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<MainThreadDispatcher>();
                }
                return instance;
            }
        }

        public static Coroutine SendStartCoroutine(IEnumerator routine)
        {
            return Instance.StartCoroutine(routine);
        }
    }
}
