using UnityEngine;

public class HoleSelectMa : MonoBehaviour {

	bool startBGM;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	  // Starts the music on the first Update instead of Start, once per scene load.
	  if(!startBGM){
       SysJWD.BGMPlay("aomido_eikokusoukou");
       startBGM = true;
	  }
	}
	
	public void BackButton(){
	 MasterAudio.PlaySound("ButtonSE");
	 Application.LoadLevel("Title");
	}
}
