/*
 * Drives AnimalHazard through Engine.Frame in a scene built by hand. The scene holds a player
 * vehicle, a GameManager that points at it, and an animal area with a flee point at x 30, patrol
 * points at the origin and x 5, and the animal with effect, sound and impact children. Each test
 * puts the player at some distance and checks the Animator triggers, the animal's position and the
 * vehicle's crash state.
 */
using UnityEngine;
using Xunit;

public class AnimalHazardTests : GameTest
{
	Vehicle vehicle;
	AnimalHazard hazard;
	Animator animator;

	void PlaceHazard(Vector3 playerPosition)
	{
		GameObject car = new GameObject("Player");
		vehicle = car.AddComponent<Vehicle>();
		vehicle.comXForm = Child(car, "COM").transform;
		vehicle.rBody = car.AddComponent<Rigidbody>();
		vehicle.myDriver = Child(car, "Driver").AddComponent<Driver>();
		vehicle.abilityManager = car.AddComponent<AbilityManager>();
		car.transform.position = playerPosition;
		Make<GameManager>("GameManager", m => m.playerVehicle = vehicle);

		GameObject area = new GameObject("AnimalArea");
		Child(area, "FleePoint").transform.position = new Vector3(30, 0, 0);
		GameObject patrol = Child(area, "PatrolPoints");
		Child(patrol, "0");
		Child(patrol, "1").transform.position = new Vector3(5, 0, 0);
		GameObject animal = Child(area, "Animal");
		// The animal stays inactive while its parts and fields are set. That way Awake and
		// OnEnable run only when it is activated at the end, with every field in place.
		animal.SetActive(false);
		GameObject fx = Child(animal, "FX");
		foreach (string name in new[] { "Rearing", "Notice", "Charge" })
			Child(fx, name).SetActive(false);
		Child(animal, "Voice").AddComponent<AudioSource>();
		Child(animal, "MovementSound").AddComponent<AudioSource>();
		animator = animal.AddComponent<Animator>();
		hazard = animal.AddComponent<AnimalHazard>();
		hazard.impactPoint = Child(animal, "Impact").transform;
		hazard.noticePlayerDistance = 20;
		hazard.beginChargeDistance = 15;
		hazard.windUpDistance = 8;
		hazard.impactRange = 3;
		hazard.chargeCountdownTime = 0.15f;
		hazard.chargeDuration = 2;
		hazard.ramForce = 10;
		hazard.patrolSpeed = 1;
		hazard.fleeSpeed = 2;
		hazard.chargeSpeed = 40;
		hazard.facingRate = 3600;
		hazard.chaseCurveRate = 3600;
		hazard.chargeSpeedCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));
		animal.SetActive(true);
	}

	static void Frames(int count)
	{
		// Each frame is 0.1 seconds.
		for (int i = 0; i < count; i++)
			Engine.Frame(0.1f);
	}

	[Fact]
	public void ChargesAndRamsThePlayer()
	{
		// The player is 12 units from the animal at the origin: inside noticePlayerDistance and
		// beginChargeDistance, outside windUpDistance.
		PlaceHazard(new Vector3(0, 0, -12));

		Frames(6);
		Assert.Equal(new[] { "RearUp", "Charge", "Hit" }, animator.triggers);
		Assert.Equal("Hit", animator.playedState);
		// No animation runs here, so the test sends HitTarget itself.
		hazard.gameObject.SendMessage("HitTarget");

		Assert.True(vehicle.crashed);
		Assert.True(vehicle.myDriver.wasRammed);
		Assert.True(vehicle.rBody.velocity.z < 0);
		Assert.False(hazard.transform.Find("FX/Rearing").gameObject.activeSelf);
	}

	[Fact]
	public void PatrolsItsPointsWhileThePlayerIsFar()
	{
		PlaceHazard(new Vector3(0, 0, -100));
		hazard.patrolSpeed = 10;

		// The player stays beyond noticePlayerDistance, so the animal heads for the patrol point
		// at x 5 without firing any trigger.
		Frames(4);

		Assert.True(hazard.transform.position.x > 2);
		Assert.Empty(animator.triggers);
	}

	[Fact]
	public void FleesFromAnArmedPlayer()
	{
		PlaceHazard(new Vector3(0, 0, -12));
		// With Shield active, only the Charge trigger fires and the animal moves towards the flee
		// point instead of ramming.
		vehicle.abilityManager.activeAbilities.Add(Vehicle.Ability.Shield);
		float distance = Vector3.Distance(hazard.transform.position, new Vector3(30, 0, 0));

		Frames(6);

		Assert.Equal(new[] { "Charge" }, animator.triggers);
		Assert.True(Vector3.Distance(hazard.transform.position, new Vector3(30, 0, 0)) < distance - 0.5f);
		Assert.False(vehicle.crashed);
	}

	[Fact]
	public void IdlesWhenThePlayerHasCrashed()
	{
		PlaceHazard(new Vector3(0, 0, -30));
		vehicle.crashed = true;

		Frames(1);
		Vector3 position = hazard.transform.position;
		// After the first frame, the animal's z stays the same for the remaining frames.
		Frames(3);

		Assert.Equal(new[] { "Idle" }, animator.triggers);
		Assert.Equal(position.z, hazard.transform.position.z);
	}

	[Fact]
	public void GhostIsNotCrashed()
	{
		PlaceHazard(new Vector3(0, 0, -12));
		// This is the same setup as the charge test, but a ghost vehicle is neither crashed nor
		// rammed by the hit.
		vehicle.bGhost = true;

		Frames(6);
		hazard.gameObject.SendMessage("HitTarget");

		Assert.False(vehicle.crashed);
		Assert.False(vehicle.myDriver.wasRammed);
	}
}
