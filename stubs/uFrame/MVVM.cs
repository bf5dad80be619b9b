// Stand-in for uFrame MVVM (view models, properties, command signals, controllers, view model
// managers, views and their bindings): a small working replacement written for this project from
// its callers in src and the generated code's patterns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Serialization;
using UniRx;
using UnityEngine;

namespace uFrame.MVVM
{
    public interface IObservableProperty
    {
        string PropertyName { get; }
        object ObjectValue { get; set; }
        Type ValueType { get; }
        IDisposable SubscribeInternal(Action<object> changed);
    }

    /// <summary>A view model property: tells its subscribers each time it is set.</summary>
    public class P<T> : IObservableProperty, UniRx.IObservable<T>
    {
        T _value;
        readonly Subject<T> _changes = new Subject<T>();
        public ViewModel Owner { get; private set; }
        public string PropertyName { get; private set; }
        public T LastValue { get; private set; }

        public P() { }
        public P(T value) { _value = value; }
        public P(ViewModel owner, string propertyName) { Owner = owner; PropertyName = propertyName; }

        public T Value
        {
            get { return _value; }
            set { LastValue = _value; _value = value; _changes.OnNext(value); }
        }

        public object ObjectValue { get { return _value; } set { Value = (T)value; } }
        public Type ValueType { get { return typeof(T); } }
        public IDisposable Subscribe(UniRx.IObserver<T> observer) { return _changes.Subscribe(observer); }
        public IDisposable SubscribeInternal(Action<object> changed) { return _changes.Subscribe(v => changed(v)); }
        public void OnNext(T value) { Value = value; }

        /// <summary>Recomputes this property now and whenever one of the dependents is set.</summary>
        public IDisposable ToComputed(Func<T> compute, params IObservableProperty[] dependents)
        {
            Value = compute();
            var all = new CompositeDisposable();
            foreach (var d in dependents) if (d != null) all.Add(d.SubscribeInternal(_ => Value = compute()));
            return all;
        }

        public override string ToString() { return _value == null ? "" : _value.ToString(); }
    }

    public interface IViewModelCommand
    {
        ViewModel Sender { get; set; }
    }

    public class ViewModelCommand : IViewModelCommand
    {
        public ViewModel Sender { get; set; }
    }

    public interface ISignal
    {
        Type SignalType { get; }
        void Publish(object data);
    }

    /// <summary>A command of a view model: its handler (set by the controller) runs, then its subscribers.</summary>
    public class Signal<T> : ISignal, UniRx.IObservable<T> where T : IViewModelCommand
    {
        readonly Subject<T> _executed = new Subject<T>();
        public ViewModel Sender { get; private set; }
        public Action<T> Action { get; set; }
        public Type SignalType { get { return typeof(T); } }

        public Signal(ViewModel sender) { Sender = sender; }
        public Signal(ViewModel sender, Action<T> action) { Sender = sender; Action = action; }

        public void OnNext(T value)
        {
            if (value.Sender == null) value.Sender = Sender;
            if (Action != null) Action(value);
            _executed.OnNext(value);
        }

        public void Publish(object data) { OnNext((T)data); }
        public IDisposable Subscribe(UniRx.IObserver<T> observer) { return _executed.Subscribe(observer); }
    }

    public class ViewModelCommandInfo
    {
        public string Name { get; set; }
        public ISignal Signal { get; set; }
        public Type ParameterType { get; set; }
        public ViewModelCommandInfo(string name, ISignal signal) { Name = name; Signal = signal; }
        public ViewModelCommandInfo(Type parameterType, string name, ISignal signal) : this(name, signal) { ParameterType = parameterType; }
    }

    public class ViewModelPropertyInfo
    {
        public IObservableProperty Property { get; set; }
        public bool IsElementProperty, IsCollectionProperty, IsEnum, IsComputed;
        public ViewModelPropertyInfo(IObservableProperty property, bool isElementProperty, bool isCollectionProperty, bool isEnum, bool isComputed = false)
        {
            Property = property; IsElementProperty = isElementProperty; IsCollectionProperty = isCollectionProperty; IsEnum = isEnum; IsComputed = isComputed;
        }
        /// <summary>A ModelCollection property: it has no single value, so Property stays null.</summary>
        public ViewModelPropertyInfo(IEnumerable collection, bool isElementProperty, bool isCollectionProperty, bool isEnum, bool isComputed = false)
        {
            IsElementProperty = isElementProperty; IsCollectionProperty = isCollectionProperty; IsEnum = isEnum; IsComputed = isComputed;
        }
    }

