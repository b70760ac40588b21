/*
 * Steers the character from a priority-ordered queue of move requests. The front node is the one
 * being executed, and CharacterInputController.AIInput receives its steering direction at a fixed
 * 50 ms rate. When a straight ray toward the goal hits an "Obstacle" collider, it detours via an
 * open corner waypoint of that collider and re-tests the path about every 0.25 s. A node leaves
 * the queue when its point or object is reached, when its object is destroyed, or when its
 * duration elapses. Leaving fires onComplete, and the next front node is acquired, which also
 * points the parent's AILook. When the queue empties, acquisition queues a "Wander" node whose
 * completion queues another, so the character keeps moving. Init must run first.
 */
using UnityEngine;

public class AIMove : MonoBehaviour 
{
	/// <summary>
	/// Written into the steering vector's y before normalizing, so the input stays horizontal.
	/// </summary>
	private const float PLAYER_HEIGHT = 0;
	
	private CharacterInputController charInput;

	public class MoveNode
	{
		public enum MOVE
		{
			MOVE_NULL = 0,
			MOVE_TARGET = 1,
			MOVE_POINT = 2,
			MOVE_DIRECTION = 3
		}

		public string tag;
		public MOVE type;
		public GameObject MOVE_object;
		public Vector3 MOVE_vector3;
		public int priority;
		public bool lookat;
		public bool cullOnTransition;
		public float duration;
		public float timePassed;
		public System.Action onComplete;
		public System.Action onReconsider;
		/// <summary>
		/// Counts motor ticks between onReconsider calls.
		/// </summary>
		public int reconsiderCD;

		public MoveNode(int priority, GameObject target, string tag="", bool cullOnTransition=false, float duration=0, bool lookat = true)
		{
			this.priority = priority;
			this.tag = tag;
			this.lookat = lookat;
			MOVE_object = target;
			this.type = MOVE.MOVE_TARGET;
			this.cullOnTransition = cullOnTransition;
			this.duration = duration;
		}

		public MoveNode(int priority, Vector3 target, bool direction, string tag="", bool cullOnTransition=false, float duration=0, bool lookat = true)
		{
			this.priority = priority;
			this.tag = tag;
			this.lookat = lookat;
			// y is flattened to 0; a direction node is also normalized. Example: (3,5,4) becomes
			// (0.6,0,0.8).
			MOVE_vector3 = new Vector3(target.x, 0, target.z);
			if (direction)
			{
				MOVE_vector3.Normalize();
				this.type = MOVE.MOVE_DIRECTION;
			}
			else
			{
				this.type = MOVE.MOVE_POINT;
			}
			this.cullOnTransition = cullOnTransition;
			this.duration = duration;
		}

		public void Finished()
		{
			if (onComplete != null) onComplete();
		}

		public void Reconsider()
		{
			if (onReconsider != null)
			{
				// The count starts at 0, so the first tick fires. After each firing it resets to
				// 2..5, and since the decrement happens before the test, the next firing comes 3
				// to 6 ticks (150 to 300 ms) later.
				if(reconsiderCD-- <= 0) 
				{
					reconsiderCD = Random.Range(2,6);
					onReconsider();
				}
			}
		}
	}
	
	enum MOVE
	{
		MOVE_NULL = 0,
		MOVE_TARGET = 1,
		MOVE_POINT = 2,
		MOVE_DIRECTION = 3,
		MOVE_OVERRIDE = 4
	}


	private AI parent;

	/// <summary>
	/// Holds MoveNode objects, highest priority first. Index 0 is the node that AcquireNewMoveNode
	/// makes current.
	/// </summary>
	public System.Collections.ArrayList movementNodes = new System.Collections.ArrayList();
	public MoveNode curMoveNode;
	/// <summary>
	/// Vector3.zero here means no detour, and steering goes straight at the goal.
	/// </summary>
	public Vector3 MOVE_waypoint;

	private float overrideDuration = 0;
	private float updateMotorCD = 0;
	private float checkContestedTargetCD = 0;
	private float recheckWaypointCD = 0;

	/// <summary>
	/// A scratch slot that InsertNewMoveNode reuses to remember the node it found.
	/// </summary>
	private MoveNode index;


