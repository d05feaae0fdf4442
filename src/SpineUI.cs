/*
 * Plays Spine animations on track 0 of the SkeletonGraphic on the same object, with one optional
 * callback that runs on completion.
 */
using System;
using Spine.Unity;
using UnityEngine;

public class SpineUI : MonoBehaviour
{
    private SkeletonGraphic graphic;

    private Action handler;

	void Awake()
	{
	    graphic = this.GetComponent<SkeletonGraphic>();
	}

	public void Play(string name, bool isloop)
	{
		graphic.AnimationState.SetAnimation(0,name,isloop);
	}

	public void PlayWhenComplete(string name,Action onCompolete)
	{
	    // A later call replaces the callback, and the -= before += keeps OnComplete attached only
	    // once however often this is called.
	    handler = onCompolete;
		graphic.AnimationState.Complete -= OnComplete;
		graphic.AnimationState.Complete += OnComplete;

		graphic.AnimationState.SetAnimation(0,name,false);
	}

	void OnComplete(Spine.AnimationState state, int trackIndex, int p3)
	{
	    // Every Complete event runs the callback, including each loop end of a looping animation,
	    // until another call replaces it.
	    if(handler!=null)handler();
	}

	public void Stop()
	{
		graphic.AnimationState.ClearTracks();
	}

	public void PlayOnComplete(Action onCompolete)
	{
		handler = onCompolete;
		graphic.AnimationState.Complete -= OnComplete;
		graphic.AnimationState.Complete += OnComplete;
	}
}