    public enum NotifyCollectionChangedAction { Add, Remove, Reset }

    public class NotifyCollectionChangedEventArgs
    {
        public NotifyCollectionChangedAction Action;
        public IList NewItems, OldItems;
    }

    /// <summary>A list of a view model that tells its subscribers what was added and removed.</summary>
    public class ModelCollection<T> : IList<T>
    {
        readonly List<T> _items = new List<T>();
        readonly Subject<NotifyCollectionChangedEventArgs> _changes = new Subject<NotifyCollectionChangedEventArgs>();
        public ViewModel Owner { get; private set; }
        public string PropertyName { get; private set; }

        public ModelCollection() { }
        public ModelCollection(ViewModel owner, string propertyName) { Owner = owner; PropertyName = propertyName; }

        public UniRx.IObservable<NotifyCollectionChangedEventArgs> Changes { get { return _changes; } }
        void Tell(NotifyCollectionChangedAction a, IList added, IList removed) { _changes.OnNext(new NotifyCollectionChangedEventArgs { Action = a, NewItems = added, OldItems = removed }); }

        public T this[int index] { get { return _items[index]; } set { var old = _items[index]; _items[index] = value; Tell(NotifyCollectionChangedAction.Remove, null, new List<T> { old }); Tell(NotifyCollectionChangedAction.Add, new List<T> { value }, null); } }
        public int Count { get { return _items.Count; } }
        public bool IsReadOnly { get { return false; } }
        public void Add(T item) { _items.Add(item); Tell(NotifyCollectionChangedAction.Add, new List<T> { item }, null); }
        public void AddRange(IEnumerable<T> items) { foreach (var i in items.ToList()) Add(i); }
        public void Insert(int index, T item) { _items.Insert(index, item); Tell(NotifyCollectionChangedAction.Add, new List<T> { item }, null); }
        public bool Remove(T item) { if (!_items.Remove(item)) return false; Tell(NotifyCollectionChangedAction.Remove, null, new List<T> { item }); return true; }
        public void RemoveAt(int index) { Remove(_items[index]); }
        public void Clear() { var old = _items.ToList(); _items.Clear(); Tell(NotifyCollectionChangedAction.Reset, null, old); }
        public bool Contains(T item) { return _items.Contains(item); }
        public int IndexOf(T item) { return _items.IndexOf(item); }
        public void CopyTo(T[] array, int arrayIndex) { _items.CopyTo(array, arrayIndex); }
        public IEnumerator<T> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    public abstract class ViewModel : IDisposableContainer, IDisposable
    {
        CompositeDisposable _disposer;
        List<ViewModelCommandInfo> _commands;
        List<ViewModelPropertyInfo> _properties;

        public ViewModel() { Bind(); }
        public ViewModel(IEventAggregator aggregator) { Aggregator = aggregator; Bind(); }

        public IEventAggregator Aggregator { get; set; }
        public virtual string Identifier { get; set; }
        public CompositeDisposable Disposer { get { return _disposer ?? (_disposer = new CompositeDisposable()); } set { _disposer = value; } }

        public virtual void Bind() { }
        public virtual void Read(ISerializerStream stream) { Identifier = stream.DeserializeString("Identifier"); }
        public virtual void Write(ISerializerStream stream) { stream.SerializeString("Identifier", Identifier); }
        protected virtual void FillCommands(List<ViewModelCommandInfo> list) { }
        protected virtual void FillProperties(List<ViewModelPropertyInfo> list) { }

        public List<ViewModelCommandInfo> Commands { get { if (_commands == null) FillCommands(_commands = new List<ViewModelCommandInfo>()); return _commands; } }
        public List<ViewModelPropertyInfo> Properties { get { if (_properties == null) FillProperties(_properties = new List<ViewModelPropertyInfo>()); return _properties; } }

        /// <summary>Runs a command through the signal of this view model that takes its type.</summary>
        public void Execute(IViewModelCommand command)
        {
            command.Sender = this;
            var signal = GetType().GetProperties().Where(p => typeof(ISignal).IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0)
                .Select(p => p.GetValue(this) as ISignal).FirstOrDefault(s => s != null && s.SignalType == command.GetType());
            if (signal != null) signal.Publish(command);
        }

        public void Publish(object evt) { Aggregator.Publish(evt); }
        public UniRx.IObservable<TEvent> OnEvent<TEvent>() { return Aggregator.GetEvent<TEvent>(); }

        public virtual void Dispose() { if (_disposer != null) _disposer.Dispose(); }
        public override string ToString() { return GetType().Name + "(" + Identifier + ")"; }
    }

