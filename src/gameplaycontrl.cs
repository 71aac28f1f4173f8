/*
 * Holds level and van object arrays; Start and Update are empty.
 */
using UnityEngine;

public class gameplaycontrl : MonoBehaviour {
    public  GameObject []levelno;
    public GameObject []vans;
    void Start () {

    }
	
	
	void Update () {
		
	}
}
