using UnityEngine;

public class SaveSlotSetInfo : MonoBehaviour
{
	public int fileNum;

	// Use this for initialization
	void Start ()
	{
	
		// Also run every frame in Update so the slot text follows a save made while the slot is on
		// screen.
		SaveSlotSet(fileNum);


	}
	
	// Update is called once per frame
	void Update ()
	{

		SaveSlotSet(fileNum);
	
	}

	private void SaveSlotSet(int a_num){
		// The existence check uses "save" but the loads use "Save", so both must refer to the same
		// file on the running platform.
		if (ES2.Exists("save" + a_num))
		
		{
			transform.Find("SaveTimeText").GetComponent<UnityEngine.UI.Text>().text = ES2.Load<string>("Save" + a_num + "?tag=savetime") ;
			// Shows the first stored int followed by "日目" (day N).
			transform.Find("DayText").GetComponent<UnityEngine.UI.Text>().text = ES2.LoadArray<int>("Save" + a_num + "?tag=int")[0].ToString() + "日目" ;
		}
	}

}