    public interface IViewModelManager : IEnumerable<ViewModel>
    {
        void Add(ViewModel viewModel);
        void Remove(ViewModel viewModel);
    }

    public interface IViewModelManager<T> : IViewModelManager where T : ViewModel { }

    public class ViewModelManager<T> : IViewModelManager<T> where T : ViewModel
    {
        readonly List<ViewModel> _viewModels = new List<ViewModel>();
        public void Add(ViewModel viewModel) { if (!_viewModels.Contains(viewModel)) _viewModels.Add(viewModel); }
        public void Remove(ViewModel viewModel) { _viewModels.Remove(viewModel); }
        public IEnumerator<ViewModel> GetEnumerator() { return _viewModels.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Creates and initialises the view models of one type and handles their commands.</summary>
    public abstract class Controller : IDisposableContainer
    {
        CompositeDisposable _disposer;
        public CompositeDisposable Disposer { get { return _disposer ?? (_disposer = new CompositeDisposable()); } set { _disposer = value; } }

        [Inject] public IUFrameContainer Container { get; set; }
        [Inject] public IEventAggregator EventAggregator { get; set; }

        public virtual void Setup() { }
        public virtual void Initialize(ViewModel viewModel) { }
        public virtual ViewModel CreateEmpty() { throw new NotSupportedException(GetType().Name + " makes no view model"); }
        public virtual void DisposingViewModel(ViewModel viewModel) { }

        public ViewModel Create(string identifier)
        {
            var vm = CreateEmpty();
            vm.Identifier = identifier;
            Initialize(vm);
            return vm;
        }
        public ViewModel Create() { return Create(Guid.NewGuid().ToString()); }

        public UniRx.IObservable<TEvent> OnEvent<TEvent>() { return EventAggregator.GetEvent<TEvent>(); }
        public void Publish(object evt) { EventAggregator.Publish(evt); }
    }

    public static class MVVMKernelExtensions
    {
        static readonly List<ViewModel> pending = new List<ViewModel>();

        static string ManagerName(Type viewModelType) { var n = viewModelType.Name; return n.EndsWith("ViewModel") ? n.Substring(0, n.Length - "ViewModel".Length) : n; }

        public static void RegisterViewModelManager<T>(this IUFrameContainer container, IViewModelManager<T> manager) where T : ViewModel
        {
            container.RegisterInstance<IViewModelManager>(manager, ManagerName(typeof(T)));
            container.RegisterInstance<IViewModelManager<T>>(manager);
        }

        public static void RegisterController<T>(this IUFrameContainer container, T controller) where T : Controller
        {
            container.RegisterInstance<Controller>(controller, typeof(T).Name, false);
            container.RegisterInstance(typeof(T), controller, null, false);
        }

        public static void RegisterViewModel<T>(this IUFrameContainer container, T viewModel, string name) where T : ViewModel
        {
            container.RegisterInstance<T>(viewModel, name, false);
            container.RegisterInstance<ViewModel>(viewModel, name, false);
        }

        /// <summary>A named view model made by a loader; its controller initialises it once the kernel has injected the controllers.</summary>
        public static T CreateViewModel<T>(this ISystemLoader loader, string identifier) where T : ViewModel
        {
            var vm = (T)Activator.CreateInstance(typeof(T), uFrameKernel.EventAggregator);
            vm.Identifier = identifier;
            pending.Add(vm);
            return vm;
        }

        public static Controller ControllerFor(IUFrameContainer container, Type viewModelType)
        {
            for (var t = viewModelType; t != null && t != typeof(ViewModel); t = t.BaseType)
            {
                var c = container.Resolve<Controller>(ManagerName(t) + "Controller");
                if (c != null) return c;
            }
            return null;
        }

        /// <summary>Called by the kernel after injection: the named view models get their controller's Initialize.</summary>
        public static void InitializeNamedViewModels(IUFrameContainer container)
        {
            var list = pending.ToList();
            pending.Clear();
            foreach (var vm in list)
            {
                var c = ControllerFor(container, vm.GetType());
                if (c != null) c.Initialize(vm);
            }
        }
    }

    public class ViewCreatedEvent
    {
        public ViewBase View;
        public bool IsInstantiated;
    }

    public class ViewDestroyedEvent
    {
        public ViewBase View;
    }

    /// <summary>A view: bound to its view model once the kernel is loaded (see Services.ViewService).</summary>
    public class ViewBase : uFrameComponent
    {
        public string _id;
        public bool _disposeOnDestroy;
        ViewModel _viewModel;

        /// <summary>Generated views name the view service as Services.ViewService from inside the view.</summary>
        protected static class Services
        {
            public static class ViewService
            {
                public static ViewModel FetchViewModel(ViewBase view) { return uFrame.MVVM.Services.ViewService.FetchViewModel(view); }
                public static void BindView(ViewBase view) { uFrame.MVVM.Services.ViewService.BindView(view); }
            }
        }

        public virtual string DefaultIdentifier { get { return ViewModelType.Name + "_" + GetInstanceID(); } }
        public virtual Type ViewModelType { get { return typeof(ViewModel); } }
        public string Identifier { get { return string.IsNullOrEmpty(_id) ? DefaultIdentifier : _id; } set { _id = value; } }
        public bool IsBound { get; private set; }

        public ViewModel ViewModelObject
        {
            get { return _viewModel; }
            set
            {
                if (_viewModel == value) return;
                _viewModel = value;
                if (IsBound) { IsBound = false; Disposer.Clear(); }
                if (value != null && uFrameKernel.IsKernelLoaded) SetupBindings();
            }
        }

        protected virtual void InitializeViewModel(ViewModel model) { }
        internal void InitializeViewModelInternal(ViewModel model) { InitializeViewModel(model); }

        public virtual void Bind() { }
        public virtual void AfterBind() { }
        public virtual void Unbind() { IsBound = false; Disposer.Clear(); }

        internal void SetupBindings()
        {
            if (IsBound || _viewModel == null) return;
            IsBound = true;
            Bind();
            AfterBind();
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            Services.ViewService.BindView(this);
        }

        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }
        public virtual void Update() { }

        protected override void OnDestroy()
        {
            if (uFrameKernel.IsKernelLoaded) Publish(new ViewDestroyedEvent { View = this });
            base.OnDestroy();
            if (_disposeOnDestroy && _viewModel != null) _viewModel.Dispose();
        }

        // ---- bindings ----

        public IDisposable BindProperty<T>(P<T> property, Action<T> changed, bool onlyWhenChanged = true)
        {
            changed(property.Value);
            var d = property.Subscribe(v => { if (!onlyWhenChanged || !Equals(property.LastValue, v)) changed(v); });
            Disposer.Add(d);
            return d;
        }

        public IDisposable BindProperty<T>(ViewBase view, P<T> property, Action<T> changed, bool onlyWhenChanged = true) { return view.BindProperty(property, changed, onlyWhenChanged); }

        public IDisposable BindCommandExecuted<T>(Signal<T> signal, Action<T> executed) where T : IViewModelCommand
        {
            var d = signal.Subscribe(executed);
            Disposer.Add(d);
            return d;
        }

        public IDisposable BindButtonToCommand<T>(UnityEngine.UI.Button button, Signal<T> signal) where T : IViewModelCommand, new()
        {
            UnityEngine.Events.UnityAction act = () => signal.OnNext(new T());
            button.onClick.AddListener(act);
            var d = Disposable.Create(() => button.onClick.RemoveListener(act));
            Disposer.Add(d);
            return d;
        }

        public IDisposable BindButtonToHandler(UnityEngine.UI.Button button, Action handler)
        {
            UnityEngine.Events.UnityAction act = () => handler();
            button.onClick.AddListener(act);
            var d = Disposable.Create(() => button.onClick.RemoveListener(act));
            Disposer.Add(d);
            return d;
        }

        public IDisposable BindToggleToHandler(UnityEngine.UI.Toggle toggle, Action<bool> handler)
        {
            UnityEngine.Events.UnityAction<bool> act = v => handler(v);
            toggle.onValueChanged.AddListener(act);
            var d = Disposable.Create(() => toggle.onValueChanged.RemoveListener(act));
            Disposer.Add(d);
            return d;
        }

        /// <summary>One view per item of the collection, made by createView, under parent (this view when
        /// null). With viewFirst, the views already under parent come first: their view models join the collection.</summary>
        public IDisposable BindToViewCollection<T>(ModelCollection<T> collection, Func<ViewModel, ViewBase> createView,
            Action<ViewBase> added, Action<ViewBase> removed, Transform parent, bool viewFirst = false) where T : ViewModel
        {
            var views = new Dictionary<ViewModel, ViewBase>();
            Action<T> add = vm =>
            {
                var v = createView(vm);
                if (v == null) return;
                v.transform.SetParent(parent ?? transform, false);
                views[vm] = v;
                if (added != null) added(v);
            };
            Action<ViewModel> remove = vm =>
            {
                ViewBase v;
                if (!views.TryGetValue(vm, out v)) return;
                views.Remove(vm);
                if (removed != null) removed(v);
                if (v) Destroy(v.gameObject);
            };
            if (viewFirst)
                foreach (var v in (parent ?? transform).GetComponentsInChildren<ViewBase>(true).Where(v => v != this))
                {
                    var vm = Services.ViewService.FetchViewModel(v) as T;
                    if (vm == null || views.ContainsKey(vm)) continue;
                    views[vm] = v;
                    if (!collection.Contains(vm)) collection.Add(vm);
                    if (added != null) added(v);
                }
            foreach (var vm in collection.ToList()) if (!views.ContainsKey(vm)) add(vm);
            var d = collection.Changes.Subscribe(e =>
            {
                if (e.OldItems != null) foreach (ViewModel vm in e.OldItems) remove(vm);
                if (e.NewItems != null) foreach (T vm in e.NewItems) if (!views.ContainsKey(vm)) add(vm);
            });
            Disposer.Add(d);
            return d;
        }

        /// <summary>Instantiates the prefab named after the view model's type (Resources), bound to that view model.</summary>
        public ViewBase InstantiateView(ViewModel model)
        {
            var name = model.GetType().Name;
            if (name.EndsWith("ViewModel")) name = name.Substring(0, name.Length - "ViewModel".Length);
            var prefab = Resources.Load<GameObject>(name);
            var go = Instantiate(prefab, transform);
            var view = go.GetComponent<ViewBase>();
            if (view != null) view.ViewModelObject = model;
            return view;
        }
    }

