/*
 * Static state shared across scripts: the settings flags, vehicle attach bodies filled by
 * SetStatics, the driving or ragdoll mode, and input flags read by many scripts.
 */
using UnityEngine;

public class Globals : MonoBehaviour {
	
	public enum VTypes {
		segway,bike,wheelchair
	}
	
	public static bool editMode;
	
	public static bool SETblood = true;
	public static bool SETsfx = true;
	public static bool SETmusic = true;
	
	public static Rigidbody Vseat;
	public static Rigidbody VLhand;
	public static Rigidbody VRhand;
	public static Rigidbody VLfoot;
	public static Rigidbody VRfoot;
	
	/// <summary>
	/// LevelControl sets this false on eject, which switches scripts from vehicle control to
	/// ragdoll control.
	/// </summary>
	public static bool driving = true;
	public static VTypes vehT = VTypes.bike;
	
	public static bool kUp;
	public static bool kDown;
	public static bool kLeft;
	public static bool kRight;
	/// <summary>
	/// TouchActions writes kAction, kEject, kPause and kRestart each frame.
	/// </summary>
	public static bool kAction;
	public static bool kEject;
	public static bool kPause;
	public static bool kRestart;
}
