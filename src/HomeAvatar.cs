using System;
using UnityEngine;

/// <summary>
/// An avatar on the home map. With its AI on it walks along dir (-1 left, 1 right) within the map's
/// bounds, turning at an edge; after each distance of evtDistance it stops for an event of
/// EvtDuration seconds, then walks on towards the next distance.
/// </summary>
[SLua.CustomLuaClass]
public class HomeAvatar : MonoBehaviour
{
    public Animator animator;
    public int dir = 1;
    public float[] evtDistance = new float[0];
    public int evtDisIdx;
    /// <summary>The model's turn about y when it faces right; facing left it turns the other way.</summary>
    public float ModelAngle = 90f;
    public float EvtDuration = 3f;
    public float Speed = 1f;
    public float UIOffsetY = 2f;

    int id;
    Action<int> onEvent;
    Action onEventEnd;
    Action onTurn;
    MapManager map;
    Transform ui;
    bool moving;
    bool inEvent;
    float walked;
    float eventLeft;

    /// <summary>Keeps the id and the callbacks: onEvent gets the index of each event as it starts,
    /// onEventEnd marks its end and onTurn a turn at the map's edge.</summary>
    public void Init(int id, Action<int> onEvent, Action onEventEnd, Action onTurn)
    {
        this.id = id;
        this.onEvent = onEvent;
        this.onEventEnd = onEventEnd;
        this.onTurn = onTurn;
    }

    /// <summary>The UI that follows the avatar, UIOffsetY above it.</summary>
    public void SetUI(Transform trans)
    {
        ui = trans;
    }

    /// <summary>Places the avatar on map at position, facing direction along x.</summary>
    public void Spawn(MapManager map, Vector3 position, Vector3 direction)
    {
        this.map = map;
        transform.position = position;
        dir = direction.x < 0 ? -1 : 1;
        Face();
    }

    public void EnableAI()
    {
        StartMove();
    }

    /// <summary>Resets the walk: no move or event, back to the first distance.</summary>
    public void OnEnable()
    {
        moving = false;
        inEvent = false;
        walked = 0;
        evtDisIdx = 0;
    }

    public void StartMove()
    {
        moving = true;
        Face();
        animator.Play("Walk");
    }

    public void StopMove()
    {
        moving = false;
        inEvent = false;
        animator.Play("Stand");
    }

    public void StartEvent()
    {
        moving = false;
        inEvent = true;
        eventLeft = EvtDuration;
        animator.Play("Event");
        onEvent?.Invoke(evtDisIdx);
    }

    /// <summary>Ends the event, moves on to the next distance and walks again.</summary>
    public void StopEvent()
    {
        inEvent = false;
        walked = 0;
        if (++evtDisIdx >= evtDistance.Length)
        {
            evtDisIdx = 0;
        }
        onEventEnd?.Invoke();
        StartMove();
    }

    void Update()
    {
        if (inEvent && (eventLeft -= Time.deltaTime) <= 0)
        {
            StopEvent();
            return;
        }
        if (!moving)
        {
            return;
        }
        var pos = transform.position;
        pos.x += dir * Speed * Time.deltaTime;
        if (pos.x < map.minX || pos.x > map.maxX)
        {
            pos.x = Mathf.Clamp(pos.x, map.minX, map.maxX);
            dir = -dir;
            Face();
            onTurn?.Invoke();
        }
        walked += Mathf.Abs(pos.x - transform.position.x);
        transform.position = pos;
        if (evtDisIdx < evtDistance.Length && walked >= evtDistance[evtDisIdx])
        {
            StartEvent();
        }
    }

    /// <summary>Turns the model by ModelAngle to face dir.</summary>
    void Face()
    {
        animator.transform.localEulerAngles = new Vector3(0, dir * ModelAngle, 0);
    }

    void LateUpdate()
    {
        if (ui)
        {
            ui.position = transform.position + new Vector3(0, UIOffsetY, 0);
        }
    }
}