    /// <summary>A component beside a view that works on the same view model.</summary>
    public class ViewComponent : uFrameComponent
    {
        ViewBase _view;
        public ViewBase View { get { return _view ? _view : (_view = GetComponent<ViewBase>()); } set { _view = value; } }
        public virtual void Awake() { }
        public virtual void Bind(ViewBase view) { }
    }
}

namespace uFrame.MVVM.Bindings
{
    public static class ViewBindings
    {
        public static T EnsureComponent<T>(GameObject go) where T : Component { return go.GetComponent<T>() ?? go.AddComponent<T>(); }
    }
}

namespace uFrame.MVVM.Services
{
    /// <summary>Binds each view to its view model: the named instance of its identifier, else one
    /// its controller makes; then publishes ViewCreatedEvent.</summary>
    public static class ViewService
    {
        public static ViewModel FetchViewModel(ViewBase view)
        {
            if (view.ViewModelObject == null) BindView(view);
            return view.ViewModelObject;
        }

        public static void BindView(ViewBase view)
        {
            var container = uFrameKernel.Container;
            if (view.ViewModelObject == null)
            {
                var vm = container.Resolve(view.ViewModelType, view.Identifier, true) as ViewModel;
                if (vm == null)
                {
                    var controller = MVVMKernelExtensions.ControllerFor(container, view.ViewModelType);
                    vm = controller != null ? controller.CreateEmpty() : (ViewModel)Activator.CreateInstance(view.ViewModelType, uFrameKernel.EventAggregator);
                    vm.Identifier = view.Identifier;
                    view.InitializeViewModelInternal(vm);
                    if (controller != null) controller.Initialize(vm);
                }
                view.ViewModelObject = vm;
            }
            view.SetupBindings();
            uFrameKernel.EventAggregator.Publish(new ViewCreatedEvent { View = view });
        }
    }
}
