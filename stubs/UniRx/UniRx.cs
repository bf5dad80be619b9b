// Stand-in for the UniRx library (the old API with its own IObservable / IObserver):
// a small working replacement written for this project from its callers in src, not UniRx's code.
using System;
using System.Collections.Generic;

namespace UniRx
{
    public interface IObserver<T>
    {
        void OnCompleted();
        void OnError(Exception error);
        void OnNext(T value);
    }

    public interface IObservable<T>
    {
        IDisposable Subscribe(IObserver<T> observer);
    }

    public interface ISubject<T> : IObserver<T>, IObservable<T> { }


    /// <summary>Calls back an action on dispose, once.</summary>
    public static class Disposable
    {
        public static readonly IDisposable Empty = Create(() => { });
        public static IDisposable Create(Action dispose) { return new ActionDisposable(dispose); }

        class ActionDisposable : IDisposable
        {
            Action _dispose;
            public ActionDisposable(Action dispose) { _dispose = dispose; }
            public void Dispose() { var d = _dispose; _dispose = null; if (d != null) d(); }
        }
    }

    public class CompositeDisposable : IDisposable
    {
        readonly List<IDisposable> _items = new List<IDisposable>();
        public bool IsDisposed { get; private set; }
        public int Count { get { return _items.Count; } }
        public void Add(IDisposable item)
        {
            if (IsDisposed) { item.Dispose(); return; }
            _items.Add(item);
        }
        /// <summary>
        /// Remove only takes the item out of the list and does not dispose it, unlike UniRx, where
        /// a removed item is also disposed.
        /// </summary>
        public bool Remove(IDisposable item) { return _items.Remove(item); }
        public void Clear() { var copy = _items.ToArray(); _items.Clear(); foreach (var d in copy) d.Dispose(); }
        public void Dispose() { IsDisposed = true; Clear(); }
    }

    public class AnonymousObserver<T> : IObserver<T>
    {
        readonly Action<T> _next; readonly Action<Exception> _error; readonly Action _completed;
        public AnonymousObserver(Action<T> next, Action<Exception> error, Action completed) { _next = next; _error = error; _completed = completed; }
        public void OnNext(T value) { if (_next != null) _next(value); }
        public void OnError(Exception error) { if (_error != null) _error(error); else throw error; }
        public void OnCompleted() { if (_completed != null) _completed(); }
    }

    class AnonymousObservable<T> : IObservable<T>
    {
        readonly Func<IObserver<T>, IDisposable> _subscribe;
        public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe) { _subscribe = subscribe; }
        public IDisposable Subscribe(IObserver<T> observer) { return _subscribe(observer); }
    }

    /// <summary>Hands each value to the observers subscribed at the time it is sent.</summary>
    public class Subject<T> : ISubject<T>, IDisposable
    {
        readonly List<IObserver<T>> _observers = new List<IObserver<T>>();
        bool _stopped, _disposed;
        Exception _error;

        public bool HasObservers { get { return _observers.Count > 0; } }

        public void OnNext(T value)
        {
            if (_stopped) return;
            foreach (var o in _observers.ToArray()) o.OnNext(value);
        }

        public void OnError(Exception error)
        {
            if (_stopped) return;
            _stopped = true; _error = error;
            var copy = _observers.ToArray(); _observers.Clear();
            foreach (var o in copy) o.OnError(error);
        }

        public void OnCompleted()
        {
            if (_stopped) return;
            _stopped = true;
            var copy = _observers.ToArray(); _observers.Clear();
            foreach (var o in copy) o.OnCompleted();
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (_disposed) throw new ObjectDisposedException("Subject");
            if (_stopped)
            {
                if (_error != null) observer.OnError(_error); else observer.OnCompleted();
                return Disposable.Empty;
            }
            _observers.Add(observer);
            return Disposable.Create(() => _observers.Remove(observer));
        }

        public void Dispose() { _disposed = true; _stopped = true; _observers.Clear(); }
    }

    public static class Observable
    {
        public static IObservable<T> Create<T>(Func<IObserver<T>, IDisposable> subscribe) { return new AnonymousObservable<T>(subscribe); }
    }
}

/// <summary>
/// The operators and Subscribe overloads, in the global namespace: src calls them on the kernel's
/// streams from files that import UniRx and from files that import only System and uFrame.Kernel.
/// </summary>
public static class ObservableOperators
{
    public static UniRx.IObservable<T> Where<T>(this UniRx.IObservable<T> source, Func<T, bool> predicate)
    {
        // An exception thrown by the predicate reaches whoever sent the value, unlike UniRx, which
        // passes it to the observer's OnError. Select's selector behaves the same way here.
        return UniRx.Observable.Create<T>(o => source.Subscribe(new UniRx.AnonymousObserver<T>(x => { if (predicate(x)) o.OnNext(x); }, o.OnError, o.OnCompleted)));
    }

    public static UniRx.IObservable<R> Select<T, R>(this UniRx.IObservable<T> source, Func<T, R> selector)
    {
        return UniRx.Observable.Create<R>(o => source.Subscribe(new UniRx.AnonymousObserver<T>(x => o.OnNext(selector(x)), o.OnError, o.OnCompleted)));
    }

    /// <summary>The first value only, then completes.</summary>
    public static UniRx.IObservable<T> First<T>(this UniRx.IObservable<T> source)
    {
        // A source that completes without sending a value completes here too, with nothing sent,
        // unlike UniRx's First, which sends an InvalidOperationException through OnError.
        return UniRx.Observable.Create<T>(o =>
        {
            IDisposable sub = null; bool done = false;
            sub = source.Subscribe(new UniRx.AnonymousObserver<T>(x =>
            {
                if (done) return;
                done = true; o.OnNext(x); o.OnCompleted();
                if (sub != null) sub.Dispose();
            }, o.OnError, o.OnCompleted));
            if (done) sub.Dispose();
            return UniRx.Disposable.Create(() => sub.Dispose());
        });
    }

    public static IDisposable Subscribe<T>(this UniRx.IObservable<T> source)
    {
        return source.Subscribe(new UniRx.AnonymousObserver<T>(null, null, null));
    }

    public static IDisposable Subscribe<T>(this UniRx.IObservable<T> source, Action<T> onNext)
    {
        return source.Subscribe(new UniRx.AnonymousObserver<T>(onNext, null, null));
    }

    public static IDisposable Subscribe<T>(this UniRx.IObservable<T> source, Action<T> onNext, Action<Exception> onError)
    {
        return source.Subscribe(new UniRx.AnonymousObserver<T>(onNext, onError, null));
    }

    public static IDisposable Subscribe<T>(this UniRx.IObservable<T> source, Action<T> onNext, Action onCompleted)
    {
        return source.Subscribe(new UniRx.AnonymousObserver<T>(onNext, null, onCompleted));
    }

    public static IDisposable Subscribe<T>(this UniRx.IObservable<T> source, Action<T> onNext, Action<Exception> onError, Action onCompleted)
    {
        return source.Subscribe(new UniRx.AnonymousObserver<T>(onNext, onError, onCompleted));
    }
}
