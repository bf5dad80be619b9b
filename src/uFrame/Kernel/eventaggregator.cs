using System;
using UniRx;

namespace uFrame.Kernel
{
    /// <summary>
    /// Centralises event handling in any application.
    /// </summary>
    public class EventAggregator : global::UniRx.IObserver<object>, IEventAggregator
    {
        // Indicates whether the instance has already been disposed.
        private bool isDisposed;

        // Stream of all published events.
        // It's a Subject so any published events are sent to all subscribed observers for the TEvent stream.
        private readonly Subject<object> eventsSubject = new Subject<object>();

        /// <summary>
        ///   Returns an observer that provides access to all of the events that
        ///   are of type <typeparamref name="TEvent"/> that are published by the aggregator.
        /// </summary>
        public global::UniRx.IObservable<TEvent> GetEvent<TEvent>()
        {
            // For each published event, see if it's the type that's being observed so we can pass it down stream.
            return this.eventsSubject.Where(e => e is TEvent)
                                     .Select(e => (TEvent)e);
        }

        /// <summary>
        ///   Sends an event.
        /// </summary>
        public void Publish<TEvent>(TEvent evt)
        {
            // Delivered synchronously to every current subscriber whose filter matches the runtime
            // type.
            this.eventsSubject.OnNext(evt);
        }

        /// <summary>
        ///   Disposes all resources used by the class.
        /// </summary>
        public void Dispose()
        {
            // Repeat calls are ignored because of the isDisposed check.
            this.Dispose(true);
        }

        /// <summary>
        ///   Disposes all resources used by the class.
        ///   This method is virtual to allow inheritors
        ///   to dispose additional resources.
        /// </summary>
        /// <param name="disposing">
        ///    Dispose managed resources here.
        ///    This is the case when the Dispose method has
        ///    been called by the client code.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (this.isDisposed)
            {
                return;
            }

            // Ends the subject, so later publish or subscribe calls on it are not served.
            this.eventsSubject.Dispose();
            this.isDisposed = true;
        }


        public void OnCompleted()
        {
            // Completing the shared subject ends every GetEvent stream at once.
            this.eventsSubject.OnCompleted();
        }

        public void OnError(Exception error)
        {
            // An error terminates the shared subject, so all subscribers stop receiving events
            // afterwards.
            this.eventsSubject.OnError(error);
        }

        public void OnNext(object value)
        {
            // Raw observer entry point; behaves like Publish with no compile-time type.
            this.eventsSubject.OnNext(value);
        }

        public IDisposable Subscribe(global::UniRx.IObserver<object> observer)
        {
            // Receives every event unfiltered, unlike GetEvent.
            return this.eventsSubject.Subscribe(observer);
        }
    }
}
