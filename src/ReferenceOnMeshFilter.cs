using UnityEngine;

/// <summary>
/// Source data for Creator.LoadPreview: the preview mesh, plus offsets for position, rotation and
/// final scale.
/// </summary>
public class ReferenceOnMeshFilter : MonoBehaviour {
	public MeshFilter Mesh;
	public Vector3 offsetPosition, offsetRotation, offsetScale;
}