	void Update () 
	{
		if (curMoveNode == null && movementNodes.Count > 0)
		{
			AcquireNewMoveNode();
		}

		if (curMoveNode != null)
		{
			// Update Motor Control at a rate of every 50ms
			if ((updateMotorCD += Time.deltaTime) > 0.05f)
			{
				// Subtracting keeps the leftover time so the average rate stays 20 ticks per
				// second. A long frame still runs only one tick.
				updateMotorCD -= 0.05f;
				Vector3 distance_vector;
				Vector3 current_waypoint;
				Vector3 destination_vector;
				switch (curMoveNode.type)
				{
				case MoveNode.MOVE.MOVE_TARGET:
					// A destroyed target fails Unity's object truth test. The node is dropped, and
					// the return skips the rest of this tick.
					if (!curMoveNode.MOVE_object)
					{
						PopCurrentMoveNode();
						AcquireNewMoveNode();
						return;
					}

					// On reaching the detour corner, the path is re-tested. If it is clear,
					// DetermineWaypoint zeroes MOVE_waypoint and steering goes direct.
					if (Vector3.Distance(MOVE_waypoint, transform.position) < 0.5f)
					{
						DetermineWaypoint(curMoveNode.MOVE_object.transform.position);
					}

					if (MOVE_waypoint != Vector3.zero)
					{
						// This adds a fixed 0.05 per tick rather than deltaTime. It fires once the
						// sum passes 0.25, which is about every fifth or sixth tick.
						if ((recheckWaypointCD += 0.05f) > 0.25f)
						{
							recheckWaypointCD -= 0.25f;
							RecheckPathingPoint(MOVE_waypoint, curMoveNode.MOVE_object.transform.position);
						}
						distance_vector = MOVE_waypoint - transform.position;
					}
					else
					{
						if ((recheckWaypointCD += 0.05f) > 0.25f)
						{
							recheckWaypointCD -= 0.25f;
							RecheckPathingPoint(curMoveNode.MOVE_object.transform.position, curMoveNode.MOVE_object.transform.position);
						}
						distance_vector = curMoveNode.MOVE_object.transform.position - transform.position;
						// The target is taken at this object's own height, so the 0.5 arrival
						// radius is measured horizontally.
						destination_vector = new Vector3(curMoveNode.MOVE_object.transform.position.x, transform.position.y, curMoveNode.MOVE_object.transform.position.z);

						if (Vector3.Distance(destination_vector, transform.position) < 0.5f)
						{
							PopCurrentMoveNode();
							AcquireNewMoveNode();
						}
					}
					distance_vector.y = PLAYER_HEIGHT;
					charInput.AIInput(distance_vector.normalized);
					break;
				case MoveNode.MOVE.MOVE_POINT:
					// Short-circuit order matters: DetermineWaypoint runs only near the current
					// waypoint. When it finds no obstacle, a looking node turns back to its final
					// point.
					if (Vector3.Distance(MOVE_waypoint, transform.position) < 0.5f && !DetermineWaypoint(curMoveNode.MOVE_vector3) && curMoveNode.lookat)
						parent.aiLook.SetLookPoint(curMoveNode.MOVE_vector3);


					if (MOVE_waypoint != Vector3.zero)
					{
						if ((recheckWaypointCD += 0.05f) > 0.25f)
						{
							recheckWaypointCD -= 0.25f;
							RecheckPathingPoint(MOVE_waypoint, curMoveNode.MOVE_vector3);
						}
						distance_vector = MOVE_waypoint - transform.position;
					}
					else
					{
						if ((recheckWaypointCD += 0.05f) > 0.25f)
						{
							recheckWaypointCD -= 0.25f;
							RecheckPathingPoint(curMoveNode.MOVE_vector3, curMoveNode.MOVE_vector3);
						}
						distance_vector = curMoveNode.MOVE_vector3 - transform.position;

						current_waypoint = new Vector3(curMoveNode.MOVE_vector3.x, transform.position.y, curMoveNode.MOVE_vector3.z);
						if (Vector3.Distance(current_waypoint, transform.position) < 0.5f)
						{
							PopCurrentMoveNode();
							AcquireNewMoveNode();
						}
					}
					distance_vector.y = PLAYER_HEIGHT;
					charInput.AIInput(distance_vector.normalized);
					break;
				case MoveNode.MOVE.MOVE_DIRECTION:
					// A direction node has no arrival test; it ends only by duration or by being
					// removed.
					charInput.AIInput(curMoveNode.MOVE_vector3);
					break;
				case MoveNode.MOVE.MOVE_NULL:
					charInput.AIInput(Vector3.zero);
					break;
				}
				// The callback may rewrite the queue. curMoveNode is still non-null afterwards,
				// because every pop above is followed by an acquire.
				curMoveNode.Reconsider();
			}
		}

		// The duration uses real frame time, not motor ticks. A duration of 0 means no time limit.
		if (curMoveNode != null && curMoveNode.duration > 0)
		{
			if ((curMoveNode.timePassed += Time.deltaTime) >= curMoveNode.duration)
			{
				PopCurrentMoveNode();
				AcquireNewMoveNode();
			}
		}
	}

