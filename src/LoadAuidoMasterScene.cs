using UnityEngine;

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

	void Start () {
     // Runs in Start, after the additive load in Awake has taken effect.
     DontDestroyOnLoad(GameObject.Find("MasterAudio"));
     DontDestroyOnLoad(GameObject.Find("PlaylistController"));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
