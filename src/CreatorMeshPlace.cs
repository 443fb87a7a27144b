/*
 * Marks a floor snapping spot; Creator.FindAllFloor shows it for the meshes listed here.
 */
using UnityEngine;

public class CreatorMeshPlace : MonoBehaviour {
	public Mesh[] meshes;
	private MeshFilter meshFilter;
	private MeshRenderer meshRenderer;
}
