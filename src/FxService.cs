/*
 * Spawns particle effects from prefabs under Resources/DirectionFx, either at a remapped position
 * under a shared FxRoot object or parented to a target, and records each kept instance in one
 * list. Control commands find effects in that list by name to play or stop them, and a clear
 * command destroys and forgets them all. Setup must run before any handler, since it creates the
 * root and the list.
 */
using UnityEngine;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using UnityEngine.UI;
using uFrame.IOC;

//@Service FxService
public class FxService : FxServiceBase
{
    private GameObject _fxRoot;

    private List<GameObject> _fxList;
	
    public override void Setup()
    {
        base.Setup();

        _fxRoot = new GameObject("FxRoot");
        _fxRoot.transform.position = Vector3.zero;

        _fxList = new List<GameObject>();

        OnEvent<LevelEndReadyEvent>().Where(a => a.State == LevelEndReadyEventState.End)
            .Subscribe(_ => {
                // This override reads no field of the command, so null is passed when a
                // level-end-ready event reports End.
                ClearFxCommandHandler(null);
            })
            .DisposeWith(this);
    }

    public override void GenerateFxCommandHandler(GenerateFxCommand data)
    {
        base.GenerateFxCommandHandler(data);

        GameObject prefab = Resources.Load<GameObject>("DirectionFx/" + data.fxName);

        // A missing prefab is skipped silently; nothing is spawned or recorded.
        if (prefab == null)
            return;

        GameObject fx = Instantiate(prefab);

        if (data.playOnAwake)
            fx.SetActive(true);
        else
            fx.SetActive(false);
        
        fx.name = data.name;
        // The input z is ignored and the offset is added to the prefab's own position: for
        // position (3, 1, 5) the offset is x 2, y 2, z 3.99.
        Vector3 fixedZPosition = Vector3.zero;
        fixedZPosition.x = data.position.x - data.position.y;
        fixedZPosition.y = (data.position.x + data.position.y) / 2;
        fixedZPosition.z = data.position.x + data.position.y - 0.01f;

        fx.transform.position += fixedZPosition;

        ParticleLooper looper = fx.GetComponent<ParticleLooper>();
        // Effects without a ParticleLooper are destroyed and not tracked.
        if (looper != null)
            looper.loopDelay = data.loopDelay;
        else
        {
            Destroy(fx);
            return;
        }
        
        fx.transform.SetParent(_fxRoot.transform);
        _fxList.Add(fx);
    }

    public override void GenerateFxToTargetCommandHandler(GenerateFxToTargetCommand data)
    {
        base.GenerateFxToTargetCommandHandler(data);

        GameObject prefab = Resources.Load<GameObject>("DirectionFx/" + data.fxName);

        if (prefab == null)
            return;

        GameObject fx = Instantiate(prefab);
        
        if (data.playOnAwake)
            fx.SetActive(true);
        else
            fx.SetActive(false);
        
        fx.name = data.name;
        ParticleLooper looper = fx.GetComponent<ParticleLooper>();
        var psComponent = fx.GetComponent<ParticleSystem>();

        // A looping ParticleSystem is kept as is; a non-looping one needs a looper or it is
        // destroyed.
        if (psComponent.loop)
        {
            //Do nothing
        }
        else if (looper != null)
            looper.loopDelay = data.loopDelay;
        else
        {
            Destroy(fx);
            return;
        }
        
        // worldPositionStays false keeps the prefab's local transform relative to the target.
        fx.transform.SetParent(data.targetObject.transform, false);
        _fxList.Add(fx);
    }

    public override void ControlFxCommandHandler(ControlFxCommand data)
    {
        base.ControlFxCommandHandler(data);

        for(int i = 0; i < _fxList.Count; i++)
        {
            GameObject fx = _fxList[i];
            if (fx == null)
                continue;
            Debug.Log(fx.name + "," + data.ObjectName);
            // Every tracked effect with the matching name is affected, not just the first; other
            // command words do nothing.
            if (fx.name.Equals(data.ObjectName))
            {
                ParticleLooper looper = fx.GetComponent<ParticleLooper>();
                AudioSource source = fx.GetComponent<AudioSource>();

                if (data.controlCommand == "play")
                {
                    fx.SetActive(true);
                    if (looper != null) looper.Play();
                    if (source != null) source.Play();
                }
                else if (data.controlCommand == "stop")
                {
                    fx.SetActive(false);
                    if (looper != null) looper.Stop();
                }
            }
        }
    }

    public override void ClearFxCommandHandler(ClearFxCommand data)
    {
        base.ClearFxCommandHandler(data);

        // Destroyed entries are null-checked, then the list is emptied so later control commands
        // find nothing.
        for (int i = 0; i < _fxList.Count; i++)
            if (_fxList[i] != null) Destroy(_fxList[i]);
        _fxList.Clear();
    }
}
