/*
 * Breaks whatever enters the trigger. A LimbRagdoll is stabbed; failing that, a WheelControl is
 * snapped. Separately, any VehicleAttach on the same collider is also snapped.
 */
using UnityEngine;

public class DeathZone : MonoBehaviour {
	
	void OnTriggerEnter(Collider obj) { 
		if(obj.GetComponent(typeof(LimbRagdoll))) {
			LimbRagdoll lr = (LimbRagdoll)obj.GetComponent(typeof(LimbRagdoll));
			lr.Stab();
		}
	
		else if(obj.GetComponent(typeof(WheelControl))) {
			WheelControl wc = (WheelControl) obj.GetComponent(typeof(WheelControl));
			wc.Snap();
		}
		
		if(obj.GetComponent(typeof(VehicleAttach))) {
			VehicleAttach va = (VehicleAttach)obj.GetComponent(typeof(VehicleAttach));
			va.Snap();
		}
	}
	
	
}
