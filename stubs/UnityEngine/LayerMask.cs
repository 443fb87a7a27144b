// Stand-in for the Unity engine's LayerMask: a bit mask of layers; layer names come from a fixed table.
namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int bits) => new LayerMask { value = bits };

		public static int NameToLayer(string layerName)
		{
			switch (layerName)
			{
				case "Default": return 0;
				case "TransparentFX": return 1;
				case "Ignore Raycast": return 2;
				case "Water": return 4;
				case "UI": return 5;
				case "Tree": return 8;
				case "IslandWarmZone": return 9;
				default: return -1;
			}
		}
	}
}
