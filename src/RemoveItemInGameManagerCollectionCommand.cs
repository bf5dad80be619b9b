using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;

/// <summary>
/// Removes Item from the game manager collection named by CollectionType. Published by objects
/// that leave the field; the game manager controller forwards it to the game manager.
/// </summary>
[Serializable]
[uFrameCommand]
public class RemoveItemInGameManagerCollectionCommand : ViewModelCommand
{
    [SerializeField]
    private GameObject _Item;

    [SerializeField]
    private CollectionType _CollectionType;

    public GameObject Item
    {
        get { return _Item; }
        set { _Item = value; }
    }

    public CollectionType CollectionType
    {
        get { return _CollectionType; }
        set { _CollectionType = value; }
    }
}
