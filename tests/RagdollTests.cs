/*
 * Checks the rider after ejecting and as a ragdoll: control switching, limb poses from the axes,
 * grabbing, crumbling on hard hits, stabbing and snapping joints, and the touch ring's dead band.
 * Eject runs Start, holds Eject for two frames, releases it and runs one more frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RagdollTests : Play {

	static void Eject () {
		Start("Level");
		Do("button Eject 1", "step 2", "button Eject 0", "step");
	}

	[Fact]
	public void EjectFreesTheRiderAndSwitchesTheControls () {
		Eject();
		Assert.False(Globals.driving);
		Transform cam = Host.Find("Camera").transform;
		Assert.Equal(GameObject.FindWithTag("Character").transform, cam.parent);
		Assert.Equal(new Vector3(0, 0, -20), cam.localPosition);
		Rigidbody bike = Get<Rigidbody>("Bike");
		Assert.DoesNotContain(Hinges("Hip").Concat(Hinges("Hand")), j => j.connectedBody == bike);
		Assert.Equal(0.45f, Get<GUITexture>("LeftRing").color.r);
		// Riding controls are hidden and ragdoll ones shown, with the left ring's red set to 0.45.
		Assert.False(Any("RightRing").activeSelf || Any("DpadR").activeSelf || Any("EjectButton").activeSelf);
		Assert.True(Any("DpadLrag").activeSelf && Any("GrabButton").activeSelf);

		Do("button Restart 1", "step", "button Restart 0", "step");
		Assert.True(Globals.driving && Any("RightRing").activeSelf && !Any("GrabButton").activeSelf);
	}

	[Fact]
	public void PoseSetsEachSpringTargetFromTheStartingAngle () {
		Eject();
		HingeJoint torso = Get<HingeJoint>("Torso");
		Do("axis Vertical 1", "axis Horizontal -1", "step 2");
		Assert.True(torso.useSpring);
		// Vertical 1 with Horizontal -1 gives the torso a target of 40 and the thigh 10; with both
		// axes back at 0 the torso spring is off and the thigh's spring strength is 0.
		Assert.Equal(40, torso.spring.targetPosition);
		Assert.Equal(10, Get<HingeJoint>("Thigh").spring.targetPosition);
		Do("axis Vertical 0", "step 2");
		Assert.Equal(0, torso.spring.targetPosition);
		Do("axis Horizontal 0", "step 2");
		Assert.False(torso.useSpring);
		Assert.Equal(0, Get<HingeJoint>("Thigh").spring.spring);

		Do("break Thigh", "step");
		Assert.Null(Host.Find("Thigh").GetComponent("LegControl"));
	}

	[Fact]
	public void GrabHoldsWhatTheHandTouchesWhileActionIsHeld () {
		Start("Level");
		Rigidbody ball = Get<Rigidbody>("Ball");
		// Touching while still riding does not grip; once ejected with Action still held, the
		// earlier touch gives a hinge to the ball with spring 3.
		Do("axis Action 1", "step 2", "enter Hand Ball", "step");
		Assert.DoesNotContain(Hinges("Hand"), j => j.connectedBody == ball);

		Do("button Eject 1", "step 3");
		HingeJoint grip = Hinges("Hand").Single(j => j.connectedBody == ball);
		Assert.True(grip.useSpring && grip.spring.spring == 3);
		Do("axis Action 0", "step 2");
		Assert.DoesNotContain(Hinges("Hand"), j => j.connectedBody == ball);
	}

	[Fact]
	public void CrumbleOnlyOnAHardHit () {
		Start("Level");
		// A hit at speed 1 leaves the thigh whole; speed 2 breaks the shin into two skin-coloured
		// limb parts.
		Do("speed Thigh 0 1", "enter Thigh Rect", "step");
		Assert.NotNull(Any("Thigh"));

		Do("speed Shin 0 2", "enter Shin Rect", "step");
		Assert.Null(Any("Shin"));
		GameObject[] parts = Engine.Objects().Where(g => g.name == "LimbPart").ToArray();
		Assert.Equal(2, parts.Length);
		Assert.True(parts.All(p => p.tag == "PlayerJoint" && p.renderer.material.name == "Skin (Instance)"));
		Assert.NotNull(Any("BloodExplode"));
		Do("step");
		// No foot hinge is left joined to nothing after the shin goes.
		Assert.DoesNotContain(Hinges("Foot"), j => j.connectedBody == null);
	}

	[Fact]
	public void StabAndSnap () {
		Start("Level");
		Do("break Hip", "step 2");
		Assert.False(Get<HingeJoint>("Head").useSpring);

		Do("enter Head DeathZone", "step");
		Assert.Empty(Hinges("Head"));
		// A stab removes every hinge on the head and shows two active blood objects.
		Assert.Equal(2, Engine.Objects().Count(g => g.name == "Blood" && g.activeInHierarchy));
		Do("enter FrontWheel DeathZone", "enter Hip DeathZone");
		Assert.Empty(Hinges("FrontWheel"));
		Assert.Empty(Hinges("Hip"));

		Do("enter Hand SpikeBall");
		SpringJoint pin = Get<SpringJoint>("Hand");
		// Touching the spike ball pins the hand with a spring joint of strength 50, no slack and
		// break force 1, and drops the hand's hinge to the torso.
		Assert.True(pin.connectedBody == Get<Rigidbody>("SpikeBall") && pin.spring == 50 && pin.maxDistance == 0 && pin.breakForce == 1);
		Assert.DoesNotContain(Hinges("Hand"), j => j.connectedBody == Get<Rigidbody>("Torso"));
	}

	[Fact]
	public void LimbWithoutAHingeHasNoBloodToShow () {
		Start("Level");
		LimbRagdoll root = Host.Find("Hip").AddComponent<LimbRagdoll>();
		root.hasHinge = false;
		root.bloodPart = Get<LimbRagdoll>("Torso").bloodPart;
		// Do returns what was printed, so this checks that no exception text appears.
		Assert.DoesNotContain("Exception", Do("step 2"));
	}

	[Fact]
	public void RagdollDeadBandOnTheLeftRing () {
		Eject();
		Do("touch 0 began 150 340", "step");
		Assert.True(Globals.kUp);
		Do("touch 0 moved 90 320", "step");
		Assert.True(!Globals.kUp && !Globals.kDown && Globals.kLeft);
		Do("touch 0 moved 190 250", "step");
		Assert.False(Globals.kLeft || Globals.kRight);
	}
}
