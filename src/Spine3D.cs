using System;
using Spine.Unity;
using UnityEngine;

public class Spine3D : MonoBehaviour
{
    private SkeletonGraphic graphic;
    private SkeletonAnimation ani;

    private Action handler;

    void Awake()
	{
		ani = this.GetComponent<SkeletonAnimation>();
	}

	public void Play(string name, bool isloop)
	{
	    ani.AnimationState.SetAnimation(0, name, isloop);
	}

	public void Stop()
	{
	    ani.AnimationState.ClearTracks();
	}

	public void PlayOnComplete(Action onCompolete)
	{
	    // Only the last callback is kept, and OnComplete is subscribed once however often this runs.
	    handler = onCompolete;
	    ani.AnimationState.Complete -= OnComplete;
	    ani.AnimationState.Complete += OnComplete;
	}

	void OnComplete(Spine.AnimationState state, int trackIndex, int p3)
	{
	    if(handler!=null)handler();
	}
}
