/*
 * Fills a fixed set of room items from a list. The first call initializes every item once, items
 * past the end of the list are hidden, and rooms beyond the item count are not shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRoom25Page : MonoBehaviour
{
	public class SLobbyRoomInfo
	{
		public int RoomId;
		public bool isEmpty;
		public string RoomName;
	}

	[SerializeField]
	private UIRoom25PageItem[] mItems;

	private bool mItemsInited;

	public void SetRoomList(int gameId, List<SLobbyRoomInfo> rooms)
	{
		for (int i = 0; i < mItems.Length; i++)
		{
			if (!mItemsInited)
			{
				mItems[i].Init();
			}
			mItems[i].gameObject.SetActive(i < rooms.Count);
			if (i < rooms.Count)
			{
				mItems[i].InitData(gameId, rooms[i]);
			}
		}
		mItemsInited = true;
	}
}
