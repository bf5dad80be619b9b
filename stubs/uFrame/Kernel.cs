// Stand-in for uFrame's kernel: a small working replacement written for this project from its
// callers in src. Boot order: system loaders Load, services registered, injection, Setup on
// services and controllers, Loaded, KernelLoadedEvent, GameReadyEvent. Events go through the
// project's own EventAggregator (src/uFrame/Kernel/eventaggregator.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using UniRx;
using UnityEngine;

namespace uFrame.Kernel
{
    public interface IEventAggregator
    {
        UniRx.IObservable<TEvent> GetEvent<TEvent>();
        void Publish<TEvent>(TEvent evt);
    }

    public interface IDisposableContainer
    {
        CompositeDisposable Disposer { get; set; }
    }

    public class KernelLoadedEvent { public uFrameKernel Kernel; }
    public class GameReadyEvent { }
    public class SystemsLoadedEvent { public uFrameKernel Kernel; }
    public class ServiceLoaderEvent { public ISystemService Service; }

    public interface ISystemLoader
    {
        IUFrameContainer Container { get; set; }
        IEventAggregator EventAggregator { get; set; }
        void Load();
    }

    public interface ISystemService : IDisposable
    {
        void Setup();
        IEnumerator SetupAsync();
        void Loaded();
    }

    /// <summary>A component of the game that gets its [Inject] members and takes part in the kernel's events once it is loaded.</summary>
    public class uFrameComponent : MonoBehaviour, IDisposableContainer
    {
        CompositeDisposable _disposer;
        public CompositeDisposable Disposer { get { return _disposer ?? (_disposer = new CompositeDisposable()); } set { _disposer = value; } }

        protected IEventAggregator EventAggregator { get { return uFrameKernel.EventAggregator; } }

        public UniRx.IObservable<TEvent> OnEvent<TEvent>() { return uFrameKernel.EventAggregator.GetEvent<TEvent>(); }
        public void Publish(object evt) { uFrameKernel.EventAggregator.Publish(evt); }

        protected virtual IEnumerator Start()
        {
            while (!uFrameKernel.IsKernelLoaded) yield return null;
            KernelLoading();
            uFrameKernel.Container.Inject(this);
            KernelLoaded();
        }

        public virtual void KernelLoading() { }
        public virtual void KernelLoaded() { }

        protected virtual void OnDestroy() { if (_disposer != null) _disposer.Dispose(); }
    }

    public class SystemLoader : MonoBehaviour, ISystemLoader
    {
        public IUFrameContainer Container { get; set; }
        public IEventAggregator EventAggregator { get; set; }
        public virtual void Load() { }
    }

    public class SystemServiceMonoBehavior : uFrameComponent, ISystemService
    {
        public virtual void Setup() { }
        public virtual IEnumerator SetupAsync() { yield break; }
        public virtual void Loaded() { }
        public void Dispose() { Disposer.Dispose(); }
        protected override IEnumerator Start() { yield break; }
    }

    /// <summary>
    /// The root object of the game: loads the systems and services on its children, then tells
    /// the loaded scenes. Everything the game registers goes into its one container.
    /// </summary>
    public class uFrameKernel : MonoBehaviour
    {
        static IUFrameContainer _container;
        static IEventAggregator _eventAggregator;

        public static uFrameKernel Instance { get; private set; }
        public static bool IsKernelLoaded { get; private set; }
        public static IUFrameContainer Container { get { return _container ?? (_container = new UFrameContainer()); } }
        public static IEventAggregator EventAggregator
        {
            get
            {
                if (_eventAggregator == null) { _eventAggregator = new EventAggregator(); Container.RegisterInstance<IEventAggregator>(_eventAggregator); }
                return _eventAggregator;
            }
        }

        readonly List<ISystemService> _services = new List<ISystemService>();
        readonly List<ISystemLoader> _systemLoaders = new List<ISystemLoader>();
        public List<ISystemService> Services { get { return _services; } }
        public List<ISystemLoader> SystemLoaders { get { return _systemLoaders; } }

        public UniRx.IObservable<TEvent> OnEvent<TEvent>() { return EventAggregator.GetEvent<TEvent>(); }
        public void Publish(object evt) { EventAggregator.Publish(evt); }

        /// <summary>Drops the static kernel state, for a fresh start of the game.</summary>
        public static void DestroyKernel()
        {
            Instance = null; IsKernelLoaded = false; _container = null; _eventAggregator = null;
        }

        void Awake()
        {
            if (Instance != null && Instance != this) { Destroy(gameObject); return; }
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        IEnumerator Start()
        {
            var container = Container;
            var aggregator = EventAggregator;
            container.RegisterInstance<uFrameKernel>(this);

            foreach (var loader in GetComponentsInChildren<ISystemLoader>(true))
            {
                loader.Container = container;
                loader.EventAggregator = aggregator;
                container.Inject(loader);
                loader.Load();
                _systemLoaders.Add(loader);
                Debug.Log("Loaded system " + loader.GetType().Name);
            }

            foreach (var service in GetComponentsInChildren<ISystemService>(true))
            {
                container.RegisterInstance(service.GetType(), service, null, false);
                container.RegisterInstance<ISystemService>(service, service.GetType().Name, false);
                _services.Add(service);
            }
            foreach (var s in _services) container.Inject(s);
            foreach (var c in container.ResolveAll<uFrame.MVVM.Controller>()) container.Inject(c);
            uFrame.MVVM.MVVMKernelExtensions.InitializeNamedViewModels(container);

            foreach (var s in _services)
            {
                s.Setup();
                yield return StartCoroutine(s.SetupAsync());
                Debug.Log("Set up service " + s.GetType().Name);
            }
            foreach (var c in container.ResolveAll<uFrame.MVVM.Controller>()) c.Setup();
            aggregator.Publish(new SystemsLoadedEvent { Kernel = this });

            foreach (var s in _services) s.Loaded();
            IsKernelLoaded = true;
            aggregator.Publish(new KernelLoadedEvent { Kernel = this });
            Debug.Log("KernelLoadedEvent");
            yield return null;
            aggregator.Publish(new GameReadyEvent());
            Debug.Log("GameReadyEvent");
        }
    }
}

/// <summary>
/// DisposeWith in the global namespace: src calls it from files that import uFrame.Kernel, UniRx,
/// or neither.
/// </summary>
public static class DisposableContainerExtensions
{
    public static T DisposeWith<T>(this T disposable, uFrame.Kernel.IDisposableContainer container) where T : System.IDisposable
    {
        container.Disposer.Add(disposable);
        return disposable;
    }
}
