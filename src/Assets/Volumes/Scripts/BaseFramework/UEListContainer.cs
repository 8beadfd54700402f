using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The content of a ScrollRect that lays out rows made from its row prefab in a grid and fills each
// through a callback with the row's index. Past ScrollLimitCount rows, the rows are reused as the list scrolls.
public class UEListContainer : MonoBehaviour
{
	public delegate void OnSetItem(int index, GameObject item);

	[SerializeField]
	protected GameObject itemPrefab;
	[SerializeField]
	protected float cellWidth = 100f;
	[SerializeField]
	protected float cellHeight = 100f;
	[SerializeField]
	protected int countPerLine = 1;
	[SerializeField]
	protected bool horizontal;
	[SerializeField]
	protected int scrollLimitCount = 30;

	protected List<GameObject> items = new List<GameObject>();
	private OnSetItem onSetItem;
	private int count;
	private int firstIndex;
	private ScrollRect parentScrollRect;

	public int Count
	{
		get { return count; }
	}

	public float CellWidth
	{
		get { return cellWidth; }
	}

	public float CelllHeight
	{
		get { return cellHeight; }
	}

	public int CountPerLine
	{
		get { return countPerLine; }
	}

	public int ScrollLimitCount
	{
		get { return scrollLimitCount; }
	}

	public ScrollRect ParentScrollRect
	{
		get
		{
			if (parentScrollRect == null)
			{
				parentScrollRect = GetComponentInParent<ScrollRect>();
			}
			return parentScrollRect;
		}
	}

	public float Alpha
	{
		get { return Group.alpha; }
		set { Group.alpha = value; }
	}

	private CanvasGroup Group
	{
		get
		{
			CanvasGroup group = GetComponent<CanvasGroup>();
			if (group == null)
			{
				group = gameObject.AddComponent<CanvasGroup>();
			}
			return group;
		}
	}

	public void InitListData(int count, OnSetItem onSetItem)
	{
		ClearItems();
		this.count = count;
		this.onSetItem = onSetItem;

		int rowCount = Mathf.Min(count, scrollLimitCount);
		for (int i = 0; i < rowCount; i++)
		{
			items.Add(CreateRow(itemPrefab));
		}
		SetContentSize(Mathf.CeilToInt(count / (float)countPerLine) * LineSize);
		firstIndex = 0;
		RefreshAll();
	}

	// Calls the callback again for every row, for the rows' current indices.
	public void RefreshAll()
	{
		if (onSetItem == null)
		{
			return;
		}
		firstIndex = GetFirstIndex();
		for (int i = 0; i < items.Count; i++)
		{
			GameObject item = items[i];
			int index = firstIndex + i;
			if (item == null)
			{
				continue;
			}
			item.SetActive(index < count);
			if (index < count)
			{
				PlaceRow(item, index / countPerLine * LineSize, index % countPerLine);
				SetIndex(item, index);
				onSetItem(index, item);
			}
		}
	}

	public void MoveToTop()
	{
		if (ParentScrollRect != null)
		{
			ParentScrollRect.StopMovement();
		}
		GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
		RefreshAll();
	}

	protected virtual void Update()
	{
		// Reused rows follow the scroll position.
		if (items.Count < count && GetFirstIndex() != firstIndex)
		{
			RefreshAll();
		}
	}

	protected float LineSize
	{
		get { return horizontal ? cellWidth : cellHeight; }
	}

	protected GameObject CreateRow(GameObject prefab)
	{
		GameObject row = Instantiate(prefab) as GameObject;
		row.transform.SetParent(transform, false);
		row.transform.localScale = Vector3.one;
		row.SetActive(true);
		return row;
	}

	protected void SetIndex(GameObject row, int index)
	{
		UEListComponent component = row.GetComponent<UEListComponent>();
		if (component != null)
		{
			component.TotalIndex = index;
		}
	}

	protected void ClearItems()
	{
		foreach (GameObject item in items)
		{
			if (item != null)
			{
				Destroy(item);
			}
		}
		items.Clear();
	}

	// Puts a row on the line that starts at linePos (along the scroll), in the given column of the line.
	protected void PlaceRow(GameObject row, float linePos, int column)
	{
		row.transform.localPosition = horizontal
			? new Vector3(linePos, -column * cellHeight, 0f)
			: new Vector3(column * cellWidth, -linePos, 0f);
	}

	protected void SetContentSize(float length)
	{
		RectTransform rect = GetComponent<RectTransform>();
		rect.sizeDelta = horizontal ? new Vector2(length, rect.sizeDelta.y) : new Vector2(rect.sizeDelta.x, length);
	}

	// The index of the first row shown: the first item of the line at the scroll position.
	private int GetFirstIndex()
	{
		if (items.Count >= count)
		{
			return 0;
		}
		Vector2 pos = GetComponent<RectTransform>().anchoredPosition;
		float scrolled = horizontal ? -pos.x : pos.y;
		int lines = Mathf.CeilToInt(count / (float)countPerLine);
		int rowLines = items.Count / countPerLine;
		int line = Mathf.Clamp(Mathf.FloorToInt(scrolled / LineSize), 0, Mathf.Max(0, lines - rowLines));
		return line * countPerLine;
	}
}
