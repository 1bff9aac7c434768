// Working replacement for NGUI: NGUIMath, widget bounds and pixel offsets as the game uses them.
using System.Collections.Generic;
using UnityEngine;

public static class NGUIMath
{
	/// <summary>
	/// Without the Direct3D 9 half-pixel rule there is nothing to shift: the position comes back as given.
	/// </summary>
	public static Vector3 ApplyHalfPixelOffset(Vector3 pos, Vector3 scale)
	{
		return pos;
	}

	/// <summary>World-space bounds of every active widget on the object and under it.</summary>
	public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
	{
		List<UIWidget> widgets = NGUITools.WidgetsUnder(trans, false);
		bool any = false;
		Bounds b = new Bounds(trans.position, Vector3.zero);
		foreach (UIWidget w in widgets)
		{
			if (!w.enabled) continue;
			Vector3[] corners = w.localCorners;
			for (int j = 0; j < corners.Length; ++j)
			{
				Vector3 v = w.cachedTransform.TransformPoint(corners[j]);
				if (!any) { b = new Bounds(v, Vector3.zero); any = true; }
				else b.Encapsulate(v);
			}
		}
		return b;
	}

	/// <summary>Bounds of every active widget under the child, in the root's local space.</summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform root, Transform child)
	{
		List<UIWidget> widgets = NGUITools.WidgetsUnder(child, false);
		bool any = false;
		Bounds b = new Bounds(Vector3.zero, Vector3.zero);
		foreach (UIWidget w in widgets)
		{
			if (!w.enabled) continue;
			Vector3[] corners = w.localCorners;
			for (int j = 0; j < corners.Length; ++j)
			{
				Vector3 v = root.InverseTransformPoint(w.cachedTransform.TransformPoint(corners[j]));
				if (!any) { b = new Bounds(v, Vector3.zero); any = true; }
				else b.Encapsulate(v);
			}
		}
		if (!any) b = new Bounds(root.InverseTransformPoint(child.position), Vector3.zero);
		return b;
	}
}
