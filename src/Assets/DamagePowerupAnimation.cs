using UnityEngine;

/// <summary>
/// Animates 26 child cubes as a 3x3x3 sliding puzzle. One outer slot is always empty, and after
/// each pause a randomly chosen neighbour of that slot glides into it, so the slot it leaves
/// becomes the new empty one. Start fills the grid, and Update then alternates between an idle
/// phase and a moving phase.
/// </summary>
public class DamagePowerupAnimation : MonoBehaviour {
	/// <summary>
	/// True while mover is gliding toward endPosition. While it is true, no new move is chosen and
	/// no idle time is counted.
	/// </summary>
	private bool moving = false;
	/// <summary>
	/// Indexed [x, y, z]: the first index follows Left/Middle/Right, the second Lower/Middle/Upper,
	/// and the third Bottom/Center/Top. Entry [1, 1, 1] is never assigned, and no move in Update
	/// targets it, so the empty slot only travels over the outer 26 positions.
	/// </summary>
	private GameObject[,,] cubes = new GameObject[3, 3, 3];
	/// <summary>
	/// Grid coordinates of the empty slot. Each component is always a whole number from 0 to 2,
	/// assigned from integer literals, so the exact float comparisons in Update are reliable.
	/// </summary>
	private Vector3 emptyIndex;
	/// <summary>
	/// Idle time accumulated since the last move started. It only grows while no cube is moving.
	/// </summary>
	private float timePassed;
	private float waitTime = 0.5f;
	private GameObject mover;
	/// <summary>
	/// Local position that the current mover is leaving. It becomes endPosition once the mover
	/// arrives, so the next cube is sent into the spot just vacated.
	/// </summary>
	private Vector3 nextEndPosition;
	/// <summary>
	/// Target of the cube in motion, which is the local position of the empty slot.
	/// </summary>
	private Vector3 endPosition;
	/// <summary>
	/// Fixed table of 20 values from 0 to 3, read in a cycle through randomIndex % 20. It drives
	/// both the pause lengths and the neighbour choices, so the pattern repeats once the table
	/// wraps around.
	/// </summary>
	private int[] randomSequence = new int[20];
	/// <summary>
	/// Only ever increases and is always read modulo 20. Each started move consumes at least two
	/// entries: one for the pause and at least one for the neighbour choice.
	/// </summary>
	private int randomIndex;

	// Use this for initialization
	void Start () {
		// Each named child must exist under this transform, because Find returns null for a
		// missing child and reading .gameObject on it then throws.
		cubes[0, 0, 0] = transform.Find ("Lower Left Bottom").gameObject;
		cubes[1, 0, 0] = transform.Find ("Lower Middle Bottom").gameObject;
		cubes[2, 0, 0] = transform.Find ("Lower Right Bottom").gameObject;
		cubes[0, 0, 1] = transform.Find ("Lower Left Center").gameObject;
		cubes[1, 0, 1] = transform.Find ("Lower Middle Center").gameObject;
		cubes[2, 0, 1] = transform.Find ("Lower Right Center").gameObject;
		cubes[0, 0, 2] = transform.Find ("Lower Left Top").gameObject;
		cubes[1, 0, 2] = transform.Find ("Lower Middle Top").gameObject;
		cubes[2, 0, 2] = transform.Find ("Lower Right Top").gameObject;
		cubes[0, 1, 0] = transform.Find ("Middle Left Bottom").gameObject;
		cubes[1, 1, 0] = transform.Find ("Middle Middle Bottom").gameObject;
		cubes[2, 1, 0] = transform.Find ("Middle Right Bottom").gameObject;
		cubes[0, 1, 1] = transform.Find ("Middle Left Center").gameObject;
		cubes[2, 1, 1] = transform.Find ("Middle Right Center").gameObject;
		cubes[0, 1, 2] = transform.Find ("Middle Left Top").gameObject;
		cubes[1, 1, 2] = transform.Find ("Middle Middle Top").gameObject;
		cubes[2, 1, 2] = transform.Find ("Middle Right Top").gameObject;
		cubes[0, 2, 0] = transform.Find ("Upper Left Bottom").gameObject;
		cubes[1, 2, 0] = transform.Find ("Upper Middle Bottom").gameObject;
		cubes[2, 2, 0] = transform.Find ("Upper Right Bottom").gameObject;
		cubes[0, 2, 1] = transform.Find ("Upper Left Center").gameObject;
		cubes[2, 2, 1] = transform.Find ("Upper Right Center").gameObject;
		cubes[0, 2, 2] = transform.Find ("Upper Left Top").gameObject;
		cubes[1, 2, 2] = transform.Find ("Upper Middle Top").gameObject;
		cubes[2, 2, 2] = transform.Find ("Upper Right Top").gameObject;
		// No child is looked up for "Upper Middle Center", so slot (1, 2, 1) starts as the empty
		// one.
		emptyIndex = new Vector3 (1, 2, 1);
		// The first cube to move is sent here, into the empty slot (1, 2, 1), so this vector has
		// to be that slot's local position for the cubes to stay on the grid.
		endPosition = new Vector3 (0, 0.35f, 0);
		// The float overload of Random.Range includes both ends, so the first pause lasts between
		// 0.5 and 1 second. Every later pause comes from randomSequence instead.
		waitTime = Random.Range (0.5f, 1);
		for(int index = 0; index < 20; index ++) {
			// The int overload excludes its upper bound, so each entry is 0, 1, 2 or 3, matching
			// the at most four cases of the switches in Update.
			randomSequence[index] = Random.Range(0,4);
		}
	}

