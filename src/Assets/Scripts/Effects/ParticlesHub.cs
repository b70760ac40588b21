/*
 * Emits particles for every registered source through a shared emitter object per particle type,
 * with one hub for the UI layer and one for the game layer. Awake records the hub in the static
 * field for its layer and finds the named child emitter objects. RegisterForParticles wraps the
 * caller's transform and settings in a RegisteredParticle and keeps it in a list. The hub's Update
 * then ticks each entry every frame, and the entry decides whether to emit a particle that frame.
 */
using System.Collections;
using UnityEngine;

public class ParticlesHub : MonoBehaviour
{
	public class RegisteredParticle
	{
		public enum ParticleLayer
		{
			UI_LAYER,
			GAME_LAYER
		}
		public enum ParticleType
		{
			SPARKLE,
			FROST,
			DEATH,
			TORCH_RED_FIRE,
			TORCH_BLUE_FIRE
		}
		public Transform transform;
		public float frequency;
		public ParticleLayer particleLayer;
		public ParticleType particleType;
		public GameObject particleTypeObject;
		private float delay;
		public bool on;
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
		public RegisteredParticle(Transform trans, float freq, ParticleLayer layer, ParticleType type)
		{
			transform = trans;
			frequency = freq;
			particleLayer = layer;
			particleType = type;
			// The emitter object comes from the hub matching the layer, not from the hub that
			// registered it. If that hub has no child for the type, the field stays null.
			ParticlesHub particlesHub = layer == ParticleLayer.UI_LAYER ? ParticlesHub.instance_UI : ParticlesHub.instance;
			switch (type)
			{
			case ParticleType.SPARKLE:
				particleTypeObject = particlesHub.sparkleParticler;
				break;
			case ParticleType.FROST:
				particleTypeObject = particlesHub.frostParticler;
				break;
			case ParticleType.DEATH:
				particleTypeObject = particlesHub.deathParticler;
				break;
			case ParticleType.TORCH_RED_FIRE:
				particleTypeObject = particlesHub.torchRedFireParticler;
				break;
			case ParticleType.TORCH_BLUE_FIRE:
				particleTypeObject = particlesHub.torchBlueFireParticler;
				break;
			}
			on = true;
		}
		public void Update()
		{
			if (!on)
			{
				return;
			}
			// delay starts at 0, so the first tick emits at once. At frequency 10 the delay resets
			// to 0.1 s. A frame longer than the interval still emits only one particle, because
			// the delay is reset rather than accumulated.
			if ((delay -= Time.deltaTime) <= 0f)
			{
				delay = 1f / frequency;
				// The angle is a random value from 0 to -angleRange degrees about the z axis.
				Vector3 emitVelocity = (angleRange > 0f) ? (Quaternion.Euler(0f, 0f, -angleRange * Random.value) * velocity) : velocity;
				// One random scalar scales all of positionRange, so the offset lies on a line
				// centred on the base position, from -range/2 to +range/2. The other ranges only
				// add: size 1 with sizeRange 0.5 gives 1 to 1.5.
				particleTypeObject.particleEmitter.Emit(transform.position + (localOffset ? transform.TransformDirection(positionOffset) : positionOffset) + positionRange * (Random.value - 0.5f), emitVelocity + velocityRange * Random.value, size + sizeRange * Random.value, energy + energyRange * Random.value, Color.white, randomRotation ? (360f * Random.value) : 0f, angularVelocity + angularVelocityRange * Random.value);
				if (spiralVelocity)
				{
					// The stored velocity is rotated and kept, so the turns add up: an increment
					// of 30 gives a full circle after 12 emissions.
					velocity = Quaternion.Euler(0f, 0f, -spiralIncrement) * velocity;
				}
			}
		}
	}
	public static ParticlesHub instance_UI;
	public static ParticlesHub instance;
	private GameObject sparkleParticler;
	private GameObject frostParticler;
	private GameObject deathParticler;
	private GameObject torchRedFireParticler;
	private GameObject torchBlueFireParticler;
	private ArrayList registeredParticles = new ArrayList();
	public RegisteredParticle RegisterForParticles(GameObject registrar, float frequency, RegisteredParticle.ParticleType type)
	{
		// The layer is taken from the registrar's own layer.
		RegisteredParticle.ParticleLayer layer = (registrar.layer != LayerMask.NameToLayer("UILayer")) ? RegisteredParticle.ParticleLayer.GAME_LAYER : RegisteredParticle.ParticleLayer.UI_LAYER;
		RegisteredParticle registeredParticle = new RegisteredParticle(registrar.transform, frequency, layer, type);
		registeredParticles.Add(registeredParticle);
		return registeredParticle;
	}
	public void Unregister(RegisteredParticle rp)
	{
		registeredParticles.Remove(rp);
	}
	private void Awake()
	{
		// If several hubs share a layer, the last one to wake becomes that layer's instance.
		if (gameObject.layer == LayerMask.NameToLayer("UILayer"))
		{
			instance_UI = this;
		}
		else
		{
			instance = this;
		}
		// Transform.Find looks for the name among the children. Any name that is not found leaves
		// its field null.
		Transform child = transform.Find("SparkleParticles");
		if (child)
		{
			sparkleParticler = child.gameObject;
		}
		child = transform.Find("FrostParticles");
		if (child)
		{
			frostParticler = child.gameObject;
		}
		child = transform.Find("DeathParticles");
		if (child)
		{
			deathParticler = child.gameObject;
		}
		child = transform.Find("RedFlameParticles");
		if (child)
		{
			torchRedFireParticler = child.gameObject;
		}
		child = transform.Find("BlueFlameParticles");
		if (child)
		{
			torchBlueFireParticler = child.gameObject;
		}
	}
	private void Update()
	{
		foreach (RegisteredParticle registeredParticle in registeredParticles)
		{
			registeredParticle.Update();
		}
	}
}
