/*
 * Builds the menu and the level in code. Small helpers make named objects under an optional
 * parent, add colliders and bodies, and set each script's inspector fields. Menu and Level then
 * wire the scripts to each other through those fields. Objects meant to be copied by Instantiate,
 * such as the ball, mine, rider and bike, are built fully and then taken out of the scene with
 * Engine.Prefab, so they get no Start or Update until copied. Rider fills static fields with the
 * limb templates before any Limb call reads them.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the example's scenes in code, with the fields the scripts read set as the inspector would.
/// Templates for Instantiate are kept out of the scene.
/// </summary>
public static class Scenes {

	static GameObject Obj (string name, float x, float y, GameObject parent = null) {
		GameObject g = new GameObject(name);
		// The parent is set first so that the position below is taken relative to it.
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static Rigidbody Body (GameObject g) {
		g.AddComponent<Collider>();
		return g.AddComponent<Rigidbody>();
	}

	static GameObject Trigger (string name, float x, float y) {
		GameObject g = Obj(name, x, y);
		g.AddComponent<Collider>().isTrigger = true;
		return g;
	}

	//--------------------------------------------------------------------------------
	// Menu

	public static void Menu () {
		// Sections are numbered 0 for main, 1 for levels and 2 for settings; main sits at depth 0
		// and x 0, the other two at depth 1 and x 10.
		MenuController mc = Obj("MenuController", 0, 0).AddComponent<MenuController>();
		GameObject main = Section("MainSection", 0, 0, 0, mc);
		GameObject levels = Section("LevelsSection", 1, 1, 10, mc);
		GameObject settings = Section("SettingsSection", 2, 1, 10, mc);
		// Each section button sits at a y equal to the section it leads to, so PlayButton is at y
		// 1 and SettingsButton at y 2.
		ToSection("PlayButton", main, mc, 1, 1);
		ToSection("SettingsButton", main, mc, 2, 1);
		ToSection("LevelsBack", levels, mc, 0, 0);
		ToSection("SettingsBack", settings, mc, 0, 0);
		ButtonToLevel bl = Obj("LevelButton", 0, 1, levels).AddComponent<ButtonToLevel>();
		bl.mc = mc;
		bl.lvl = "Level";
		Obj("QuitButton", 0, -2, main).AddComponent<ButtonOther>().type = 0;

		// PrefControl starts before MusicControl, so a first run saves Music on before it is read.
		PrefControl pc = Obj("Prefs", 0, 0).AddComponent<PrefControl>();
		// Setting returns the button, whose label TextMesh the PrefControl is given; the last
		// argument is the button's y within the settings panel.
		pc.bloodText = Setting("BloodButton", settings, "SETTING_Blood", 1).tm;
		pc.sfxText = Setting("SfxButton", settings, "SETTING_Sfx", 0).tm;
		ButtonToSetting music = Setting("MusicButton", settings, "SETTING_Music", -1);
		pc.musicText = music.tm;
		GameObject player = Obj("Music", 0, 0);
		player.AddComponent<AudioSource>();
		// The music button drives the MusicControl on the separate Music object, which also
		// carries the AudioSource.
		music.gameObject.AddComponent<ButtonMusic>().mc = player.AddComponent<MusicControl>();

		GameObject wheel = Obj("Wheel", 0, -4);
		// The menu wheel gets a Rigidbody without a collider.
		wheel.AddComponent<Rigidbody>();
		wheel.AddComponent<MenuWheel>();
		wheel.AddComponent<MouseControl>();
	}

	static GameObject Section (string name, int section, int depth, float x, MenuController mc) {
		GameObject g = Obj(name, x, 0);
		MenuSection s = g.AddComponent<MenuSection>();
		s.section = section;
		s.depth = depth;
		s.mc = mc;
		return g;
	}

	static void ToSection (string name, GameObject panel, MenuController mc, int section, int depth) {
		ButtonToSection b = Obj(name, 0, section, panel).AddComponent<ButtonToSection>();
		b.mc = mc;
		b.section = section;
		b.depth = depth;
	}

	static ButtonToSetting Setting (string name, GameObject panel, string set, float y) {
		ButtonToSetting b = Obj(name, 0, y, panel).AddComponent<ButtonToSetting>();
		b.set = set;
		// The label is a child 2 to the right of its button, named by swapping Button for Label:
		// BloodButton's label is BloodLabel.
		b.tm = Obj(name.Replace("Button", "Label"), 2, 0, b.gameObject).AddComponent<TextMesh>();
		return b;
	}

	//--------------------------------------------------------------------------------
	// Level

	public static void Level (string name) {
		GameObject cam = Obj("Camera", 0, 2);
		cam.tag = "MainCamera";
		// Overrides the position Obj set, keeping y 2 but moving the camera to z -20.
		cam.transform.position = new Vector3(0, 2, -20);
		cam.AddComponent<CamScript>();

		// The on-screen controls come before LevelControl, so each frame reads them first.
		TouchControls tc = Obj("TouchControls", 0, 0).AddComponent<TouchControls>();
		// The two pads sit at 0.15 and 0.85 across and 0.25 up, each 0.25 of the screen wide.
		tc.leftRing = Pad("LeftRing", 0.15f, 0.25f, 0.25f);
		tc.leftRing.gameObject.AddComponent<TouchLeft>();
		tc.rightRing = Pad("RightRing", 0.85f, 0.25f, 0.25f);
		tc.rightRing.gameObject.AddComponent<TouchRight>();
		tc.action = Button("ActionButton", 0, 0.85f, 0.55f);
		tc.eject = Button("EjectButton", 1, 0.85f, 0.75f);
		Button("PauseButton", 2, 0.05f, 0.95f);
		Button("RestartButton", 3, 0.15f, 0.95f);
		tc.grab = Button("GrabButton", 0, 0.7f, 0.55f);
		// The d-pad objects are bare positions at the ring centres, with no texture or script.
		tc.dpadR = Obj("DpadR", 0.85f, 0.25f);
		tc.dpadL = Obj("DpadL", 0.15f, 0.25f);
		tc.dpadLrag = Obj("DpadLrag", 0.15f, 0.25f);

		LevelControl lc = Obj("LevelControl", 0, 0).AddComponent<LevelControl>();
		// rLevel gets the scene name Host.Load was called with.
		lc.rLevel = name;
		lc.completionText = Obj("CompletionText", 0, 5).AddComponent<TextMesh>();

		XMLload xl = Obj("Loader", 0, 0).AddComponent<XMLload>();
		xl.levelParent = Obj("LevelParent", 0, 0).transform;
		xl.lc = lc;
		// Each material is named after its colour: matOrange is "Orange".
		foreach (FieldInfo f in typeof(XMLload).GetFields()) {
			// Every Material field of XMLload is filled this way; a field name shorter than three
			// letters would throw here.
			if (f.FieldType == typeof(Material)) f.SetValue(xl, new Material(f.Name.Substring(3)));
		}
		xl.pChar = Rider();
		xl.pBike = Bike();
		xl.ballP = Obj("Ball", 0, 0);
		Body(xl.ballP);
		xl.ballP.AddComponent<PhysObj>();
		xl.boosterP = Trigger("Booster", 0, 0);
		xl.boosterP.AddComponent<Booster>();
		xl.mineP = Obj("Mine", 0, 0);
		Body(xl.mineP);
		// The explosion template leaves the scene at once; ball, booster and mine leave below,
		// after their components are set.
		xl.mineP.AddComponent<Mine>().xplode = Engine.Prefab(Obj("Explosion", 0, 0));
		Engine.Prefab(xl.ballP);
		Engine.Prefab(xl.boosterP);
		Engine.Prefab(xl.mineP);

		Trigger("EndLine", 60, 0).AddComponent<EndLine>().lc = lc;
		Trigger("DeathZone", 30, -5).AddComponent<DeathZone>();
		Body(Obj("SpikeBall", 20, 2)).gameObject.AddComponent<SpikeBall>();
		GameObject hammer = Obj("Hammer", 40, 5);
		Body(hammer);
		HingeJoint hj = hammer.AddComponent<HingeJoint>();
		// The hammer's hinge swings on a spring of 50; "break Hammer" in Host sends OnJointBreak
		// with its breakForce and then removes the joint.
		hj.spring = new JointSpring { spring = 50 };
		hj.useSpring = true;
		hammer.AddComponent<BigHammer>();
		Trigger("GraviFloor", 50, 0).AddComponent<GraviFloor>();

		GameObject lift = Obj("Lift", 12, 0);
		Body(lift);
		lift.AddComponent<ConfigurableJoint>();
		lift.AddComponent<TriggerLift>().dist = 4;
		GameObject crate = Obj("Crate", 14, 1);
		Body(crate).isKinematic = true;
		crate.AddComponent<TriggerAction>();
		// This zone names both the lift and the crate, while the zone under the lift names the
		// lift alone.
		Trigger("TriggerZone", 10, 0).AddComponent<TriggerZone>().objs = new[] { lift, crate };
		// Under the lift, any body fires it on every entry.
		TriggerZone under = Trigger("LiftZone", 12, -1).AddComponent<TriggerZone>();
		under.infTrigger = true;
		under.objs = new[] { lift };

		GameObject box = Obj("SpawnBox", 25, 5);
		Body(box);
		// Inactive, the box gets no Start, Update or contacts until something activates it;
		// SpawnZone holds it in objs.
		box.SetActive(false);
		Trigger("SpawnZone", 24, 0).AddComponent<SpawnZone>().objs = new[] { box };
		Obj("EndSpinner", 60, 3).AddComponent<EndSpinner>();
		Obj("LiftGear", 12, -2).AddComponent<LiftGear>();
	}

	// Screen controls sit in 0..1 screen units: the position is the centre, the scale the size.
	static GUITexture Pad (string name, float x, float y, float size) {
		GameObject g = Obj(name, x, y);
		g.transform.localScale = new Vector3(size, size, 1);
		return g.AddComponent<GUITexture>();
	}

	static GameObject Button (string name, int id, float x, float y) {
		GUITexture t = Pad(name, x, y, 0.1f);
		// Buttons are pads of size 0.1 with a TouchActions id: Action and Grab 0, Eject 1, Pause
		// 2, Restart 3.
		t.gameObject.AddComponent<TouchActions>().id = id;
		return t.gameObject;
	}

	//--------------------------------------------------------------------------------
	// Rider: limbs numbered as VehicleInfo numbers them

	static GameObject rider, bloodPart, limbPart, bloodExplode;
	static Material skin;

	static GameObject Rider () {
		// Limb parents each limb under this object and reads the statics set here, so all of them
		// must be set before the first Limb call.
		rider = Obj("Rider", 0, 0);
		skin = new Material("Skin");
		// Blood, LimbPart and BloodExplode are templates out of the scene; LimbPart has a body and
		// renderer, and BloodExplode a ParticleDestroy with a deathTime of 1.
		bloodPart = Engine.Prefab(Obj("Blood", 0, 0));
		limbPart = Obj("LimbPart", 0, 0);
		Body(limbPart);
		limbPart.AddComponent<Renderer>();
		Engine.Prefab(limbPart);
		bloodExplode = Obj("BloodExplode", 0, 0);
		bloodExplode.AddComponent<ParticleDestroy>().deathTime = 1;
		Engine.Prefab(bloodExplode);

		// The hip has no limb to connect to, so it gets no LimbRagdoll or LimbCrumble; the other
		// limbs hang on the body given, with their own up and down positions.
		Rigidbody hip = Limb("Hip", 0, null, 0, 0);
		Rigidbody torso = Limb("Torso", 1, hip, 20, -20);
		// The back hinge is made with the rider; the head's spring relies on it while driving.
		HingeJoint back = hip.gameObject.AddComponent<HingeJoint>();
		back.connectedBody = torso;
		LimbRagdoll head = Limb("Head", 2, torso, 10, -10).GetComponent("LimbRagdoll") as LimbRagdoll;
		head.isReliant = true;
		head.relyOn = back;
		Limb("Hand", 6, torso, 90, -45).gameObject.AddComponent<HandGrab>();
		Rigidbody thigh = Limb("Thigh", 10, hip, 60, -30);
		// Thigh and shin are joints 1 and 2 for LegControl.
		thigh.gameObject.AddComponent<LegControl>().jointNum = 1;
		Rigidbody shin = Limb("Shin", 11, thigh, 0, -90);
		shin.gameObject.AddComponent<LegControl>().jointNum = 2;
		Limb("Foot", 12, shin, 20, -20);
		// Prefab takes the rider and, through its children, every limb out of the scene.
		return Engine.Prefab(rider);
	}

	static Rigidbody Limb (string name, int no, Rigidbody con, int up, int down) {
		GameObject g = Obj(name, 0, 0, rider);
		g.tag = "PlayerJoint";
		Rigidbody rb = Body(g);
		VehicleAttach va = g.AddComponent<VehicleAttach>();
		va.limbNo = no;
		// Hip (0), Hand (6) and Foot (12) get a grab part; Torso, Head, Thigh and Shin do not.
		va.hasGrabPart = no == 0 || no == 6 || no == 12;
		if (con == null) return rb;
		LimbRagdoll lr = g.AddComponent<LimbRagdoll>();
		lr.limbNo = no;
		lr.conLimb = con;
		// Every limb after the hip gets the same strength, sideways positions of -20 and 20,
		// limits of -90..90, and break force and torque of 1000.
		lr.strength = 10;
		lr.upPos = up;
		lr.downPos = down;
		lr.leftPos = -20;
		lr.rightPos = 20;
		lr.minLimit = -90;
		lr.maxLimit = 90;
		lr.bForce = 1000;
		lr.bTorque = 1000;
		lr.bloodPart = bloodPart;
		LimbCrumble cr = g.AddComponent<LimbCrumble>();
		cr.limbPart = limbPart;
		cr.bloodExplode = bloodExplode;
		cr.mat = skin;
		cr.limbSize = 1.5f;
		return rb;
	}

	//--------------------------------------------------------------------------------
	// Bike

	static GameObject Bike () {
		GameObject bike = Obj("Bike", 0, 0);
		// The bike's own body is the frame; the seat and both handles all point at it.
		Rigidbody frame = Body(bike);
		VehicleInfo vi = bike.AddComponent<VehicleInfo>();
		bike.AddComponent<TiltControl>();
		SetStatics ss = bike.AddComponent<SetStatics>();
		PhysicMaterial dr = new PhysicMaterial("Drive"), br = new PhysicMaterial("Brake");
		// The two wheels share the Drive and Brake materials and sit 1.5 ahead of and behind the
		// frame, 1 below it.
		Wheel("FrontWheel", 1.5f, bike, dr, br);
		Wheel("BackWheel", -1.5f, bike, dr, br);
		Obj("Crank", 0, -0.5f, bike).AddComponent<PedalSpin>();
		// The pedals sit 0.3 to either side of the crank, 0.5 below the frame.
		Rigidbody pl = Pedal("PedalL", -0.3f, bike), pr = Pedal("PedalR", 0.3f, bike);

		vi.hasSeat = vi.hasHandles = vi.hasPedals = true;
		vi.seat = vi.handleL = vi.handleR = frame;
		vi.pedalL = pl;
		vi.pedalR = pr;
		vi.hipPos = new Vector3(-0.5f, 1, 0);
		vi.torsoPos = new Vector3(-0.2f, 2, 0);
		vi.torsoRot = -20;
		vi.headPos = new Vector3(0.1f, 3, 0);
		vi.handRPos = new Vector3(1, 1.8f, 0);
		vi.handRRot = -60;
		vi.legRPos = new Vector3(-0.2f, 0.6f, 0);
		vi.legRRot = 60;
		vi.legRBPos = new Vector3(0.1f, -0.1f, 0);
		vi.legRBRot = -20;
		vi.footRPos = new Vector3(0.3f, -0.5f, 0);
		ss.Vseat = ss.VLhand = ss.VRhand = frame;
		ss.VLfoot = pl;
		ss.VRfoot = pr;
		return Engine.Prefab(bike);
	}

	static void Wheel (string name, float x, GameObject bike, PhysicMaterial dr, PhysicMaterial br) {
		GameObject w = Obj(name, x, -1, bike);
		Body(w);
		HingeJoint hj = w.AddComponent<HingeJoint>();
		// Each wheel hinges to the frame's body about z, with a motor force of 100 and an
		// accelSpeed of 800.
		hj.connectedBody = bike.rigidbody;
		hj.axis = Vector3.forward;
		hj.motor = new JointMotor { force = 100 };
		WheelControl wc = w.AddComponent<WheelControl>();
		wc.drMat = dr;
		wc.brMat = br;
		wc.accelSpeed = 800;
	}

	static Rigidbody Pedal (string name, float x, GameObject bike) {
		GameObject p = Obj(name, x, -0.5f, bike);
		// Pedals get a Rigidbody but no collider, unlike the parts made with Body.
		Rigidbody rb = p.AddComponent<Rigidbody>();
		p.AddComponent<PedalUpright>().vehicleRot = bike.transform;
		return rb;
	}
}
