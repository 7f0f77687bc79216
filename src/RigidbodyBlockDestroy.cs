using UnityEngine;

public class RigidbodyBlockDestroy : MonoBehaviour {

	private Vector3 startPosi;
	
	// Use this for initialization
	void Start () {
		startPosi = transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		//移動したらブロックを消す　力が伝ったときに球の軌道が不自然になるので
		if(SysJWD.MainPhase == 3 && startPosi != transform.position){
			GetComponent<Collider>().enabled = false;
			GetComponent<MeshRenderer>().enabled = false;
			GetComponent<Rigidbody>().isKinematic = true;
			transform.FindChild("ExplosionMobile").gameObject.SetActive(true);
			// Removes only this script so the check runs once; the hidden object stays.
			Destroy(this);
		}

	}
}
