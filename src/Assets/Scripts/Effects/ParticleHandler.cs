/*
 * Registers this object as a particle source with one of two ParticlesHub instances and hands its
 * inspector settings to the hub, which does the emitting from then on. Start picks the UI hub or
 * the game hub from the object's layer. It copies every setting onto the returned
 * RegisteredParticle. Before Start runs, TurnOn, TurnOff and scaling only change this component's
 * fields, and Start then carries them over.
 */
using UnityEngine;

public class ParticleHandler : MonoBehaviour
{
	public ParticlesHub.RegisteredParticle rp;
	public ParticlesHub.RegisteredParticle.ParticleType particleType;
	public bool spiralVelocity;
	public float spiralIncrement;
	public float angleRange;
	public float sizeRange;
	public float energyRange;
	public bool randomRotation;
	public float angularVelocity;
	public float angularVelocityRange;
	public Vector3 velocity = Vector3.zero;
	public Vector3 velocityRange = Vector3.zero;
	public Vector3 positionOffset = Vector3.zero;
	public bool localOffset = true;
	public Vector3 positionRange = Vector3.zero;
	public float size = 1f;
	public float energy = 1f;
	public float frequency = 10f;
	public bool startOn = true;
	private void Start()
	{
		// The hub's static instance fields are set in its Awake, so they are already assigned by
		// the time this Start runs.
		if (gameObject.layer == LayerMask.NameToLayer("UILayer"))
		{
			rp = ParticlesHub.instance_UI.RegisterForParticles(gameObject, frequency, particleType);
		}
		else
		{
			rp = ParticlesHub.instance.RegisterForParticles(gameObject, frequency, particleType);
		}
		// The settings are copied once here. Later edits to this component's fields do not reach
		// rp, except through ChangeValuesScaleMultiplier.
		rp.spiralVelocity = spiralVelocity;
		rp.spiralIncrement = spiralIncrement;
		rp.angleRange = angleRange;
		rp.velocity = velocity;
		rp.velocityRange = velocityRange;
		rp.positionOffset = positionOffset;
		rp.localOffset = localOffset;
		rp.positionRange = positionRange;
		rp.size = size;
		rp.sizeRange = sizeRange;
		rp.energy = energy;
		rp.energyRange = energyRange;
		rp.randomRotation = randomRotation;
		rp.angularVelocity = angularVelocity;
		rp.angularVelocityRange = angularVelocityRange;
		rp.on = startOn;
	}
	/// <summary>
	/// Scales only the spatial values and leaves energy, frequency and angular values alone. The
	/// fields themselves are multiplied, so repeated calls compound: multiplier 2 applied twice
	/// turns size 1 into 4.
	/// </summary>
	public void ChangeValuesScaleMultiplier(float multiplier)
	{
		velocity *= multiplier;
		velocityRange *= multiplier;
		positionOffset *= multiplier;
		positionRange *= multiplier;
		size *= multiplier;
		sizeRange *= multiplier;
		// rp is null until Start, so the scaled fields are kept here and Start copies them over.
		if (rp != null)
		{
			rp.velocity = velocity;
			rp.velocityRange = velocityRange;
			rp.positionOffset = positionOffset;
			rp.positionRange = positionRange;
			rp.size = size;
			rp.sizeRange = sizeRange;
		}
	}
	public void TurnOn()
	{
		if (rp != null)
		{
			rp.on = true;
		}
		else
		{
			startOn = true;
		}
	}
	public void TurnOff()
	{
		if (rp != null)
		{
			rp.on = false;
		}
		else
		{
			startOn = false;
		}
	}
}
