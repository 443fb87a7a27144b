using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class FireFlare : MonoBehaviour 
{
	/// <summary>
	/// How long the particles keep playing after Show.
	/// </summary>
	public float sparkTime = 0.1f;		//Сколько частица будет рябить в воздухе

	ParticleSystem particles;			//Наша система
	float t;							//Таймер

	void Start () 
	{
		particles = GetComponent<ParticleSystem>();
		particles.Stop();
	}

    public void Show()							//включаем эффект, сбрасываем таймер
	{
		t = sparkTime;
		particles.Play();
	}

	void Update () 
	{
		//если таймер меньше нуля-- то все, стоп!
		if(t > 0)
		{
			t-=Time.deltaTime;
			if(t <= 0) particles.Stop();
		}
	}
}
