using UnityEngine;

/// <summary>
/// Holds a vehicle's rider layout: per-limb offsets, z angles, and the rigidbodies that the seat,
/// hands and feet attach to. VehicleAttach looks these up by limb number, 0 to 15.
/// </summary>
public class VehicleInfo : MonoBehaviour {
  
  public bool hasSeat;
  public Rigidbody seat;
  
  public bool hasHandles;
  public Rigidbody handleL;
  public Rigidbody handleR;
  
  public bool hasPedals;
  public Rigidbody pedalL;
  public Rigidbody pedalR;
  
  /*-Positional Offsets-*/
  
  public Vector3 hipPos;
  /// <summary>
  /// Rotations are z angles in whole degrees, applied by VehicleAttach through Quaternion.Euler.
  /// </summary>
  public int hipRot;
  
  public Vector3 torsoPos;
  public int torsoRot;
  
  public Vector3 headPos;
  public int headRot;
  public Vector3 helmetPos;
  public int helmetRot;
  
  public Vector3 armRPos;
  public int armRRot;
  
  public Vector3 armRFPos;
  public int armRFRot;
  
  public Vector3 handRPos;
  public int handRRot;
  
  public Vector3 armLPos;
  public int armLRot;
  
  public Vector3 armLFPos;
  public int armLFRot;
  
  public Vector3 handLPos;
  public int handLRot;
  
  public Vector3 legRPos;
  public int legRRot;
  
  public Vector3 legRBPos;
  public int legRBRot;
  
  public Vector3 footRPos;
  public int footRRot;
  
  public Vector3 legLPos;
  public int legLRot;

  public Vector3 legLBPos;
  public int legLBRot;

  public Vector3 footLPos;
  public int footLRot;
  
  
  /// <summary>
  /// Only limbs 0 (hip to seat), 6 and 9 (hands to handles), and 12 and 15 (feet to pedals) can
  /// attach. Each of these returns null when its has-flag is off, and every other number returns
  /// null.
  /// </summary>
  public Rigidbody getRB(int limb) {
    switch (limb) {
      case 0: if(hasSeat) return seat; else return null;
      case 6: if(hasHandles) return handleR; else return null;
      case 9: if(hasHandles) return handleL; else return null;
      case 12: if(hasPedals) return pedalR; else return null;
      case 15: if(hasPedals) return pedalL; else return null;
      default: return null;
    }
  }
  
  /// <summary>
  /// The numbers follow the body order: 0 hip, 1 torso, 2 head, 3 helmet, 4 to 6 right arm, 7 to 9
  /// left arm, 10 to 12 right leg, 13 to 15 left leg. Any number outside 0 to 15 gives a zero
  /// vector.
  /// </summary>
  public Vector3 getPos(int limb) {
    switch (limb) {
      case 0: return hipPos;
      case 1: return torsoPos;
      case 2: return headPos;
      case 3: return helmetPos;
      case 4: return armRPos;
      case 5: return armRFPos;
      case 6: return handRPos;
      case 7: return armLPos;
      case 8: return armLFPos;
      case 9: return handLPos;
      case 10: return legRPos;
      case 11: return legRBPos;
      case 12: return footRPos;
      case 13: return legLPos;
      case 14: return legLBPos;
      case 15: return footLPos;
      default: return Vector3.zero;
    }
  }
  
  /// <summary>
  /// Uses the same numbering as getPos. Any number outside 0 to 15 gives 0.
  /// </summary>
  public int getRot(int limb) {
    switch (limb) {
      case 0: return hipRot;
      case 1: return torsoRot;
      case 2: return headRot;
      case 3: return helmetRot;
      case 4: return armRRot;
      case 5: return armRFRot;
      case 6: return handRRot;
      case 7: return armLRot;
      case 8: return armLFRot;
      case 9: return handLRot;
      case 10: return legRRot;
      case 11: return legRBRot;
      case 12: return footRRot;
      case 13: return legLRot;
      case 14: return legLBRot;
      case 15: return footLRot;
      default: return 0;
    }
  }

}
