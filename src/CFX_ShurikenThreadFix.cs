using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Turns off emission on every child system for one frame, then turns it back on and restarts them.
/// </summary>
public class CFX_ShurikenThreadFix : MonoBehaviour
{
    ParticleSystem[] systems;
    ParticleSystem.EmissionModule[] systemsEmitModule;

    void OnEnable()
    {
        //Retrieve all children particles systems
        systems = GetComponentsInChildren<ParticleSystem>();

        systemsEmitModule = new ParticleSystem.EmissionModule[systems.Length];
        for (int i = 0; i < systems.Length; i++)
        {
            // EmissionModule is a handle struct, so setting enabled on the stored copy still
            // changes the system.
            systemsEmitModule[i] = systems[i].emission;
            //disable all emission to prevent a potential issue with dynamicem prefab
            systemsEmitModule[i].enabled = false;
        }
        //a frame must be waited if emission is disabled
        //otherwise the glitch would still be visible under unity 5.3
        StartCoroutine("WaitFrame"); //Must wait a frame to handle disabled emissions
    }

    IEnumerator WaitFrame()
    {
        yield return null;
        for (int i = 0; i < systems.Length; i++)
        {
            //re-enables the emission module
            systemsEmitModule[i].enabled = true;
            systems[i].Play(true);
        }
    }
}
