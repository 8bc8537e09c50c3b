/*
 * A pooled UI image that, when spawned with a GAui set, plays that animation in and then out.
 * DespawnType decides whether it despawns after DespawnAfter seconds or once that animation ends.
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

public class ImagePoolItem : AdvancedPoolItem
{
    public Image Img;
    public GAui Anim;
    public List<Sprite> Sprites;

    public override void Init()
    {
        base.Init();
    }
    public override void Spawn()
    {
        base.Spawn();

        if (Anim != null)
        {
            // The animation runs whatever DespawnType is; only the AnimOut type ties despawning to
            // its completion.
            Observable.FromCoroutine(() => DoAnim()).Subscribe(OnAnimComplete);
        }

        if (DespawnType == AdvancedPoolItemDespawnType.DelayAfterSpawn)
        {
            // Invoke by name calls the overriding Despawn after DespawnAfter seconds.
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
            Despawn();
        }

    }

    private IEnumerator DoAnim()
    {

        Anim.Reset();
        Anim.gameObject.SetActive(true);
        Anim.MoveIn();
        // Waits one frame at a time until MoveIn finishes before starting MoveOut. The coroutine
        // ends, and so completes, once MoveOut finishes.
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
