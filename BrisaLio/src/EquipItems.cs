/*
 * On start, equips each listed item ID on this object's InvEquipment, adding one if none exists,
 * with a random quality and level. It warns about unknown IDs and then removes itself.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();

			if (eq == null)
			{
				eq = gameObject.AddComponent<InvEquipment>();
			}

			// Random.Range with int bounds excludes the upper one, so quality is drawn from 0 to
			// 11.
			int max = 12;

			for (int b = 0, bmax = itemIDs.Length; b < bmax; ++b)
			{
				int id = itemIDs[b];
				InvBaseItem item = InvDatabase.FindByID(id);

				if (item != null)
				{
					// Create and equip a new item
					InvGameItem gameItem = new InvGameItem(id, item);
					gameItem.quality = (InvGameItem.Quality)Random.Range(0, max);
					gameItem.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);
					eq.Equip(gameItem);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		// This runs even when itemIDs is null or empty, so the component always acts only once.
		Destroy(this);
	}
}
