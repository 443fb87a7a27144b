// Stand-in for the Unity engine's MeshFilter: mesh hands out this filter's own copy of the shared
// mesh, named "<name> Instance", made the first time it is read.
using System;

namespace UnityEngine
{
	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		[NonSerialized] Mesh ownCopy;

		public Mesh mesh
		{
			get
			{
				if (sharedMesh == null) sharedMesh = ownCopy = new Mesh();
				else if (sharedMesh != ownCopy) sharedMesh = ownCopy = new Mesh { name = sharedMesh.name + " Instance" };
				return sharedMesh;
			}
			set => sharedMesh = value;
		}
	}
}
