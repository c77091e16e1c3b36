using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class ParticleSystemTarget : MonoBehaviour
{
	public float Speed;
	public float SpeedSmoothness;
	public Transform Target;

	private ParticleSystem currentParticleSystem;

	private void Awake()
	{
		currentParticleSystem = GetComponent<ParticleSystem>();
	}

	private Vector3 ConvertToTargetPosition()
	{
		return Target.position - currentParticleSystem.transform.position;
	}

	private void Update()
	{
		Vector3 relativePos = ConvertToTargetPosition();
		var main = currentParticleSystem.main;
		// Time to cover the distance at startSpeed times Speed. For example, 10 units at 5×2 gives
		// 1s, and SpeedSmoothness 0.3 splits that into 0.7s of emission and 0.3s of lifetime. The
		// emission time can only be set while the system is not playing.
		float duration = relativePos.magnitude / (main.startSpeed.constant * Speed);
		float smoothLifetime = duration * SpeedSmoothness;
		if (!currentParticleSystem.isPlaying)
			main.duration = duration - smoothLifetime;
		main.startLifetime = smoothLifetime;
	}
}
