// Stand-in for the Unity engine (UnityEngine): the legacy ParticleEmitter, emitting nothing (nothing is drawn).
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		public bool emit = true;

		public void Emit (Vector3 pos, Vector3 velocity, float size, float energy, Color color, float rotation, float angularVelocity)
		{
		}
	}
}
