// Stand-in for NGUI's simple controls and containers: UISlider (a gauge), UIPanel (opacity of a
// UI group), UIKeyNavigation (pad/keyboard focus marks) and UIGrid (lays its children out in cells).
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	// Fill fraction, 0..1.
	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}

public class UIPanel : MonoBehaviour
{
	float mAlpha = 1f;

	// Opacity of everything under the panel, 0..1 (TweenAlpha drives it).
	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}
}

public class UIKeyNavigation : MonoBehaviour
{
	// This entry takes the controller/keyboard focus when its menu opens.
	public bool startsSelected;
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	// Cells per row; 0 puts every child on one row.
	public int maxPerLine = 0;
	// Inactive children take no cell.
	public bool hideInactive = true;
	// Set to lay the grid out again at the next frame.
	public bool repositionNow;

	// Places the direct children in rows of cells, in their order, starting at the grid's origin.
	public void Reposition()
	{
		int index = 0;
		foreach (Transform child in GetComponentsInChildren<Transform>(true))
		{
			if (child.parent != transform) continue;
			if (hideInactive && !child.gameObject.activeSelf) continue;
			int column = maxPerLine > 0 ? index % maxPerLine : index;
			int row = maxPerLine > 0 ? index / maxPerLine : 0;
			Vector3 p = child.localPosition;
			child.localPosition = new Vector3(column * cellWidth, -row * cellHeight, p.z);
			index++;
		}
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}
}
