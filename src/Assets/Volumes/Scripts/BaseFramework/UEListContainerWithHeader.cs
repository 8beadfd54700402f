using UnityEngine;

// A list in groups: each group is a header row (from the header prefab) followed by its items,
// padded with empty cells to whole lines (the item callback gets index >= the group's count for those).
public class UEListContainerWithHeader : UEListContainer
{
	public delegate void OnSetGroupItem(int group, int index, GameObject item);
	public delegate void OnSetHeader(int group, GameObject item);

	[SerializeField]
	private GameObject headerPrefab;
	[SerializeField]
	private float headerSize = 60f;

	public void InitListData(int[] groups, OnSetGroupItem onSetItem, OnSetHeader onSetHeader)
	{
		ClearItems();

		float pos = 0f;
		for (int group = 0; group < groups.Length; group++)
		{
			GameObject header = CreateRow(headerPrefab);
			items.Add(header);
			PlaceRow(header, pos, 0);
			onSetHeader(group, header);
			pos += headerSize;

			int lines = Mathf.CeilToInt(groups[group] / (float)countPerLine);
			for (int index = 0; index < lines * countPerLine; index++)
			{
				GameObject item = CreateRow(itemPrefab);
				items.Add(item);
				PlaceRow(item, pos + index / countPerLine * LineSize, index % countPerLine);
				SetIndex(item, index);
				onSetItem(group, index, item);
			}
			pos += lines * LineSize;
		}
		SetContentSize(pos);
	}
}
