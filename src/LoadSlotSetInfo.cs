using UnityEngine;
using UnityEngine.UI;

public class LoadSlotSetInfo : MonoBehaviour {

	public int fileNum;
	
	// Use this for initialization
	void Start () {
	 SaveSlotSet(fileNum);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void SaveSlotSet(int a_num){
	 // The check and the loads name the same file, "Save" + the slot number; the loads read the
	 // save time and the first int as the day count.
	 if(ES2.Exists("Save" + a_num)){
	  transform.Find("SaveTimeText").GetComponent<Text>().text = ES2.Load<string>("Save" + a_num + "?tag=savetime");
	  transform.Find("DayText").GetComponent<Text>().text = ES2.LoadArray<int>("Save" + a_num + "?tag=int")[0] + "日目";
	 }
	 else{
	  GetComponent<Button>().interactable = false;
	 }
	}
}
