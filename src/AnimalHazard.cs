/*
 * Drives a roaming animal hazard with a per-frame state machine. It walks a loop of numbered
 * patrol points. Once the player's vehicle comes within noticePlayerDistance, it either flees or
 * rears up. It flees if the vehicle has an armor, gun, missile or shield ability active. Otherwise
 * it pivots toward a point ahead of the vehicle and charges. During the charge, Update starts the
 * Hit animation. The public HitTarget method crashes the vehicle only if it is still in range.
 * Awake finds child effects and audio, Start reads the patrol and flee points under the parent,
 * and OnEnable caches the player vehicle.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimalHazard : MonoBehaviour
{
	/// <summary>
	/// State flags for Update's branches, which are tested in the order patrolling, fleeing,
	/// pivoting, charging. The transitions below leave at most one of those four set at a time.
	/// </summary>
	private bool isPatrolling = true;
	private bool isPivoting, isCharging, hitStarted, isFleeing;

	public float noticePlayerDistance;
	public float beginChargeDistance, windUpDistance;
	public float playerPredictionScale;
	public float impactRange;
	/// <summary>
	/// A point ahead of the vehicle along its velocity direction, held at the animal's height; it
	/// is recomputed each pivot frame and used for the facing-angle check.
	/// </summary>
	private Vector3 playerPredictionPoint;

	public float chargeCountdownTime;
	public float chargeDuration;
	public float ramForce;

	/// <summary>
	/// Reset to chargeCountdownTime on rearing and counted down only while pivoting; a charge
	/// cannot begin until it reaches zero.
	/// </summary>
	float chargeCountdownTimer;
	public float patrolSpeed, fleeSpeed, chargeSpeed;

	public float facingRate;
	public float chaseCurveRate;

	public AnimationCurve chargeSpeedCurve;

	public LayerMask chargePointGroundingMask;

	/// <summary>
	/// Filled from patrol children named "0", "1", and so on, so the visit order follows the names
	/// rather than the hierarchy order.
	/// </summary>
	private List<Transform> patrolAnchors = new List<Transform>();
	private Transform fleePoint;
	private int patrolState;

	private Transform xForm;
	public Transform impactPoint;

	private GameObject rearingFX;
	private GameObject noticeFX;
	private GameObject chargeFX;
	Animator animator;
	Vehicle vehicle;
	Transform vehicleCOM;

	AudioSource voice;
	AudioSource movementSound;

	void Awake()
	{
		xForm = transform;
		animator = GetComponent<Animator>();
		// Requires children FX/Rearing, FX/Notice, FX/Charge, Voice and MovementSound; if one is
		// missing, Find returns null and this line throws.
		rearingFX = xForm.Find("FX/Rearing").gameObject;
		noticeFX = xForm.Find("FX/Notice").gameObject;
		chargeFX = xForm.Find("FX/Charge").gameObject;

		voice = xForm.Find("Voice").GetComponent<AudioSource>();
		movementSound = xForm.Find("MovementSound").GetComponent<AudioSource>();
	}

	void Start()
	{
		// The flee and patrol points are looked up under the parent, so the animal must have a
		// parent that holds them.
		fleePoint = xForm.parent.Find("FleePoint");

		Transform patrol = xForm.parent.Find("PatrolPoints");
		for (int i = 0; i < patrol.childCount; i++)
		{
			patrolAnchors.Add(patrol.Find(i.ToString()));
		}

		// Snaps to the first patrol point, which needs at least one patrol child.
		xForm.position = patrolAnchors[0].position;
	}

	void OnEnable()
	{
		// Without a GameManager the vehicle stays unset, and Update returns early every frame.
		if (!GameManager.instance)
			return;

		vehicle = GameManager.instance.playerVehicle;
		vehicleCOM = vehicle.comXForm;
	}

	void OnDisable()
	{
		// Disabling the animal destroys it, so it cannot be re-enabled later.
		Destroy(gameObject);
	}

	private bool playerCrashed;

	void Update()
	{
		if (playerCrashed || !vehicle)
			return;

		// On first seeing the crash, the animal faces the vehicle, idles and stops its effects and
		// sound. The latch halts later frames, but the branches below still run for this frame.
		if (vehicle.crashed)
		{
			playerCrashed = true;

			//Move to an idle state
			Vector3 dir = (vehicleCOM.position - xForm.position).normalized;
			// Zeroing y keeps the rotation to yaw only.
			dir.y = 0;
			transform.rotation = Quaternion.LookRotation(dir);
			animator.SetTrigger("Idle");

			rearingFX.SetActive(false);
			noticeFX.SetActive(false);
			chargeFX.SetActive(false);

			movementSound.Stop();
		}

		if (isPatrolling)
		{
			Patrol();

			if (Vector3.Distance(vehicleCOM.position, xForm.position) < noticePlayerDistance)
			{
				// A dangerous vehicle makes the animal flee, reusing the Charge trigger for the
				// run.
				if (IsPlayerDangerous())
				{
					isFleeing = true;
					animator.SetTrigger("Charge");
				}
				else
				{
					chargeCountdownTimer = chargeCountdownTime;
					isPivoting = true;
					animator.SetTrigger("RearUp");
					voice.Play();
					rearingFX.SetActive(true);
				}

				// Patrol is left in either case, so the notice check fires only once.
				isPatrolling = false;
			}
		}
		else if (isFleeing)
		{
			Flee();

			//Check for threshold - can't seem to destroy instantly
			if (Vector3.Distance(xForm.position, fleePoint.position) < 0.25f)
			{
				// Reaching the flee point clears every state flag, so the animal stays idle from
				// then on.
				animator.SetTrigger("Idle");
				isFleeing = false;
			}
		}
		else if (isPivoting)
		{
			//Point at player
			TurnToFace();

			Vector3 fwd = xForm.forward;
			Vector3 toTarget = (playerPredictionPoint - xForm.position).normalized;
			fwd.y = 0;
			toTarget.y = 0;

			// The angle is measured on the horizontal plane only.
			float a = Vector3.Angle(fwd, toTarget);

			if (!noticeFX.activeSelf && a <= 20f)
			{
				noticeFX.SetActive(true);
			}

			// A charge needs all three conditions at once: within 5 degrees, countdown finished,
			// and vehicle inside beginChargeDistance. Otherwise pivoting continues.
			if (a < 5 && chargeCountdownTimer <= 0 && Vector3.Distance(vehicleCOM.position, xForm.position) < beginChargeDistance)
			{
				animator.SetTrigger("Charge");

				movementSound.Play();

				noticeFX.SetActive(false);
				chargeFX.SetActive(true);

				isCharging = true;
				isPivoting = false;
			}
		}
		else if (isCharging)
		{
			//Charge at the given point
			ChargeAtPoint();

			// The Hit animation starts once, when the impact point comes within windUpDistance of
			// the vehicle.
			if (!hitStarted && Vector3.Distance(impactPoint.position, vehicleCOM.position) < windUpDistance)
			{
				animator.SetTrigger("Hit");
				hitStarted = true;
			}
		}
	}

	void Patrol()
	{
		// Turning is gradual and movement follows the current forward, so the path curves toward
		// each anchor.
		LookAt(patrolAnchors[patrolState].position, facingRate);

		xForm.position += xForm.forward * Time.deltaTime * patrolSpeed;

		if (Vector3.Distance(xForm.position, patrolAnchors[patrolState].position) < 2f)
		{
			// The index wraps; with 3 anchors, index 2 becomes (2+1)%3 = 0.
			patrolState = (patrolState + 1) % patrolAnchors.Count;
		}
	}

	void TurnToFace()
	{
		// The velocity is normalized, so the point sits playerPredictionScale units ahead at any
		// speed; a stationary vehicle gives its own position.
		playerPredictionPoint = vehicleCOM.position + vehicle.rBody.velocity.normalized * playerPredictionScale;
		playerPredictionPoint.y = xForm.position.y;

		LookAt(playerPredictionPoint, facingRate);

		chargeCountdownTimer -= Time.deltaTime;
	}

	float chargeProgression;

	void ChargeAtPoint()
	{
		// Seconds into the charge; dividing by chargeDuration samples chargeSpeedCurve on the
		// range 0 to 1. For example, 1 s into a 2 s charge samples 0.5.
		chargeProgression += Time.deltaTime;

		// Steering rate and forward speed are both scaled by the same curve sample.
		LookAt(vehicleCOM.position + vehicle.rBody.velocity.normalized, chaseCurveRate * chargeSpeedCurve.Evaluate(chargeProgression / chargeDuration));
		xForm.position += xForm.forward * Time.deltaTime * chargeSpeedCurve.Evaluate(chargeProgression / chargeDuration) * chargeSpeed;

		RaycastHit hit;
		// The ray starts 5 units up and runs 10 units down, so ground within 5 units of the
		// current height is snapped to. With no hit, the height is kept.
		Physics.Raycast(xForm.position + Vector3.up * 5, Vector3.down, out hit, 10f, chargePointGroundingMask);
		if (hit.collider != null)
		{
			xForm.position = hit.point;
		}

		if (Vector3.Distance(impactPoint.position, vehicleCOM.position) <= impactRange)
		{
			// Jumps the Hit animation to 25% and ends the charge once the impact point is in
			// range.
			animator.Play("Hit", 0, 0.25f);

			isCharging = false;

			movementSound.Stop();
		}
		// The charge also ends when its time runs out or the vehicle's z exceeds the animal's z.
		if (chargeProgression >= chargeDuration || vehicleCOM.position.z > xForm.position.z)
		{
			isCharging = false;

			movementSound.Stop();
		}
	}

	void Flee()
	{
		LookAt(fleePoint.position, facingRate * fleeSpeed);

		// fleeSpeed multiplies both turn rate and speed; with patrolSpeed 3 and fleeSpeed 2, it
		// moves 6 units per second.
		xForm.position += xForm.forward * Time.deltaTime * patrolSpeed * fleeSpeed;
	}

	public void HitTarget()
	{
		rearingFX.SetActive(false);
		chargeFX.SetActive(false);
		// Range is rechecked at the moment of the hit, so a vehicle that has moved away is not
		// crashed.
		if (Vector3.Distance(impactPoint.position, vehicleCOM.position) <= impactRange)
		{
			CrashTarget();
		}
	}

	void CrashTarget()
	{
		// Flags are cleared before the ghost check, so the charge ends for ghost vehicles too.
		hitStarted = false;
		isCharging = false;

		if (vehicle.bGhost)
		{
			return;
		}

		vehicle.Crash(vehicleCOM.position, vehicle.rBody.rotation, false, true);

		// The force is not normalized, since y is forced to 1. With forward (0,0,1) and ramForce
		// 10, velocity becomes (0,5,5) and the driver gets (0,10,10).
		Vector3 force = xForm.forward;
		force.y = 1f;
		vehicle.rBody.velocity = force * ramForce / 2;
		vehicle.myDriver.SetPhysicsState(false, force * ramForce, true, true);
		vehicle.myDriver.wasRammed = true;
	}

	void LookAt(Vector3 point, float rotSpeed)
	{
		Vector3 fwd = xForm.forward;
		Vector3 toTarget = (point - xForm.position).normalized;
		fwd.y = 0;
		toTarget.y = 0;

		// Rotates the flat forward toward the target by at most rotSpeed degrees per second.
		Vector3 nV = Vector3.RotateTowards(fwd, toTarget, Mathf.Deg2Rad * rotSpeed * Time.deltaTime, 1);
		xForm.rotation = Quaternion.LookRotation(nV);
	}

	bool IsPlayerDangerous()
	{
		// Any one of the four active abilities counts as dangerous.
		return vehicle.abilityManager.IsAbilityActive(Vehicle.Ability.Armor) ||
		vehicle.abilityManager.IsAbilityActive(Vehicle.Ability.LMG) ||
		vehicle.abilityManager.IsAbilityActive(Vehicle.Ability.Missiles) ||
		vehicle.abilityManager.IsAbilityActive(Vehicle.Ability.Shield);
	}
}
