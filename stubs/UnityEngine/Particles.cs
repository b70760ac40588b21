// Stand-in for the Unity engine (UnityEngine): the legacy ParticleEmitter as plain counters (nothing is drawn).
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public int particleCount;

		public void Emit (Vector3 pos, Vector3 velocity, float size, float energy, Color color, float rotation, float angularVelocity)
		{
			particleCount++;
		}
	}
}
