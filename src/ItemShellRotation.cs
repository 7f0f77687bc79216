using UnityEngine;

public class ItemShellRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	 // Spins at 100 degrees per second about Y, independent of frame rate.
	 transform.Rotate(new Vector3(0,100,0) * Time.deltaTime);
	}
}
