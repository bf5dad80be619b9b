/*
 * Holds the game manager's state in observable properties and signals that only exist once Bind
 * creates them, so every wrapper property and Execute method needs Bind to have run first. Write
 * stores GameStatus and PrevGameStatus as ints and Read casts them back, in the same order.
 * EventManager goes through the stream only when the stream is deep. The three GameObject
 * collections are neither serialized nor listed in FillProperties. FillCommands and FillProperties
 * publish the two signals and the three P properties to the framework.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;

/// <summary>
/// View model of the game manager: the current and previous game status, the event manager, and
/// the characters, items and portals placed in the current level.
/// </summary>
public class GameManagerViewModelBase : uFrame.MVVM.ViewModel
{
    /// <summary>
    /// Null until Bind runs. GameStatus reads and writes through this field, so touching GameStatus
    /// earlier throws NullReferenceException.
    /// </summary>
    private P<GameStatus> _GameStatusProperty;

    private P<GameStatus> _PrevGameStatusProperty;

    private P<EventManagerViewModel> _EventManagerProperty;

    private ModelCollection<GameObject> _CharacterCollection;

    private ModelCollection<GameObject> _ItemCollection;

    private ModelCollection<GameObject> _PortalCollection;

    private Signal<ResetCollectionCommand> _ResetCollection;

    private Signal<RemoveItemInGameManagerCollectionCommand> _RemoveItemInGameManagerCollection;

    public GameManagerViewModelBase(uFrame.Kernel.IEventAggregator aggregator) :
            base(aggregator)
    {
    }

    public virtual P<GameStatus> GameStatusProperty
    {
        get { return _GameStatusProperty; }
        set { _GameStatusProperty = value; }
    }

    public virtual P<GameStatus> PrevGameStatusProperty
    {
        get { return _PrevGameStatusProperty; }
        set { _PrevGameStatusProperty = value; }
    }

    public virtual P<EventManagerViewModel> EventManagerProperty
    {
        get { return _EventManagerProperty; }
        set { _EventManagerProperty = value; }
    }

    /// <summary>
    /// This is a plain-value view of GameStatusProperty.Value. It uses whichever P instance is
    /// current, so assigning GameStatusProperty redirects it.
    /// </summary>
    public virtual GameStatus GameStatus
    {
        get { return GameStatusProperty.Value; }
        set { GameStatusProperty.Value = value; }
    }

    public virtual GameStatus PrevGameStatus
    {
        get { return PrevGameStatusProperty.Value; }
        set { PrevGameStatusProperty.Value = value; }
    }

    public virtual EventManagerViewModel EventManager
    {
        get { return EventManagerProperty.Value; }
        set { EventManagerProperty.Value = value; }
    }

    public virtual ModelCollection<GameObject> CharacterCollection
    {
        get { return _CharacterCollection; }
        set { _CharacterCollection = value; }
    }

    public virtual ModelCollection<GameObject> ItemCollection
    {
        get { return _ItemCollection; }
        set { _ItemCollection = value; }
    }

    public virtual ModelCollection<GameObject> PortalCollection
    {
        get { return _PortalCollection; }
        set { _PortalCollection = value; }
    }

    public virtual uFrame.MVVM.Signal<ResetCollectionCommand> ResetCollection
    {
        get { return _ResetCollection; }
        set { _ResetCollection = value; }
    }

    public virtual uFrame.MVVM.Signal<RemoveItemInGameManagerCollectionCommand> RemoveItemInGameManagerCollection
    {
        get { return _RemoveItemInGameManagerCollection; }
        set { _RemoveItemInGameManagerCollection = value; }
    }

    public override void Bind()
    {
        base.Bind();
        // Each Bind replaces both signals and every P and ModelCollection with new objects.
        // References taken to the previous instances, including anything subscribed to them, are
        // not carried over.
        this.ResetCollection = new uFrame.MVVM.Signal<ResetCollectionCommand>(this);
        this.RemoveItemInGameManagerCollection = new uFrame.MVVM.Signal<RemoveItemInGameManagerCollectionCommand>(this);
        // These name strings equal the public wrapper property names and the keys that Read and
        // Write use.
        this._GameStatusProperty = new uFrame.MVVM.P<GameStatus>(this, "GameStatus");
        this._PrevGameStatusProperty = new uFrame.MVVM.P<GameStatus>(this, "PrevGameStatus");
        this._EventManagerProperty = new uFrame.MVVM.P<EventManagerViewModel>(this, "EventManager");
        // Each Bind starts the three collections empty.
        this._CharacterCollection = new ModelCollection<GameObject>(this, "CharacterCollection");
        this._ItemCollection = new ModelCollection<GameObject>(this, "ItemCollection");
        this._PortalCollection = new ModelCollection<GameObject>(this, "PortalCollection");
    }

    public virtual void ExecuteResetCollection()
    {
        // Builds a fresh command with no payload, which is why FillCommands declares this signal's
        // parameter type as void.
        ResetCollection.OnNext(new ResetCollectionCommand());
    }

    /// <summary>
    /// Takes a ready-made command, since it carries the item and the collection type.
    /// </summary>
    public virtual void Execute(RemoveItemInGameManagerCollectionCommand argument)
    {
        RemoveItemInGameManagerCollection.OnNext(argument);
    }

    /// <summary>
    /// Deserializes the viewmodel from the stream
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        // The stored int is cast straight to GameStatus with no range check. Renumbering or
        // reordering the GameStatus members therefore changes what previously saved ints mean.
        this.GameStatus = (GameStatus)stream.DeserializeInt("GameStatus");
        this.PrevGameStatus = (GameStatus)stream.DeserializeInt("PrevGameStatus");
        // On a shallow stream, EventManager keeps its current value; it is not cleared.
        if (stream.DeepSerialize)
        {
            EventManager = stream.DeserializeObject<EventManagerViewModel>("EventManager");
        }
    }

    /// <summary>
    /// Serializes the viewmodel to the stream
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        // Written in the same key order that Read reads them back.
        stream.SerializeInt("GameStatus", (int)this.GameStatus);
        stream.SerializeInt("PrevGameStatus", (int)this.PrevGameStatus);
        if (stream.DeepSerialize)
        {
            stream.SerializeObject("EventManager", EventManager);
        }
    }

    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // ResetCollection takes no argument because ExecuteResetCollection makes its own command.
        // The removal signal instead carries the caller's command object unchanged.
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("ResetCollection", this.ResetCollection) { ParameterType = typeof(void) });
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("RemoveItemInGameManagerCollection", this.RemoveItemInGameManagerCollection) { ParameterType = typeof(RemoveItemInGameManagerCollectionCommand) });
    }

    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The second flag is set only for EventManager, the one property holding a view model. The
        // fourth flag is set only for the two enum-typed status properties.
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_GameStatusProperty, false, false, true, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_PrevGameStatusProperty, false, false, true, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_EventManagerProperty, true, false, false, false));
    }
}