	// Update is called once per frame
	void Update () {
		// Two phases. While moving, mover is glided one step per frame; otherwise idle time is
		// counted until the next move is picked.
		if (moving) {
			// MoveTowards advances at most Time.deltaTime*2, which is 2 units per second, and
			// never overshoots. For example, a 0.35-unit gap at 60 frames per second is covered in
			// about 0.033 units per frame, taking roughly 11 frames.
			mover.transform.localPosition = Vector3.MoveTowards (mover.transform.localPosition, endPosition, Time.deltaTime*2);
			// MoveTowards returns the target itself once the remaining distance fits in one step,
			// so this equality is reached and the move always ends.
			if(mover.transform.localPosition == endPosition) {
				// The spot the mover left is now empty, so it becomes the target for whichever
				// cube moves next.
				endPosition = nextEndPosition;
				moving = false;
			}
		} else {
			// Because timePassed only grows in the idle phase, waitTime measures the pause after a
			// cube has arrived, not the time since the move began.
			if(timePassed > waitTime) {
				timePassed = 0;
				// Motion starts on the next frame, because mover is only chosen further down in
				// this same frame.
				moving = true;

				// Sets the pause that follows this move, using 0.5 plus a table entry divided by
				// 3, which gives 0.5, 0.833, 1.167 or 1.5 seconds. For example, an entry of 2
				// gives 0.5 + 0.667 = 1.167 s.
				waitTime = 0.5f + (randomSequence[randomIndex++%20]/3f);

				// Branches on the empty slot's layer (y), then column (x), then depth (z). Each
				// leaf lists the empty slot's neighbours on the outer shell. Every case copies the
				// neighbour's cube reference into the empty slot, makes that cube the mover and
				// marks the neighbour as empty. The neighbour's entry keeps its old reference
				// until another cube later moves into it.
				if(emptyIndex.y == 0) {
					if(emptyIndex.x == 0) {
						if(emptyIndex.z == 0) {
							// A corner has only three neighbours. This loop pre-increments
							// randomIndex and skips entries equal to 3, stopping on the first
							// entry from 0 to 2. The switch then reads that entry and steps past
							// it. Because of the pre-increment, the entry at the starting index is
							// never used for this choice.
							while(randomSequence[++randomIndex%20] == 3){}
							switch(randomSequence[randomIndex++%20]) {
							// Example: with the empty slot at (0, 0, 0) and a value of 0, the cube
							// stored at [1, 0, 0] is referenced from [0, 0, 0] and becomes the
							// mover, and (1, 0, 0) becomes the empty slot.
							case 0: cubes[0, 0, 0] = cubes[1, 0, 0]; mover = cubes[1, 0, 0]; emptyIndex = new Vector3(1, 0, 0); break;
							case 1: cubes[0, 0, 0] = cubes[0, 1, 0]; mover = cubes[0, 1, 0]; emptyIndex = new Vector3(0, 1, 0); break;
							case 2: cubes[0, 0, 0] = cubes[0, 0, 1]; mover = cubes[0, 0, 1]; emptyIndex = new Vector3(0, 0, 1); break;
							}
						} else if(emptyIndex.z == 1) {
							// An edge cell has four outer neighbours, so all four values 0 to 3
							// are used directly without skipping.
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[0, 0, 1] = cubes[0, 0, 0]; mover = cubes[0, 0, 0]; emptyIndex = new Vector3(0, 0, 0); break;
							case 1: cubes[0, 0, 1] = cubes[0, 0, 2]; mover = cubes[0, 0, 2]; emptyIndex = new Vector3(0, 0, 2); break;
							case 2: cubes[0, 0, 1] = cubes[1, 0, 1]; mover = cubes[1, 0, 1]; emptyIndex = new Vector3(1, 0, 1); break;
							case 3: cubes[0, 0, 1] = cubes[0, 1, 1]; mover = cubes[0, 1, 1]; emptyIndex = new Vector3(0, 1, 1); break;
							}
						} else {
							while(randomSequence[++randomIndex%20] == 3){}
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[0, 0, 2] = cubes[0, 0, 1]; mover = cubes[0, 0, 1]; emptyIndex = new Vector3(0, 0, 1); break;
							case 1: cubes[0, 0, 2] = cubes[0, 1, 2]; mover = cubes[0, 1, 2]; emptyIndex = new Vector3(0, 1, 2); break;
							case 2: cubes[0, 0, 2] = cubes[1, 0, 2]; mover = cubes[1, 0, 2]; emptyIndex = new Vector3(1, 0, 2); break;
							}
						}
					} else if(emptyIndex.x == 1) {
						if(emptyIndex.z == 0) {
							// Same four-neighbour pattern as the other edges: the two cells along
							// x, plus one cell along z and one along y.
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[1, 0, 0] = cubes[0, 0, 0]; mover = cubes[0, 0, 0]; emptyIndex = new Vector3(0, 0, 0); break;
							case 1: cubes[1, 0, 0] = cubes[2, 0, 0]; mover = cubes[2, 0, 0]; emptyIndex = new Vector3(2, 0, 0); break;
							case 2: cubes[1, 0, 0] = cubes[1, 0, 1]; mover = cubes[1, 0, 1]; emptyIndex = new Vector3(1, 0, 1); break;
							case 3: cubes[1, 0, 0] = cubes[1, 1, 0]; mover = cubes[1, 1, 0]; emptyIndex = new Vector3(1, 1, 0); break;
							}
						} else if(emptyIndex.z == 1) {
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[1, 0, 1] = cubes[0, 0, 1]; mover = cubes[0, 0, 1]; emptyIndex = new Vector3(0, 0, 1); break;
							case 1: cubes[1, 0, 1] = cubes[2, 0, 1]; mover = cubes[2, 0, 1]; emptyIndex = new Vector3(2, 0, 1); break;
							case 2: cubes[1, 0, 1] = cubes[1, 0, 2]; mover = cubes[1, 0, 2]; emptyIndex = new Vector3(1, 0, 2); break;
							case 3: cubes[1, 0, 1] = cubes[1, 0, 0]; mover = cubes[1, 0, 0]; emptyIndex = new Vector3(1, 0, 0); break;
							}
						} else {
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[1, 0, 2] = cubes[1, 1, 2]; mover = cubes[1, 1, 2]; emptyIndex = new Vector3(1, 1, 2); break;
							case 1: cubes[1, 0, 2] = cubes[2, 0, 2]; mover = cubes[2, 0, 2]; emptyIndex = new Vector3(2, 0, 2); break;
							case 2: cubes[1, 0, 2] = cubes[1, 0, 1]; mover = cubes[1, 0, 1]; emptyIndex = new Vector3(1, 0, 1); break;
							case 3: cubes[1, 0, 2] = cubes[0, 0, 2]; mover = cubes[0, 0, 2]; emptyIndex = new Vector3(0, 0, 2); break;
							}
						}
					} else {
						if(emptyIndex.z == 0) {
							while(randomSequence[++randomIndex%20] == 3){}
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[2, 0, 0] = cubes[1, 0, 0]; mover = cubes[1, 0, 0]; emptyIndex = new Vector3(1, 0, 0); break;
							case 1: cubes[2, 0, 0] = cubes[2, 1, 0]; mover = cubes[2, 1, 0]; emptyIndex = new Vector3(2, 1, 0); break;
							case 2: cubes[2, 0, 0] = cubes[2, 0, 1]; mover = cubes[2, 0, 1]; emptyIndex = new Vector3(2, 0, 1); break;
							}
						} else if(emptyIndex.z == 1) {
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[2, 0, 1] = cubes[1, 0, 1]; mover = cubes[1, 0, 1]; emptyIndex = new Vector3(1, 0, 1); break;
							case 1: cubes[2, 0, 1] = cubes[2, 0, 0]; mover = cubes[2, 0, 0]; emptyIndex = new Vector3(2, 0, 0); break;
							case 2: cubes[2, 0, 1] = cubes[2, 1, 1]; mover = cubes[2, 1, 1]; emptyIndex = new Vector3(2, 1, 1); break;
							case 3: cubes[2, 0, 1] = cubes[2, 0, 2]; mover = cubes[2, 0, 2]; emptyIndex = new Vector3(2, 0, 2); break;
							}
						} else {
							while(randomSequence[++randomIndex%20] == 3){}
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[2, 0, 2] = cubes[2, 0, 1]; mover = cubes[2, 0, 1]; emptyIndex = new Vector3(2, 0, 1); break;
							case 1: cubes[2, 0, 2] = cubes[1, 0, 2]; mover = cubes[1, 0, 2]; emptyIndex = new Vector3(1, 0, 2); break;
							case 2: cubes[2, 0, 2] = cubes[2, 1, 2]; mover = cubes[2, 1, 2]; emptyIndex = new Vector3(2, 1, 2); break;
							}
						}
					}
				} else if(emptyIndex.y == 1) {
					if(emptyIndex.x == 0) {
						if(emptyIndex.z == 0) {
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[0, 1, 0] = cubes[1, 1, 0]; mover = cubes[1, 1, 0]; emptyIndex = new Vector3(1, 1, 0); break;
							case 1: cubes[0, 1, 0] = cubes[0, 1, 1]; mover = cubes[0, 1, 1]; emptyIndex = new Vector3(0, 1, 1); break;
							case 2: cubes[0, 1, 0] = cubes[0, 0, 0]; mover = cubes[0, 0, 0]; emptyIndex = new Vector3(0, 0, 0); break;
							case 3: cubes[0, 1, 0] = cubes[0, 2, 0]; mover = cubes[0, 2, 0]; emptyIndex = new Vector3(0, 2, 0); break;
							}
						} else if(emptyIndex.z == 1) {
							// (0, 1, 1) is a face centre. Its fifth neighbour is the never-filled
							// centre (1, 1, 1), which is left out, so four cases remain.
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[0, 1, 1] = cubes[0, 2, 1]; mover = cubes[0, 2, 1]; emptyIndex = new Vector3(0, 2, 1); break;
							case 1: cubes[0, 1, 1] = cubes[0, 1, 2]; mover = cubes[0, 1, 2]; emptyIndex = new Vector3(0, 1, 2); break;
							case 2: cubes[0, 1, 1] = cubes[0, 0, 1]; mover = cubes[0, 0, 1]; emptyIndex = new Vector3(0, 0, 1); break;
							case 3: cubes[0, 1, 1] = cubes[0, 1, 0]; mover = cubes[0, 1, 0]; emptyIndex = new Vector3(0, 1, 0); break;
							}
						} else {
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[0, 1, 2] = cubes[0, 2, 2]; mover = cubes[0, 2, 2]; emptyIndex = new Vector3(0, 2, 2); break;
							case 1: cubes[0, 1, 2] = cubes[0, 1, 1]; mover = cubes[0, 1, 1]; emptyIndex = new Vector3(0, 1, 1); break;
							case 2: cubes[0, 1, 2] = cubes[1, 1, 2]; mover = cubes[1, 1, 2]; emptyIndex = new Vector3(1, 1, 2); break;
							case 3: cubes[0, 1, 2] = cubes[0, 0, 2]; mover = cubes[0, 0, 2]; emptyIndex = new Vector3(0, 0, 2); break;
							}
						}
					} else if(emptyIndex.x == 1) {
						// In the middle layer with x = 1, only z = 0 and z = 2 can occur, because
						// no case ever makes (1, 1, 1) empty. The else branch therefore handles
						// (1, 1, 2).
						if(emptyIndex.z == 0) {
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[1, 1, 0] = cubes[1, 0, 0]; mover = cubes[1, 0, 0]; emptyIndex = new Vector3(1, 0, 0); break;
							case 1: cubes[1, 1, 0] = cubes[0, 1, 0]; mover = cubes[0, 1, 0]; emptyIndex = new Vector3(0, 1, 0); break;
							case 2: cubes[1, 1, 0] = cubes[1, 2, 0]; mover = cubes[1, 2, 0]; emptyIndex = new Vector3(1, 2, 0); break;
							case 3: cubes[1, 1, 0] = cubes[2, 1, 0]; mover = cubes[2, 1, 0]; emptyIndex = new Vector3(2, 1, 0); break;
							}
						} else {
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[1, 1, 2] = cubes[1, 2, 2]; mover = cubes[1, 2, 2]; emptyIndex = new Vector3(1, 2, 2); break;
							case 1: cubes[1, 1, 2] = cubes[0, 1, 2]; mover = cubes[0, 1, 2]; emptyIndex = new Vector3(0, 1, 2); break;
							case 2: cubes[1, 1, 2] = cubes[2, 1, 2]; mover = cubes[2, 1, 2]; emptyIndex = new Vector3(2, 1, 2); break;
							case 3: cubes[1, 1, 2] = cubes[1, 0, 2]; mover = cubes[1, 0, 2]; emptyIndex = new Vector3(1, 0, 2); break;
							}
						}
					} else {
						if(emptyIndex.z == 0) {
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[2, 1, 0] = cubes[2, 2, 0]; mover = cubes[2, 2, 0]; emptyIndex = new Vector3(2, 2, 0); break;
							case 1: cubes[2, 1, 0] = cubes[2, 1, 1]; mover = cubes[2, 1, 1]; emptyIndex = new Vector3(2, 1, 1); break;
							case 2: cubes[2, 1, 0] = cubes[2, 0, 0]; mover = cubes[2, 0, 0]; emptyIndex = new Vector3(2, 0, 0); break;
							case 3: cubes[2, 1, 0] = cubes[1, 1, 0]; mover = cubes[1, 1, 0]; emptyIndex = new Vector3(1, 1, 0); break;
							}
						} else if(emptyIndex.z == 1) {
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[2, 1, 1] = cubes[2, 1, 0]; mover = cubes[2, 1, 0]; emptyIndex = new Vector3(2, 1, 0); break;
							case 1: cubes[2, 1, 1] = cubes[2, 2, 1]; mover = cubes[2, 2, 1]; emptyIndex = new Vector3(2, 2, 1); break;
							case 2: cubes[2, 1, 1] = cubes[2, 1, 2]; mover = cubes[2, 1, 2]; emptyIndex = new Vector3(2, 1, 2); break;
							case 3: cubes[2, 1, 1] = cubes[2, 0, 1]; mover = cubes[2, 0, 1]; emptyIndex = new Vector3(2, 0, 1); break;
							}
						} else {
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[2, 1, 2] = cubes[2, 1, 1]; mover = cubes[2, 1, 1]; emptyIndex = new Vector3(2, 1, 1); break;
							case 1: cubes[2, 1, 2] = cubes[2, 2, 2]; mover = cubes[2, 2, 2]; emptyIndex = new Vector3(2, 2, 2); break;
							case 2: cubes[2, 1, 2] = cubes[1, 1, 2]; mover = cubes[1, 1, 2]; emptyIndex = new Vector3(1, 1, 2); break;
							case 3: cubes[2, 1, 2] = cubes[2, 0, 2]; mover = cubes[2, 0, 2]; emptyIndex = new Vector3(2, 0, 2); break;
							}
						}
					}
				} else {
					if(emptyIndex.x == 0) {
						if(emptyIndex.z == 0) {
							// Upper-layer corner: as in the lower layer, entries equal to 3 are
							// skipped, so one of the three neighbours is chosen.
							while(randomSequence[++randomIndex%20] == 3){}
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[0, 2, 0] = cubes[1, 2, 0]; mover = cubes[1, 2, 0]; emptyIndex = new Vector3(1, 2, 0); break;
							case 1: cubes[0, 2, 0] = cubes[0, 2, 1]; mover = cubes[0, 2, 1]; emptyIndex = new Vector3(0, 2, 1); break;
							case 2: cubes[0, 2, 0] = cubes[0, 1, 0]; mover = cubes[0, 1, 0]; emptyIndex = new Vector3(0, 1, 0); break;
							}
						} else if(emptyIndex.z == 1) {
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[0, 2, 1] = cubes[0, 2, 0]; mover = cubes[0, 2, 0]; emptyIndex = new Vector3(0, 2, 0); break;
							case 1: cubes[0, 2, 1] = cubes[1, 2, 1]; mover = cubes[1, 2, 1]; emptyIndex = new Vector3(1, 2, 1); break;
							case 2: cubes[0, 2, 1] = cubes[0, 1, 1]; mover = cubes[0, 1, 1]; emptyIndex = new Vector3(0, 1, 1); break;
							case 3: cubes[0, 2, 1] = cubes[0, 2, 2]; mover = cubes[0, 2, 2]; emptyIndex = new Vector3(0, 2, 2); break;
							}
						} else {
							while(randomSequence[++randomIndex%20] == 3){}
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[0, 2, 2] = cubes[1, 2, 2]; mover = cubes[1, 2, 2]; emptyIndex = new Vector3(1, 2, 2); break;
							case 1: cubes[0, 2, 2] = cubes[0, 2, 1]; mover = cubes[0, 2, 1]; emptyIndex = new Vector3(0, 2, 1); break;
							case 2: cubes[0, 2, 2] = cubes[0, 1, 2]; mover = cubes[0, 1, 2]; emptyIndex = new Vector3(0, 1, 2); break;
							}
						}
					} else if(emptyIndex.x == 1) {
						if(emptyIndex.z == 0) {
								// Face centre of the top layer. The cell below it would be the
								// centre (1, 1, 1), so the four cases are its in-layer neighbours.
								switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[1, 2, 0] = cubes[0, 2, 0]; mover = cubes[0, 2, 0]; emptyIndex = new Vector3(0, 2, 0); break;
							case 1: cubes[1, 2, 0] = cubes[1, 2, 1]; mover = cubes[1, 2, 1]; emptyIndex = new Vector3(1, 2,1); break;
							case 2: cubes[1, 2, 0] = cubes[1, 1, 0]; mover = cubes[1, 1, 0]; emptyIndex = new Vector3(1, 1, 0); break;
							case 3: cubes[1, 2, 0] = cubes[2, 2, 0]; mover = cubes[2, 2, 0]; emptyIndex = new Vector3(2, 2, 0); break;
							}
						} else if(emptyIndex.z == 1) {
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[1, 2, 1] = cubes[1, 2, 0]; mover = cubes[1, 2, 0]; emptyIndex = new Vector3(1, 2, 0); break;
							case 1: cubes[1, 2, 1] = cubes[1, 2, 2]; mover = cubes[1, 2, 2]; emptyIndex = new Vector3(1, 2, 2); break;
							case 2: cubes[1, 2, 1] = cubes[2, 2, 1]; mover = cubes[2, 2, 1]; emptyIndex = new Vector3(2, 2, 1); break;
							case 3: cubes[1, 2, 1] = cubes[0, 2, 1]; mover = cubes[0, 2, 1]; emptyIndex = new Vector3(0, 2, 1); break;
							}
						} else {
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[1, 2, 2] = cubes[1, 1, 2]; mover = cubes[1, 1, 2]; emptyIndex = new Vector3(1, 1, 2); break;
							case 1: cubes[1, 2, 2] = cubes[1, 2, 1]; mover = cubes[1, 2, 1]; emptyIndex = new Vector3(1, 2, 1); break;
							case 2: cubes[1, 2, 2] = cubes[0, 2, 2]; mover = cubes[0, 2, 2]; emptyIndex = new Vector3(0, 2, 2); break;
							case 3: cubes[1, 2, 2] = cubes[2, 2, 2]; mover = cubes[2, 2, 2]; emptyIndex = new Vector3(2, 2, 2); break;
							}
						}
					} else {
						if(emptyIndex.z == 0) {
							// Same three-neighbour skip as the other corners.
							while(randomSequence[++randomIndex%20] == 3){}
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[2, 2, 0] = cubes[1, 2, 0]; mover = cubes[1, 2, 0]; emptyIndex = new Vector3(1, 2, 0); break;
							case 1: cubes[2, 2, 0] = cubes[2, 2, 1]; mover = cubes[2, 2, 1]; emptyIndex = new Vector3(2, 2, 1); break;
							case 2: cubes[2, 2, 0] = cubes[2, 1, 0]; mover = cubes[2, 1, 0]; emptyIndex = new Vector3(2, 1, 0); break;
							}
						} else if(emptyIndex.z == 1) {
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[2, 2, 1] = cubes[2, 2, 0]; mover = cubes[2, 2, 0]; emptyIndex = new Vector3(2, 2, 0); break;
							case 1: cubes[2, 2, 1] = cubes[1, 2, 1]; mover = cubes[1, 2, 1]; emptyIndex = new Vector3(1, 2, 1); break;
							case 2: cubes[2, 2, 1] = cubes[2, 1, 1]; mover = cubes[2, 1, 1]; emptyIndex = new Vector3(2, 1, 1); break;
							case 3: cubes[2, 2, 1] = cubes[2, 2, 2]; mover = cubes[2, 2, 2]; emptyIndex = new Vector3(2, 2, 2); break;
							}
						} else {
							// Last corner, (2, 2, 2): same skip of entries equal to 3 before
							// choosing among three neighbours.
							while(randomSequence[++randomIndex%20] == 3){}
							switch(randomSequence[randomIndex++%20]) {
							case 0: cubes[2, 2, 2] = cubes[1, 2, 2]; mover = cubes[1, 2, 2]; emptyIndex = new Vector3(1, 2, 2); break;
							case 1: cubes[2, 2, 2] = cubes[2, 2, 1]; mover = cubes[2, 2, 1]; emptyIndex = new Vector3(2, 2, 1); break;
							case 2: cubes[2, 2, 2] = cubes[2, 1, 2]; mover = cubes[2, 1, 2]; emptyIndex = new Vector3(2, 1, 2); break;
							}
						}
					}
				}
				// The mover has not moved yet in this frame, so its current local position is the
				// spot it will vacate. That spot becomes the next target once this move finishes.
				nextEndPosition = mover.transform.localPosition;
			} else {
				// Accumulate idle time. On the frame where it first exceeds waitTime, the branch
				// above starts the next move and resets it to 0.
				timePassed += Time.deltaTime;
			}
		}
	}
}
