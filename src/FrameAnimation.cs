using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays a sequence of sprites on its object's Image, one frame every Seconds. The frames are
/// SpriteFrames, or, where none are set, Count sprites loaded from Resources at
/// SpritePath/PrePath followed by Begin, Begin + Step, and so on.
/// </summary>
[SLua.CustomLuaClass]
public class FrameAnimation : MonoBehaviour
{
    public float Seconds = 0.1f;
    public int Begin;
    public int Step = 1;
    public int Count;
    public bool Foward = true;
    public bool AutoPlay;
    public bool Loop = true;
    public bool IsPlaying;
    public string SpritePath;
    public string PrePath;
    public List<Sprite> SpriteFrames = new List<Sprite>();

    private int index;
    private float timer;

    private List<Sprite> Frames
    {
        get
        {
            if ((SpriteFrames == null || SpriteFrames.Count == 0) && !string.IsNullOrEmpty(SpritePath))
            {
                SpriteFrames = new List<Sprite>();
                for (int i = 0; i < Count; i++)
                {
                    SpriteFrames.Add(Resources.Load<Sprite>(SpritePath + "/" + PrePath + (Begin + i * Step)));
                }
            }
            return SpriteFrames ?? new List<Sprite>();
        }
    }

    public int FrameCount
    {
        get { return Frames.Count; }
    }

    private void Start()
    {
        if (AutoPlay)
        {
            PlayFrom(Foward);
        }
    }

    /// <summary>Moves one frame on each Seconds; past the last frame it starts over, or stops there unless Loop.</summary>
    private void Update()
    {
        if (!IsPlaying || FrameCount == 0 || (timer += Time.deltaTime) < Seconds)
        {
            return;
        }
        timer -= Seconds;
        int next = index + (Foward ? 1 : -1);
        if (next < 0 || next >= FrameCount)
        {
            if (!Loop)
            {
                IsPlaying = false;
                return;
            }
            next = Foward ? 0 : FrameCount - 1;
        }
        Show(next);
    }

    public void Play()
    {
        PlayFrom(true);
    }

    public void PlayReverse()
    {
        PlayFrom(false);
    }

    public void Pause()
    {
        IsPlaying = false;
    }

    public void Resume()
    {
        IsPlaying = true;
    }

    public void Stop()
    {
        IsPlaying = false;
        Rewind();
    }

    /// <summary>Back to the first frame of the direction: the last one when playing in reverse.</summary>
    public void Rewind()
    {
        timer = 0;
        if (FrameCount > 0)
        {
            Show(Foward ? 0 : FrameCount - 1);
        }
    }

    private void PlayFrom(bool foward)
    {
        Foward = foward;
        Rewind();
        IsPlaying = true;
    }

    private void Show(int frame)
    {
        index = frame;
        Image image = GetComponent<Image>();
        if (image)
        {
            image.sprite = Frames[frame];
        }
    }
}
