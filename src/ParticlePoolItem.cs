/*
 * A pooled particle effect that plays its ParticleSystem on spawn and, when a GAui is set, runs
 * that animation in and then out. DespawnType decides whether it despawns after DespawnAfter
 * seconds or once the animation ends.
 */
using Assets.scripts.Advanced_Pool_Manager;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;

public class ParticlePoolItem : AdvancedPoolItem
{
    public ParticleSystem Particle;
    public GAui Anim;
    public List<Sprite> Sprites;
    public override void Init()
    {
        base.Init();
    }
    public override void Spawn()
    {
        base.Spawn();
        // Particle must be assigned, since Play is called on it directly.
        Particle.Play();
        if (Anim != null)
        {
            Observable.FromCoroutine(() => DoAnim()).Subscribe(OnAnimComplete);
        }

        if (DespawnType == AdvancedPoolItemDespawnType.DelayAfterSpawn)
        {
            // The name-based Invoke calls the overriding Despawn after DespawnAfter seconds.
            Invoke("Despawn", DespawnAfter);
        }
        else if (DespawnType == AdvancedPoolItemDespawnType.AnimOut && Anim == null)
        {
            Debug.Log("Error : " + DespawnType + " but Anim is Null");
        }

    }
    private void OnAnimComplete(Unit unit)
    {

        if (DespawnType == AdvancedPoolItemDespawnType.AnimOut)
        {
            // Only the AnimOut type despawns here; for other types the finished animation leaves
            // the item spawned.
            Despawn();
        }

    }

    private IEnumerator DoAnim()
    {

        Anim.Reset();
        Anim.gameObject.SetActive(true);
        Anim.MoveIn();
        while (Anim.IsAnimating())
        {
            yield return null;
        }
        Anim.MoveOut();
        while (Anim.IsAnimating())
        {
            yield return null;
        }


    }
    public override void Despawn()
    {
        base.Despawn();
    }
}
