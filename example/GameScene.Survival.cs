// The survival part of the scene: a bed to sleep in (and a sleeping trigger on the placed bed),
// the ambient sounds that swap in the sea, the rain and a radiation zone.
using UnityEngine;
using static Kit;

public static partial class GameScene
{
	// A placed bed offers sleep as the scene's bed does.
	static partial void RegisterSurvival()
	{
		var bed = Resources.Load<GameObject>("Prefabs/BBed");
		bed.AddComponent<Sleeping>();
		Box(bed, new Vector3(2, 2, 2), true);
	}

	static partial void BuildSurvival()
	{
		var bed = Obj("Bed", world, new Vector3(-20, 2, 20));
		bed.AddComponent<Sleeping>();
		Box(bed, new Vector3(2, 2, 3), true);

		// The player's own source plays the land ambience; WaterSound swaps it for the sea's.
		var ambient = player.GetComponent<AudioSource>();
		ambient.loop = true;
		ambient.volume = 0.45f;
		ambient.Play();
		var sea = Obj("WaterAmbient", player.transform).AddComponent<AudioSource>();
		sea.loop = true;
		sea.volume = 0;
		sea.Play();
		player.AddComponent<WaterSound>().WaterAudioSource = sea;

		var rainObject = Obj("Rain", world);
		var rain = rainObject.AddComponent<Rain>();
		rain.trCamera = cam.transform;
		rain.prain = Obj("RainDrops", rainObject.transform).AddComponent<ParticleSystem>();
		rain.prain2 = Obj("RainSplashes", cam.transform).AddComponent<ParticleSystem>();
		rain.aus = rainObject.AddComponent<AudioSource>();
		rain.aus.loop = true;
		rain.aus.Play();
		rainObject.AddComponent<RandomRain>();

		var zone = Obj("RadiationZone", world, new Vector3(-60, 2, -60));
		Box(zone, new Vector3(10, 4, 10), true);
		zone.AddComponent<PeriodicAttackZone>();
	}
}