	public GameObject GetObjectOfMoveNodeWithTag (string tag)
	{
		// Returns the first match. Point and direction nodes yield null.
		foreach (MoveNode node in movementNodes)
		{
			if (node.tag == tag)
				return node.MOVE_object;
		}
		return null;
	}

	public bool QContainsTag(string tag)
	{
		// Cycle through queue
		foreach (MoveNode node in movementNodes)
		{
			// If tag found, the queue contains it
			if (node.tag == tag)
				return true;
		}

		return false;
	}

	// The way priority works is identical to a orderedSortedList. The earlier the node is in the array, the more priority it has
	// and the closer it is to index 0
	public void InsertNewMoveNode(MoveNode node, bool replaceTag)
	{
		// Example with priorities [5,3,1]: inserting a 3 lands before the old 3, giving
		// [5,3new,3,1], so an equal priority goes ahead. Inserting a 9 lands at the front and is
		// acquired. Inserting a 0 is appended.
		index = null;

		// If replaceTag flag is set to true, replace move node with identical tag. This should only be used
		// in move nodes that need to be updated for different destinations, such as "Wander" and "EnemyTarget"
		if (replaceTag)
		{
			// Cycle through queue
			foreach (MoveNode n in movementNodes)
			{
				// If duplicate tag found, the existing node is replaced by new node
				if (n.tag == node.tag)
				{
					index = n;
					break;
				}
			}
			if (index != null) // If node found, replace existing node with newest node
			{
				// Do not replace tag if set to cullOnTransition and the queue is not currently doing anything related to the node
				if (node.cullOnTransition && movementNodes.IndexOf(index) != 0) return;

				// The replacement takes the old node's slot, whatever its own priority is. If the
				// old node was current, re-acquiring starts the new one.
				movementNodes.Insert(movementNodes.IndexOf(index), node);
				movementNodes.Remove(index);

				if (curMoveNode == index)
					AcquireNewMoveNode();
			}
			else // Else, insert node based on priority
			{
				// With no node to replace, control falls through to priority insertion below.
				replaceTag = false;
			}
		}
		if (!replaceTag)
		{
			// Cycle through queue
			foreach (MoveNode n in movementNodes)
			{
				// If node at specified index has a lower or equal priority
				if (n.priority <= node.priority) 
				{
					index = n;
					break;
				}
			}
			if (index != null) // Insert into queue at index before lower priority node
			{
				// Do not insert node if set to cullOnTransition and it would not be at the front of the queue
				if (node.cullOnTransition && movementNodes.IndexOf(index) != 0) return;

				movementNodes.Insert(movementNodes.IndexOf(index), node);

				if (movementNodes.IndexOf(node) == 0)
					AcquireNewMoveNode();
			}
			else // Else, add node to end of queue
			{
				// Re-acquiring here restarts the front node, resetting its waypoint and look, even
				// when the appended node is not at the front.
				movementNodes.Add(node);
				AcquireNewMoveNode();
			}
		}
	}

