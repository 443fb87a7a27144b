// Stand-in for the Unity engine's ParticleSystem: emits nothing; keeps its playing state and the
// emission and shape module values.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool emissionEnabled = true;
		Mesh shapeMesh;

		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Simulate(float t) { }

		public bool enableEmission { get => emissionEnabled; set => emissionEnabled = value; }

		public EmissionModule emission => new EmissionModule(this);
		public ShapeModule shape => new ShapeModule(this);

		// Modules are views: setting a value sets it on the system.
		public struct EmissionModule
		{
			readonly ParticleSystem ps;
			internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
			public bool enabled { get => ps.emissionEnabled; set => ps.emissionEnabled = value; }
		}

		public struct ShapeModule
		{
			readonly ParticleSystem ps;
			internal ShapeModule(ParticleSystem ps) { this.ps = ps; }
			public Mesh mesh { get => ps.shapeMesh; set => ps.shapeMesh = value; }
		}
	}
}
