/*
 * Checks riding controls: throttle and brake on the wheel motors, lean torque under a cap, the
 * seated rider's hinges and placement, and touch rings overriding the keyboard and following
 * fingers by id.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RidingTests : Play {

	// Flags set in a frame's Update act in the next frame's FixedUpdate, so input takes two steps.
	[Fact]
	public void ThrottleAfterAnIdleFrameEngagesTheMotor () {
		Start("Level");
		Do("step", "axis Vertical 1", "step 2");
		HingeJoint wheel = Get<HingeJoint>("FrontWheel");
		Assert.True(wheel.useMotor);
		// Throttle drives the front wheel at -800 with the Drive material; reverse gives 800,
		// release turns the motor off, and no motor runs once ejected.
		Assert.Equal(-800, wheel.motor.targetVelocity);
		Assert.Equal("Drive", Get<Collider>("FrontWheel").material.name);
		Assert.Equal(340, Host.Find("Crank").transform.rotation.eulerAngles.z, 2);

		Do("axis Vertical -1", "step 2");
		Assert.Equal(800, wheel.motor.targetVelocity);
		Do("axis Vertical 0", "step 2");
		Assert.False(wheel.useMotor);
		Do("axis Vertical 1", "button Eject 1", "step 3");
		Assert.False(wheel.useMotor);
	}

	[Fact]
	public void BrakeHoldsTheWheelWithTheBrakingMaterial () {
		Start("Level");
		Do("axis Vertical 1", "axis Action 1", "step 2");
		HingeJoint wheel = Get<HingeJoint>("BackWheel");
		Assert.True(wheel.useMotor);
		Assert.Equal(0, wheel.motor.targetVelocity);
		Assert.Equal("Brake", Get<Collider>("BackWheel").material.name);
	}

	[Fact]
	public void LeanAddsTorqueOnlyUnderTheCap () {
		Start("Level");
		Rigidbody bike = Get<Rigidbody>("Bike");
		Do("axis Horizontal 1", "step 2");
		// One frame of lean adds -0.6; at -5 no more is added, and leaning the other way brings it
		// to -4.4, which is -5 + 0.6.
		Assert.Equal(-0.6f, bike.angularVelocity.z, 3);
		bike.angularVelocity = new Vector3(0, 0, -5);
		Do("step");
		Assert.Equal(-5, bike.angularVelocity.z, 3);
		Do("axis Horizontal -1", "step 2");
		Assert.Equal(-4.4f, bike.angularVelocity.z, 3);
	}

	[Fact]
	public void SeatPlacesAndHingesTheRider () {
		Start("Level");
		Transform hand = Host.Find("Hand").transform;
		Assert.Equal("(1, 3.8, 0) (0, 0, 300)", hand.position + " " + hand.rotation);
		Rigidbody bike = Get<Rigidbody>("Bike");
		HingeJoint seat = Hinges("Hip").Single(j => j.connectedBody == bike);
		// The seat hinge lets the hip swing only from -5 to 5 degrees.
		Assert.True(seat.useLimits && seat.limits.min == -5 && seat.limits.max == 5);
		Assert.Contains(Hinges("Hand"), j => j.connectedBody == bike);
		Assert.Contains(Hinges("Foot"), j => j.connectedBody == Get<Rigidbody>("PedalR"));
		Assert.True(Globals.Vseat == bike && Globals.VLfoot == Get<Rigidbody>("PedalL"));

		Do("move Bike 0 2 20", "move Camera 0 2 20", "step");
		Assert.Equal(20, Host.Find("PedalL").transform.rotation.eulerAngles.z, 2);
		// The pedals turn with the bike, while the camera's roll goes back to 0.
		Assert.Equal(0, Host.Find("Camera").transform.rotation.eulerAngles.z, 2);
	}

	[Fact]
	public void FingerOnARingWinsOverTheKeyboardUntilItLifts () {
		Start("Level");
		Do("axis Vertical 1", "touch 0 began 150 200", "touch 1 began 800 250", "step");
		// The finger at 150 200 gives down although the keyboard holds Vertical 1; once both
		// fingers lift, the keyboard's up returns after a second frame.
		Assert.True(Globals.kDown && !Globals.kUp && Globals.kLeft);
		Do("touch 0 ended 150 200", "touch 1 ended 800 250", "step", "step");
		Assert.True(Globals.kUp && !Globals.kDown && !Globals.kLeft);
	}

	// Finger ids stop matching touch indexes once an earlier finger lifts.
	[Fact]
	public void ClaimedFingersAreFollowedByIdAfterAnotherLifts () {
		Start("Level");
		Do("touch 0 began 500 500", "touch 1 began 150 200", "touch 2 began 800 250", "touch 3 began 850 550", "step");
		Assert.True(Globals.kDown && Globals.kLeft && Globals.kAction);
		Do("touch 0 ended 500 500", "step", "touch 1 moved 150 300", "touch 2 moved 900 250", "touch 3 ended 850 550", "step");
		// Moving finger 1 up and finger 2 right steers both rings, and lifting finger 3 clears
		// Action.
		Assert.True(Globals.kUp && Globals.kRight && !Globals.kAction);
	}

	[Fact]
	public void FingerThatBeganOutsideARingIsNotClaimed () {
		Start("Level");
		Do("touch 0 began 500 500", "step", "touch 0 moved 150 200", "step");
		Assert.False(Globals.kDown);
	}
}