	public void RemoveMoveNodeWithTag(string tag)
	{
		// Cycle through queue
		foreach (MoveNode n in movementNodes)
		{
			if (n.tag == tag)
			{
				// Only the first matching node is removed. Returning right away also avoids
				// continuing a foreach over a list that has just been modified.
				movementNodes.Remove(n);
				if (curMoveNode == n)
					AcquireNewMoveNode();

				return;
			}
		}
	}

	public void AcquireNewMoveNode()
	{
		// Wander inserts a node, so index 0 exists afterwards.
		if (movementNodes.Count == 0) Wander();
		curMoveNode = (MoveNode)movementNodes[0];

		MOVE_waypoint = Vector3.zero;

		switch(curMoveNode.type)
		{
		case MoveNode.MOVE.MOVE_TARGET:
			// A destroyed target is dropped, and acquisition recurses onto the next node.
			if (!curMoveNode.MOVE_object)
			{
				PopCurrentMoveNode();
				AcquireNewMoveNode();
				return;
			}
			DetermineWaypoint(curMoveNode.MOVE_object.transform.position);
			if (MOVE_waypoint != Vector3.zero)
			{
				charInput.AIInput((MOVE_waypoint - transform.position).normalized);
			}
			else
			{
				charInput.AIInput((curMoveNode.MOVE_object.transform.position - transform.position).normalized);
			}
			// Lock-on is requested only for nodes tagged "EnemyTarget".
			if (curMoveNode.lookat) parent.aiLook.SetLookTarget(curMoveNode.MOVE_object, curMoveNode.tag == "EnemyTarget" );
			break;
		case MoveNode.MOVE.MOVE_POINT:
			DetermineWaypoint(curMoveNode.MOVE_vector3);
			if (MOVE_waypoint != Vector3.zero)
			{
				charInput.AIInput((MOVE_waypoint - transform.position).normalized);
				if (curMoveNode.lookat) parent.aiLook.SetLookPoint(MOVE_waypoint);
			}
			else
			{
				charInput.AIInput((curMoveNode.MOVE_vector3 - transform.position).normalized);
				if (curMoveNode.lookat) parent.aiLook.SetLookPoint(curMoveNode.MOVE_vector3);
			}
			break;
		case MoveNode.MOVE.MOVE_DIRECTION:
			if (curMoveNode.lookat) parent.aiLook.SetLookDirection(curMoveNode.MOVE_vector3);
			charInput.AIInput(curMoveNode.MOVE_vector3);
			break;
		}
	}

	public void PopCurrentMoveNode()
	{
		// onComplete runs while the node is still queued. curMoveNode is not cleared here, so
		// every caller follows this with AcquireNewMoveNode.
		curMoveNode.Finished();
		if (movementNodes.Contains(curMoveNode))
			movementNodes.Remove(curMoveNode);
	}


	public Vector3 GetCurrentDirection()
	{
		return charInput.GetCurrentInput();
	}


	public void StopMovement()
	{
		// No onComplete fires. Because Update acquires only from a non-empty queue, the character
		// stays idle until a node is inserted.
		movementNodes.Clear();
		curMoveNode = null;
		charInput.AIInput(Vector3.zero);
	}
	
	
	
