// The scene's part for crafting, building and skills: the floor spots that walls, stairs and roofs
// snap to, and a pile of supplies to craft from.
using System.Linq;
using UnityEngine;
using static Kit;

public static partial class GameScene
{
	// Each floor gets CreatorMeshPlace spots, as Creator.FindAllFloor expects: one on each edge for
	// the walls and the stair, one above for the roofs. The spots stay hidden and off until a
	// preview of one of their meshes shows them.
	static partial void RegisterCrafting()
	{
		var floorOnly = items.items.Where(s => s.buildMode == buildMode.OnlyFloorCraft)
			.Select(s => Resources.Load<GameObject>("Prefabs/" + s.type).GetComponent<ReferenceOnMeshFilter>().Mesh.sharedMesh).ToArray();
		var roofs = floorOnly.Where(m => m.name.StartsWith("BRoof")).ToArray();
		var walls = floorOnly.Except(roofs).ToArray();
		foreach (var floor in new[] { "BFloor", "BFloor1", "BFloor2" })
		{
			var prefab = Resources.Load<GameObject>("Prefabs/" + floor).transform;
			for (int i = 0; i < 4; i++)
			{
				var side = Quaternion.Euler(0, 90 * i, 0) * new Vector3(0, 0, 0.5f);
				Spot("WallSpot" + i, prefab, new Vector3(side.x, 0.5f, side.z), 90 * i, walls, new Vector3(0.2f, 2, 0.2f), Vector3.zero);
			}
			// The roof rests on the walls; its box reaches down to where the preview is held.
			Spot("RoofSpot", prefab, new Vector3(0, 1, 0), 0, roofs, new Vector3(0.8f, 3, 0.8f), new Vector3(0, -1, 0));
		}
	}

	static void Spot(string name, Transform floor, Vector3 position, float turn, Mesh[] meshes, Vector3 size, Vector3 center)
	{
		var spot = Obj(name, floor, position);
		spot.transform.localEulerAngles = new Vector3(0, turn, 0);
		spot.AddComponent<CreatorMeshPlace>().meshes = meshes;
		spot.AddComponent<MeshRenderer>().enabled = false;
		Box(spot, size, true, center).enabled = false;
	}

	// A pickup beside the start with what the first recipes need; a count above the backpack's free
	// slots would be skipped by LootTheItem.
	static partial void BuildCrafting()
	{
		Pickup("Supplies", new Vector3(8, 2, 0), 0, Skills.Squirrel, false, (ItemType.Wood, 20, 20), (ItemType.Stone, 20, 20),
			(ItemType.Fiber, 12, 12), (ItemType.Bone, 2, 2), (ItemType.Meat, 2, 2));
	}
}
