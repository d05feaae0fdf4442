// Stand-in for the Unity UI parts the game's UI components call (UnityEngine.UI Image, Button,
// InputField, BaseMeshEffect, VertexHelper; Sprite, Animator, UIVertex, UnityEvent): plain, nothing drawn.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Events;

namespace UnityEngine
{
    public partial class Sprite : Object { }

    public static partial class Resources
    {
        /// <summary>Art is not read: a Sprite loads as a blank placeholder sprite of its name.</summary>
        static partial void LoadAsset(string file, Type type, ref Object asset)
        {
            if (type == typeof(Sprite)) asset = new Sprite { name = Path.GetFileNameWithoutExtension(file) };
        }
    }

    /// <summary>Nothing is animated: Play logs the state it would play.</summary>
    public partial class Animator : Behaviour
    {
        public void Play(string stateName) => Debug.Log($"Animator {name}: Play {stateName}");
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    public partial struct Color32
    {
        public static Color32 Lerp(Color32 a, Color32 b, float t) =>
            new Color32((byte)Mathf.Lerp(a.r, b.r, t), (byte)Mathf.Lerp(a.g, b.g, t), (byte)Mathf.Lerp(a.b, b.b, t), (byte)Mathf.Lerp(a.a, b.a, t));
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (var call in calls.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public partial class Graphic
    {
        /// <summary>Nothing is drawn: a redraw logs what it would rebuild.</summary>
        public virtual void SetVerticesDirty() => Debug.Log($"Graphic {name}: vertices redrawn");
    }

    public partial class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public partial class InputField : UnityEngine.EventSystems.UIBehaviour
    {
        public string text { get; set; } = "";
    }

    /// <summary>A click is onClick.Invoke(), what the event system does when the button is pressed.</summary>
    public partial class Button : UnityEngine.EventSystems.UIBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public abstract class BaseMeshEffect : UnityEngine.EventSystems.UIBehaviour
    {
        protected Graphic graphic => gameObject ? gameObject.GetComponent<Graphic>() : null;

        public abstract void ModifyMesh(VertexHelper vh);
    }

    /// <summary>The vertices of a graphic's mesh while mesh effects modify it.</summary>
    public class VertexHelper
    {
        readonly List<UIVertex> vertices = new List<UIVertex>();

        public int currentVertCount => vertices.Count;

        public void AddVert(UIVertex v) => vertices.Add(v);

        public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = vertices[i];

        public void SetUIVertex(UIVertex vertex, int i) => vertices[i] = vertex;
    }
}
