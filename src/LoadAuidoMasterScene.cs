using UnityEngine;
using System.Collections;

public class LoadAuidoMasterScene : MonoBehaviour {

    /// <summary>
    /// Loads the audio scene additively only if no MasterAudio exists yet, so it is never
    /// duplicated across scenes.
    /// </summary>
    void Awake(){
	 if(GameObject.Find("MasterAudio") == null){
	  Application.LoadLevelAdditive("AudioMaster");
	 }
    }

	IEnumerator Start () {
     // The additive load asked for in Awake takes effect at the end of the frame, so this waits one.
     yield return null;
     DontDestroyOnLoad(GameObject.Find("MasterAudio"));
     DontDestroyOnLoad(GameObject.Find("PlaylistController"));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