	private bool DetermineWaypoint(Vector3 destination)
	{
		// Casts at height 0.5 toward the destination, limited to its distance, and keeps the
		// nearest "Obstacle" hit. Candidates are that obstacle's four bounds corners, pushed 1
		// unit further out on x and z. Example: center (10,0,0) with size 4×4 gives corners at x 7
		// or 13, z −3 or 3, y 0.5. The corner with a clear straight path that lies nearest the
		// destination wins. It returns true whenever an obstacle was hit, even if no corner was
		// open and the waypoint stayed zero.
		Vector3 startpoint = new Vector3 (transform.position.x, 0.5f, transform.position.z);
		MOVE_waypoint = Vector3.zero;

		RaycastHit[] waypoint_hits = Physics.RaycastAll(startpoint, destination - startpoint, Vector3.Distance(destination, startpoint), (int)parent.defaultLayer);
		if (waypoint_hits.Length > 0)
		{
			RaycastHit nearest_hit = waypoint_hits[0];
			for (int i=0; i < waypoint_hits.Length; i++)
			{
				if (waypoint_hits [i].collider.tag == "Obstacle")
				{
					// The first obstacle replaces a non-obstacle starting hit; later obstacles
					// replace it only if closer to this object.
					if (nearest_hit.collider.tag != "Obstacle" || Closer (waypoint_hits [i].point, nearest_hit.point))
					{
						nearest_hit = waypoint_hits [i];
					}
				}
			}
			
			if (nearest_hit.collider.tag == "Obstacle")
			{
				float width_x = nearest_hit.collider.bounds.size.x * 0.5f;
				float width_z = nearest_hit.collider.bounds.size.z * 0.5f;

				Vector3[] point = new Vector3[4];
				bool[] open = new bool[4];
				for (int i = 0; i < point.Length; i++)
				{
					point[i] = nearest_hit.collider.bounds.center + new Vector3 (width_x * (i % 2 == 0 ? -1 : 1) + (i % 2 == 0 ? -1 : 1), 0.5f , width_z * (i >= 2 ? -1 : 1) + (i >= 2 ? -1 : 1));
					open[i] = !IsMovementObstructed(point[i]);
				}

				Vector3 closest_waypoint = Vector3.zero;
				for (int i = 0; i < open.Length; i++)
				{
					if (open[i])
					{
						if (closest_waypoint == Vector3.zero || Closer(point[i], closest_waypoint, destination))
						{
							closest_waypoint = point[i];
						}
					}
				}

				MOVE_waypoint = new Vector3(closest_waypoint.x, 0, closest_waypoint.z);

				if (curMoveNode.lookat && curMoveNode.type == MoveNode.MOVE.MOVE_POINT)
					parent.aiLook.SetLookPoint(MOVE_waypoint);
				
				return true;
			}
		}

		return false;
	}

	private void DetermineContested(GameObject obj)
	{
		if (!AIDirector.instance.ObjectIsInMiddle (obj))
			return;

		if (parent.aiActions.IsObjectContested(obj))
		{
			parent.FlagObjectIsContested(obj);
		}
	}

	private void RecheckPathingPoint(Vector3 curWaypoint, Vector3 destination)
	{
		// The path is recomputed only when the straight line to the current waypoint, or to the
		// destination when there is no detour, is blocked.
		if (IsMovementObstructed (new Vector3 (curWaypoint.x, 0.5f, curWaypoint.z)))
		{
			DetermineWaypoint(new Vector3 (destination.x, 0.5f, destination.z));
		}
	}


	public void Wander()
	{
		// This uses priority 1 and replaceTag, so at most one "Wander" node is queued. onComplete
		// = Wander chains the next node when it finishes.
		MoveNode node = new MoveNode(1, AIDirector.instance.GetRandomHomeLocation(parent.playerScript), false, "Wander", false, 0, true);
		node.onComplete = Wander;
		node.onReconsider = parent.aiActions.ReconsiderWander;

		InsertNewMoveNode(node, true);
	}

	private bool Closer(Vector3 point1, Vector3 point2)
	{
		// Compares squared lengths, which keeps the same order without a square root.
		return (point1 - transform.position).sqrMagnitude < (point2 - transform.position).sqrMagnitude;
	}

	private bool Closer(Vector3 point1, Vector3 point2, Vector3 relativeTo)
	{
		return (point1 - relativeTo).sqrMagnitude < (point2 - relativeTo).sqrMagnitude;
	}

	public bool IsMovementObstructed(Vector3 point)
	{
		Vector3 startpoint = new Vector3 (transform.position.x, 0.5f, transform.position.z);

		// The ray starts at height 0.5. Callers pass points at y 0.5, so the test stays
		// horizontal.
		RaycastHit[] path_hits = Physics.RaycastAll(startpoint, point - startpoint, Vector3.Distance(point, startpoint), (int)parent.defaultLayer);
		for (int i=0; i < path_hits.Length; i++)
		{
			if (path_hits[i].collider.tag == "Obstacle")
			{
				return true;
			}
		}

		return false;
	}

	public void Init(AI parent)
	{
		this.parent = parent;

		charInput = GetComponent<CharacterInputController> ();
	}
}
