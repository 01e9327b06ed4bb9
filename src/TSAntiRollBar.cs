/*
 * Each physics step, pushes the two linked wheels with equal and opposite forces proportional to
 * their difference in compression.
 */
using UnityEngine;

public class TSAntiRollBar : MonoBehaviour {

	public TSSimpleCar_Wheel wheel1;
	public TSSimpleCar_Wheel wheel2;
	
	public float coefficient=6000f;
	
	
	
	void FixedUpdate () {
		
		float antiRollforce = (wheel1.compression-wheel2.compression) * coefficient;
	
		wheel1.AntiRollBarForce = antiRollforce;
		wheel2.AntiRollBarForce = -antiRollforce;
		
	}
}
