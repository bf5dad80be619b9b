/*
 * Command deriving from ViewModelCommand whose only payload is a GameObject, exposed through an
 * unvalidated property.
 */
using uFrame.MVVM;
using UnityEngine;


public class SetupObjectCommand : ViewModelCommand
{
    private GameObject _Argument;

    public GameObject Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }

}
