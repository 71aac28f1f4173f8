using UnityEngine;
/**
* This is a very simple Anti roll bar class
*/
public class TSAntiRollBar : MonoBehaviour {

	//set the two wheels as acceptable collider wheels for this 'compound wheel'
	public TSSimpleCar_Wheel wheel1;
	public TSSimpleCar_Wheel wheel2;
	
	
	public float coefficient =6000;//set antirollbar strength according to vehicle weight

	void FixedUpdate () {
		/*
			The wheel with the least compression is pushed by the force,
			while the wheel with more compression is pushed by the opposing force.
		*/
		float travel = (wheel1.compression- wheel2.compression)*coefficient;

		// Example: compressions 0.3 and 0.1 with coefficient 6000 give 1200 on wheel1 and -1200 on
		// wheel2. Equal compression gives zero force.
		wheel1.AntiRollBarForce = travel;
		wheel2.AntiRollBarForce = - travel;
	}
}
