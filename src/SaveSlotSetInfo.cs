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
		// The existence check and the loads name the same file, "Save" + the slot number.
		if (ES2.Exists("Save" + a_num))
		
		{
			transform.Find("SaveTimeText").GetComponent<UnityEngine.UI.Text>().text = ES2.Load<string>("Save" + a_num + "?tag=savetime") ;
			// Shows the first stored int followed by "日目" (day N).
			transform.Find("DayText").GetComponent<UnityEngine.UI.Text>().text = ES2.LoadArray<int>("Save" + a_num + "?tag=int")[0].ToString() + "日目" ;
		}
	}

}
