using System;
using Spine.Unity;
using UnityEngine;

public class Spine3D : MonoBehaviour
{
    private SkeletonGraphic graphic;
    private SkeletonAnimation ani;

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
	    // Each call adds a further handler and none is removed here, so all earlier callbacks fire
	    // on every completion.
	    ani.AnimationState.Complete += (s, i, j) => { onCompolete();};
	}
}
