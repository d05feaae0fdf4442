using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Colours a graphic's vertices from topColor at the top to bottomColor at the bottom, or from
/// topColor at the left to bottomColor at the right when _beHoriz.
/// </summary>
[SLua.CustomLuaClass]
public class Gradient : BaseMeshEffect
{
    public Color32 topColor = Color.white;
    public Color32 bottomColor = new Color32(0, 0, 0, 255);
    public bool _beHoriz;

    /// <summary>topColor as a Color; setting it redraws the graphic.</summary>
    public Color TopColor
    {
        get { return topColor; }
        set
        {
            topColor = value;
            Redraw();
        }
    }

    /// <summary>bottomColor as a Color; setting it redraws the graphic.</summary>
    public Color BottomColor
    {
        get { return bottomColor; }
        set
        {
            bottomColor = value;
            Redraw();
        }
    }

    public override void ModifyMesh(VertexHelper vh)
    {
        List<UIVertex> vertices = new List<UIVertex>();
        UIVertex vertex = new UIVertex();
        for (int i = 0; i < vh.currentVertCount; i++)
        {
            vh.PopulateUIVertex(ref vertex, i);
            vertices.Add(vertex);
        }
        ModifyVertices(vertices);
        for (int i = 0; i < vertices.Count; i++)
        {
            vh.SetUIVertex(vertices[i], i);
        }
    }

    public void ModifyVertices(List<UIVertex> vertices)
    {
        float min = float.MaxValue, max = float.MinValue;
        foreach (UIVertex v in vertices)
        {
            min = System.Math.Min(min, Along(v));
            max = System.Math.Max(max, Along(v));
        }
        for (int i = 0; i < vertices.Count; i++)
        {
            UIVertex v = vertices[i];
            float t = max > min ? (Along(v) - min) / (max - min) : 0;
            v.color = _beHoriz ? Color32.Lerp(topColor, bottomColor, t) : Color32.Lerp(bottomColor, topColor, t);
            vertices[i] = v;
        }
    }

    /// <summary>Where the vertex lies along the gradient: x when horizontal, else y.</summary>
    private float Along(UIVertex v)
    {
        return _beHoriz ? v.position.x : v.position.y;
    }

    private void Redraw()
    {
        if (graphic != null)
        {
            graphic.SetVerticesDirty();
        }
    }
}
