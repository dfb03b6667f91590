using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Static helpers for the sorting of what lies under an object: the sorting layer and order of its
/// renderers and NGUI panels, and the depth of its panels and widgets. Lists run in hierarchy
/// order, the object itself first.
/// </summary>
public class AidSortingLayer : MonoBehaviour
{
    public enum SortingType
    {
        Depth,
        SortingOrder,
    }

    public static string[] GetSortingLayerNames()
    {
        return UnityEngine.SortingLayer.layers.Select(l => l.name).ToArray();
    }

    /// <summary>The layer's place in the project's list, or -1.</summary>
    public static int GetSortingLayerIndex(string layerName)
    {
        return Array.IndexOf(GetSortingLayerNames(), layerName);
    }

    public static string GetSortingLayerName(GameObject go)
    {
        object r = GetRenderer(go);
        if (r is Renderer)
            return ((Renderer)r).sortingLayerName;
        return r is UIPanel ? ((UIPanel)r).sortingLayerName : null;
    }

    public static int GetSortingOrder(GameObject go)
    {
        return GetRendererOrder(GetRenderer(go));
    }

    /// <summary>The object's own Renderer, else its own UIPanel, else null.</summary>
    public static object GetRenderer(GameObject go)
    {
        Renderer r = go.GetComponent<Renderer>();
        if (r != null)
            return r;
        return go.GetComponent<UIPanel>();
    }

    /// <summary>Every Renderer and UIPanel under the object, inactive ones too.</summary>
    public static object[] GetRenderers(GameObject go)
    {
        return Sortables(go, true).ToArray();
    }

    public static void SortingLayer(GameObject go, string layerName)
    {
        foreach (Component c in Sortables(go, true))
        {
            if (c is Renderer)
                ((Renderer)c).sortingLayerName = layerName;
            else
                ((UIPanel)c).sortingLayerName = layerName;
        }
    }

    /// <summary>Gives every renderer and panel under the object the same order.</summary>
    public static void SortingOrder(GameObject go, int order)
    {
        foreach (Component c in Sortables(go, true))
            SetOrder(c, order);
    }

    /// <summary>Shifts the orders under the object so the lowest becomes order, gaps kept.</summary>
    public static void ResetSortingOrder(GameObject go, int order)
    {
        List<Component> all = Sortables(go, true);
        if (all.Count == 0)
            return;
        int min = all.Min(c => GetRendererOrder(c));
        foreach (Component c in all)
            SetOrder(c, GetRendererOrder(c) - min + order);
    }

    public static UIPanel[] GetSortedUIPanels(GameObject go, SortingType type)
    {
        return go.GetComponentsInChildren<UIPanel>(true)
            .OrderBy(p => type == SortingType.Depth ? p.depth : p.sortingOrder).ToArray();
    }

    /// <summary>The sorting order of a Renderer or UIPanel; 0 for anything else.</summary>
    public static int GetRendererOrder(object renderer)
    {
        if (renderer is Renderer)
            return ((Renderer)renderer).sortingOrder;
        return renderer is UIPanel ? ((UIPanel)renderer).sortingOrder : 0;
    }

    /// <summary>Numbers the renderers and panels under the object on from order.</summary>
    public static void SortRendererOrder(GameObject go, int order, bool includeInactive = false)
    {
        foreach (Component c in Sortables(go, includeInactive))
            SetOrder(c, order++);
    }

    /// <summary>Numbers the panels under the object on from depth.</summary>
    public static void SortUIPanelDepth(GameObject go, int depth, bool includeInactive = false)
    {
        foreach (UIPanel p in go.GetComponentsInChildren<UIPanel>(includeInactive))
            p.depth = depth++;
    }

    /// <summary>Numbers the widgets under the object on from depth.</summary>
    public static void SortUIWidgetDepth(GameObject go, int depth, bool includeInactive = false)
    {
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(includeInactive))
            w.depth = depth++;
    }

    /// <summary>The highest sorting order of the panels under the object; 0 with none.</summary>
    public static int GetMaxPanelOrder(GameObject go)
    {
        return go.GetComponentsInChildren<UIPanel>(true).Select(p => p.sortingOrder).DefaultIfEmpty().Max();
    }

    public static int GetMaxPanelDepth(GameObject go)
    {
        return go.GetComponentsInChildren<UIPanel>(true).Select(p => p.depth).DefaultIfEmpty().Max();
    }

    public static int GetMaxWidgetDepth(GameObject go)
    {
        return go.GetComponentsInChildren<UIWidget>(true).Select(w => w.depth).DefaultIfEmpty().Max();
    }

    static List<Component> Sortables(GameObject go, bool includeInactive)
    {
        return go.GetComponentsInChildren<Component>(includeInactive).Where(c => c is Renderer || c is UIPanel).ToList();
    }

    static void SetOrder(Component c, int order)
    {
        if (c is Renderer)
            ((Renderer)c).sortingOrder = order;
        else
            ((UIPanel)c).sortingOrder = order;
    }
}
