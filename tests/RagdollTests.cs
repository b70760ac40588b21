using System.Reflection;
using UnityEngine;
using Xunit;

public class RagdollTests
{
	[Fact]
	public void A_robot_falls_apart_as_a_ragdoll_and_is_put_back_together ()
	{
		Harness.Reset ();
		GameObject robot = EngineHost.Blank ("Robot 1");
		robot.transform.position = new Vector3 (0, 3, 0);
		Robot1Ragdoll ragdoll = robot.AddComponent<Robot1Ragdoll> ();
		foreach (FieldInfo part in typeof (Robot1Ragdoll).GetFields ())
			part.SetValue (ragdoll, robot.transform.Find (part.Name).gameObject);

		ragdoll.DisconnectRagdoll ();
		ragdoll.EnableRagdoll ();
		EngineHost.Run (2);

		Assert.Null (ragdoll.ragdollHead.transform.parent);
		Assert.True (ragdoll.ragdollHead.transform.position.y < 1);
		Assert.True (ragdoll.ragdollHead.collider.enabled);

		ragdoll.ConnectRagdoll ();
		ragdoll.DisableRagdoll ();
		EngineHost.Run (1);

		Assert.Same (ragdoll.ragdollNeck.transform, ragdoll.ragdollHead.transform.parent);
		Assert.True (ragdoll.ragdollHead.rigidbody.isKinematic);
		Assert.False (ragdoll.ragdollHead.collider.enabled);
		Assert.Equal (robot.transform.position.y + 1 + 0.9f + 0.6f, ragdoll.ragdollHead.transform.position.y, 3);
	}
}
