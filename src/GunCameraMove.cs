/*
 * Each frame keeps this camera 2 units behind the projectile on x and 0.5 above it, yawed 90 for
 * direction 0 and 270 otherwise, pitched 10.
 */
using UnityEngine;

public class GunCameraMove : MonoBehaviour {

	public GameObject projectile,scriptMa;
	ParameterMa ParameterMa;
	
	// Use this for initialization
	void Start () {
	 ParameterMa = scriptMa.GetComponent<ParameterMa>();
	}
	
	// Update is called once per frame
	void Update () {
	 
	 if(ParameterMa.direction == 0){
	  transform.position = projectile.transform.position - new Vector3(2,-0.5f,0);
	 }
	 else{
	 transform.position = projectile.transform.position - new Vector3(-2,-0.5f,0);
	 }
	 if(ParameterMa.direction == 0){//右向き
	  transform.eulerAngles = new Vector3(10,90,0);
	 }
	 else{//左向き
	  transform.eulerAngles = new Vector3(10,270,0);
	 }
	}
}
