/*
 * Plays the in and out animations of all child GAui components as one group. Awake caches the
 * children. AnimIn activates this object and then calls MoveIn on each active child. AnimOut calls
 * MoveOut on each active child and deactivates the object. Both coroutines poll IsAnimating every
 * 0.05 seconds until no child is still moving.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UnityEngine.Events;

public class AnimGroup : MonoBehaviour
{
    List<GAui> AnimList = new List<GAui>();

    private void Awake()
    {
        // Cached once at Awake, and GetComponentsInChildren leaves out inactive children by
        // default, so those are never part of the group.
        AnimList = this.GetComponentsInChildren<GAui>().ToList();
    }

    public bool IsAnimating()
    {
        foreach (var Anim in AnimList)
        {
            if (Anim.IsAnimating())
                return true;
        }
        return false;
    }


    public IEnumerator AnimOut()
    {

        foreach (var Anim in AnimList)
        {
            if (Anim.gameObject.activeInHierarchy)
                Anim.MoveOut();
        }

        while (IsAnimating())
        {
            yield return new WaitForSeconds(0.05f);
        }
        // Deactivating only after every child stops lets the out animation play in full.
        this.gameObject.SetActive(false);
        yield return null;
    }

    public IEnumerator AnimIn()
    {

        this.gameObject.SetActive(true);
        foreach (var Anim in AnimList)
        {
            if (Anim.gameObject.activeInHierarchy)
                Anim.MoveIn();


        }

        while (IsAnimating())
        {
            yield return new WaitForSeconds(0.05f);
        }


        yield return null;
    }

}
