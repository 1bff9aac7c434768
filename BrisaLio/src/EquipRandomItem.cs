using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// The first database contains items that are supposed to be equippable
		List<InvBaseItem> list = InvDatabase.list[0].items;
		// Returns early so Random.Range never gets an empty range.
		if (list.Count == 0) return;

		// Maximum quality
		int max = 12;

		// Create a new item
		int index = Random.Range(0, list.Count);
		InvBaseItem baseItem = list[index];
		InvGameItem gameItem = new InvGameItem(index, baseItem);

		// Set a random quality and appropriate level
		gameItem.quality = (InvGameItem.Quality)Random.Range(0, max);
		gameItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		
		// Equip the new item
		equipment.Equip(gameItem);
	}
}
