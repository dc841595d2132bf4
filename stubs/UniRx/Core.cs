// Stand-in for UniRx's core (UniRx.Unit, UniRx.IObservable/IObserver, Subject, the Subscribe overloads): observers get the values pushed to them, in order, on the caller's thread.
using System;
using System.Collections.Generic;

namespace UniRx
{
    [Serializable]
    public struct Unit : IEquatable<Unit>
    {
        static readonly Unit @default = new Unit();

        public static Unit Default { get { return @default; } }

        public static bool operator ==(Unit first, Unit second) { return true; }

        public static bool operator !=(Unit first, Unit second) { return false; }

        public bool Equals(Unit other) { return true; }

        public override bool Equals(object obj) { return obj is Unit; }

        public override int GetHashCode() { return 0; }

        public override string ToString() { return "()"; }
    }

    /// <summary>UniRx's own observable interface (from its .NET 3.5 days); it is also a System.IObservable.</summary>
    public interface IObservable<T> : System.IObservable<T>
    {
    }

    public interface IObserver<T> : System.IObserver<T>
    {
    }

    /// <summary>Hands every value it is given to its current observers.</summary>
    public class Subject<T> : IObservable<T>, IObserver<T>, IDisposable
    {
        readonly List<System.IObserver<T>> observers = new List<System.IObserver<T>>();
        bool isStopped;
        Exception lastError;

        public bool HasObservers { get { return observers.Count > 0; } }

        public void OnNext(T value)
        {
            if (isStopped) return;
            foreach (var o in observers.ToArray()) o.OnNext(value);
        }

        public void OnError(Exception error)
        {
            if (isStopped) return;
            isStopped = true;
            lastError = error;
            var list = observers.ToArray();
            observers.Clear();
            foreach (var o in list) o.OnError(error);
        }

        public void OnCompleted()
        {
            if (isStopped) return;
            isStopped = true;
            var list = observers.ToArray();
            observers.Clear();
            foreach (var o in list) o.OnCompleted();
        }

        public IDisposable Subscribe(System.IObserver<T> observer)
        {
            if (observer == null) throw new ArgumentNullException("observer");
            if (isStopped)
            {
                if (lastError != null) observer.OnError(lastError);
                else observer.OnCompleted();
                return Disposable.Empty;
            }
            observers.Add(observer);
            return Disposable.Create(() => observers.Remove(observer));
        }

        public void Dispose()
        {
            // UniRx's Subject marks itself disposed so that a later OnNext, OnError, OnCompleted
            // or Subscribe throws ObjectDisposedException. Here those calls are ignored, and a
            // later Subscribe is completed at once, or gets the earlier error if one was sent.
            isStopped = true;
            observers.Clear();
        }
    }

    public static class Disposable
    {
        public static readonly IDisposable Empty = new AnonymousDisposable(null);

        public static IDisposable Create(Action disposeAction)
        {
            return new AnonymousDisposable(disposeAction);
        }

        class AnonymousDisposable : IDisposable
        {
            Action dispose;

            public AnonymousDisposable(Action dispose) { this.dispose = dispose; }

            public void Dispose()
            {
                var d = dispose;
                dispose = null;
                if (d != null) d();
            }
        }
    }

    /// <summary>An observer made of the three callbacks.</summary>
    internal class AnonymousObserver<T> : IObserver<T>
    {
        readonly Action<T> onNext;
        readonly Action<Exception> onError;
        readonly Action onCompleted;
        bool isStopped;

        public AnonymousObserver(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            this.onNext = onNext;
            this.onError = onError;
            this.onCompleted = onCompleted;
        }

        public void OnNext(T value)
        {
            if (!isStopped && onNext != null) onNext(value);
        }

        public void OnError(Exception error)
        {
            if (isStopped) return;
            isStopped = true;
            if (onError != null) onError(error);
            else throw error;
        }

        public void OnCompleted()
        {
            if (isStopped) return;
            isStopped = true;
            if (onCompleted != null) onCompleted();
        }
    }

    /// <summary>An observable whose subscription runs the given function.</summary>
    internal class AnonymousObservable<T> : IObservable<T>
    {
        readonly Func<System.IObserver<T>, IDisposable> subscribe;

        public AnonymousObservable(Func<System.IObserver<T>, IDisposable> subscribe) { this.subscribe = subscribe; }

        public IDisposable Subscribe(System.IObserver<T> observer)
        {
            return subscribe(observer) ?? Disposable.Empty;
        }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this System.IObservable<T> source)
        {
            return source.Subscribe(new AnonymousObserver<T>(null, null, null));
        }

        public static IDisposable Subscribe<T>(this System.IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new AnonymousObserver<T>(onNext, null, null));
        }

        public static IDisposable Subscribe<T>(this System.IObservable<T> source, Action<T> onNext, Action<Exception> onError)
        {
            return source.Subscribe(new AnonymousObserver<T>(onNext, onError, null));
        }

        public static IDisposable Subscribe<T>(this System.IObservable<T> source, Action<T> onNext, Action onCompleted)
        {
            return source.Subscribe(new AnonymousObserver<T>(onNext, null, onCompleted));
        }

        public static IDisposable Subscribe<T>(this System.IObservable<T> source, Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            return source.Subscribe(new AnonymousObserver<T>(onNext, onError, onCompleted));
        }
    }
}
