using UnityEngine;

public class Tutorial : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
        // Option slot 2 set to 1 means the tutorial has already been dismissed.
        if (ParameterMa.optionAr[2] == 1)
        {
            GameObject.Find("TutorialCanvas").SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
    
    public void EndTutorial()
    {
		MasterAudio.PlaySound("ButtonSE");
        // Find cannot locate inactive objects, so this must run while the canvas is still active.
        GameObject.Find("TutorialCanvas").SetActive(false);
    }
    
}
