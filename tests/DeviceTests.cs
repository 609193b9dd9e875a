/*
 * Drives the level's devices through host commands and checks their effects: mines, the booster,
 * the reversed-gravity floor, the hammer, spinners, trigger zones, the lift, the spawn zone and
 * the finish line. Every test loads the shared level text, places or touches objects with move,
 * enter and leave, runs frames with step, and reads bodies, joints or printed output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DeviceTests : Play {

	[Fact]
	public void MineBlowsUpOnAHitByABody () {
		Start("Level");
		// The mine sits at x 35 in the level, so a spike ball placed one unit above it is thrown
		// upward when it sets the mine off.
		Do("move SpikeBall 35 1", "enter Mine SpikeBall", "step");
		Rigidbody spike = Get<Rigidbody>("SpikeBall");
		Assert.True(spike.velocity.y > 0);
		Assert.Null(Any("Mine"));
		Assert.NotNull(Any("Explosion"));
		Do("step 39");
		Assert.Null(Any("Explosion"));
	}

	[Fact]
	public void MineReachAndFrozenBodies () {
		Start("Level");
		// A Rect entering leaves the mine armed; the spike ball at x 34, left of the mine, is then
		// pushed toward negative x, while Ball and Lift are expected to stay at rest.
		Do("move Ball 36 0", "move Lift 38 0", "move SpikeBall 34 0", "enter Mine Rect");
		Assert.NotNull(Any("Mine"));
		Do("enter Mine SpikeBall");
		Assert.True(Get<Rigidbody>("SpikeBall").velocity.x < 0);
		Assert.Equal(Vector3.zero, Get<Rigidbody>("Ball").velocity);
		Assert.Equal(Vector3.zero, Get<Rigidbody>("Lift").velocity);
	}

	[Fact]
	public void BoosterPushesAlongItsTurnedAxisEveryFrame () {
		Start("Level");
		Do("enter Hip Booster", "step 2");
		Vector3 v = Get<Rigidbody>("Hip").velocity;
		// The level's booster is turned 90 degrees, so its push runs along y; 1.6 matches pow 40 ×
		// 0.02 × 2 frames.
		Assert.Equal(0, v.x, 3);
		Assert.Equal(1.6f, v.y, 3);
	}

	[Fact]
	public void GraviFloorPullsTowardItsOwnDown () {
		Start("Level");
		Do("move GraviFloor 50 0 180", "enter Hip GraviFloor", "step");
		Rigidbody hip = Get<Rigidbody>("Hip");
		Assert.False(hip.useGravity);
		// Turned 180 degrees, the floor's down points up; 0.1962 is 9.81 × 0.02, one frame of that
		// pull with world gravity off.
		Assert.Equal(0.1962f, hip.velocity.y, 3);
		Do("leave Hip GraviFloor");
		Assert.True(hip.useGravity);
	}

	[Fact]
	public void HammerSwingsBetweenItsTargets () {
		Start("Level");
		HingeJoint hj = Get<HingeJoint>("Hammer");
		Assert.Equal(45, hj.spring.targetPosition);
		Do("move Hammer 40 5 30", "step 2");
		Assert.Equal(-45, hj.spring.targetPosition);
		Do("move Hammer 40 5 -30", "step 2");
		Assert.Equal(45, hj.spring.targetPosition);
	}

	[Fact]
	public void SpinnersTurnAndParticlesGo () {
		Start("Level");
		Do("step 9", "speed Shin 0 2", "enter Shin Rect", "step");
		// Eleven frames have run counting Start's, so the spinner turns 50 degrees a second for 11
		// × 0.02 s; the gear turns 3 degrees a frame from 90, and an absolute dot product of 1
		// accepts either sign of the same quaternion.
		Assert.Equal(11 * 50 * 0.02f, Host.Find("EndSpinner").transform.rotation.eulerAngles.y, 2);
		Quaternion gear = Host.Find("LiftGear").transform.rotation, want = Quaternion.Euler(90 + 11 * 3, 90, 90);
		Assert.Equal(1, System.Math.Abs(gear.x * want.x + gear.y * want.y + gear.z * want.z + gear.w * want.w), 4);
		Do("step 45");
		Assert.NotNull(Any("BloodExplode"));
		Do("step 10");
		Assert.Null(Any("BloodExplode"));
	}

	[Fact]
	public void TriggerZoneUnfreezesTheCrateAndStartsTheLift () {
		Start("Level");
		Do("enter Hip TriggerZone", "step 75");
		Assert.False(Get<Rigidbody>("Crate").isKinematic);
		Assert.True(Get<ConfigurableJoint>("Lift").linearLimit.limit > 1);
	}

	[Fact]
	public void LiftCycleIgnoresAStartDuringIt () {
		Start("Level");
		ConfigurableJoint j = Get<ConfigurableJoint>("Lift");
		Do("enter Ball Lift", "step 50");
		Assert.Equal(0, j.linearLimit.limit);
		Do("step 25", "enter Ball LiftZone");
		Assert.InRange(j.linearLimit.limit, 1.5f, 2.5f);
		Do("step 50");
		Assert.True(j.linearLimit.limit > 3.8f);
		Do("step 100");
		Assert.True(j.linearLimit.limit < 0.1f);
		Do("leave Ball Lift", "enter Ball Lift", "step 75");
		Assert.InRange(j.linearLimit.limit, 1.5f, 2.5f);
	}

	[Fact]
	public void TriggerZoneFiresOnceButInfTriggerOnEveryEntry () {
		Start("Level");
		Assert.DoesNotContain("TRIGGERZONE", Do("enter Ball TriggerZone"));
		string once = Do("enter Hip TriggerZone", "leave Hip TriggerZone", "enter Hip TriggerZone");
		Assert.Single(once.Split("TRIGGERZONE:PLAYER").Skip(1));
		string every = Do("enter Ball LiftZone", "leave Ball LiftZone", "enter Ball LiftZone");
		Assert.Equal(2, every.Split("notStarted").Length - 1);
	}

	[Fact]
	public void SpawnZoneShowsItsObjectsOnTheFirstRiderEntry () {
		Start("Level");
		Do("enter Ball SpawnZone");
		Assert.False(Any("SpawnBox").activeSelf);
		Do("enter Hip SpawnZone");
		Assert.True(Any("SpawnBox").activeSelf);
		Assert.Null(Any("SpawnZone"));
	}

	[Fact]
	public void FinishRestartAndPause () {
		Start("Level");
		Do("enter Ball EndLine");
		LevelControl lc = Get<LevelControl>("LevelControl");
		Assert.False(lc.complete);
		Do("step 30", "enter Hip EndLine", "step 100", "leave Hip EndLine", "enter Hip EndLine");
		// The time is kept from the first rider finish: the re-entry 100 frames later still reads
		// 0m:0s.
		Assert.Equal("Completed In: 0m:0s", lc.completionText.text);

		Do("button Eject 1", "step 2", "button Eject 0", "button Restart 1", "step", "button Restart 0", "step");
		Assert.True(Globals.driving);
		Assert.NotSame(lc, Get<LevelControl>("LevelControl"));
		Do("key Escape", "step 2");
		Assert.NotNull(Any("MenuController"));
	}

	[Fact]
	public void FinishTimeInMinutesAndSeconds () {
		Start("Level");
		Do("step 3074", "enter Hip EndLine");
		// 3074 frames plus Start's one make 3075; at 0.02 s each that is 61.5 s, which reads
		// 1m:1s.
		Assert.Equal("Completed In: 1m:1s", Get<LevelControl>("LevelControl").completionText.text);
	}
}
