/*
 * Declares an abstract MonoBehaviour base whose protected constructor only subclasses can call.
 */
using UnityEngine;

public abstract class AutoSingletonManager : MonoBehaviour {
    protected AutoSingletonManager() { }
}
