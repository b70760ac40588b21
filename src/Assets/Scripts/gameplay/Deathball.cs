//Deathball.cs: Marks a Dodgeball as a Deathball: it deals GameStats.deathballDamageMultiplier times the damage, and goes back to the spawner once it hits.
using UnityEngine;

/// <summary>
/// Holds no state; Dodgeball and DodgeballSpawner only check whether this component is present.
/// </summary>
public class Deathball : MonoBehaviour {
}
