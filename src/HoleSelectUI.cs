/*
 * Sets up one hole button on a course select scene, where the GameObject's name is the hole
 * number. Start picks the score array for the scene and shows the number and score. It unlocks the
 * button from the previous hole's score, or on CourseEX from the trophy count, and shows a trophy
 * by score. HoleButton loads the scene named by course and number, the form EndHole's ScoreSave
 * reads back.
 */
using UnityEngine;
using UnityEngine.UI;

public class HoleSelectUI : MonoBehaviour {

	int holenum;
	int[] courseArray;
	
	// Use this for initialization
	void Start () {
	 CourseArraySet();
	 // Trophies are counted before the CourseEX check below reads trophyCount.
	 ParameterMa.TrophyCount();
	 // A name of "3" gives holenum 3, whose score sits at index 2.
	 holenum = int.Parse(name);
	 transform.FindChild("HoleNumText").GetComponent<Text>().text = "ホール" + holenum;
	 transform.FindChild("ScoreText").GetComponent<Text>().text = "Score" + courseArray[holenum-1];
	 if(holenum == 1){
	  if(Application.loadedLevelName == "Course1"){
	   GetComponent<Button>().interactable = true;
	  }
	  if(Application.loadedLevelName == "Course2"){
	   // Course2 hole 1 needs a score at index 17 of course 1; CourseEX hole 1 is left to the
	   // trophy check below.
	   if(ParameterMa.courseAr1[17] > 0){
	    GetComponent<Button>().interactable = true;
	   }
	   else{
	    GetComponent<Button>().interactable = false;
		transform.FindChild("ScoreText").gameObject.SetActive(false);
	   }
	  }
	 }
	 else if(courseArray[holenum-2] > 0){//courseArray配列番号は0からHole1はインデックス番号0
	  GetComponent<Button>().interactable = true;
	 }
	 else{
	  GetComponent<Button>().interactable = false;
	  transform.FindChild("ScoreText").gameObject.SetActive(false);
	 }
	 if(Application.loadedLevelName == "CourseEX"){
	  transform.FindChild("NeedText").GetComponent<Text>().text = "×" + (holenum*6);
	  // EX holes open on trophy count, holenum*6, the count that the label shows.
	  if(holenum * 6 <= ParameterMa.trophyCount){
	   GetComponent<Button>().interactable = true;
	   transform.FindChild("NeedText").gameObject.SetActive(false);
	   transform.FindChild("TrophyNeed").gameObject.SetActive(false);
	  }
	  else{
	   GetComponent<Button>().interactable = false;
	  transform.FindChild("ScoreText").gameObject.SetActive(false);
	  }
	 }
	 // A score of 5 or more shows Trophy1, 3 or 4 shows Trophy2, and 1 or 2 shows Trophy3. An open
	 // hole with 0 shows Trophy4 and hides its score.
	 if(courseArray[holenum-1] >= 5){
	  transform.FindChild("Trophy1").gameObject.SetActive(true);
	 }
	 else if(courseArray[holenum-1] >= 3){
	  transform.FindChild("Trophy2").gameObject.SetActive(true);
	 }
	 else if(courseArray[holenum-1] >= 1){
	  transform.FindChild("Trophy3").gameObject.SetActive(true);
	 }
	 else if(GetComponent<Button>().interactable){
	  transform.FindChild("Trophy4").gameObject.SetActive(true);
	  transform.FindChild("ScoreText").gameObject.SetActive(false);
	 }
	}
	
	public void HoleButton(){
	 MasterAudio.PlaySound("ButtonSE");
	 if(Application.loadedLevelName == "Course1"){
	  Application.LoadLevel("Hole1_" + holenum);
	 }
	 if(Application.loadedLevelName == "Course2"){
	  Application.LoadLevel("Hole2_" + holenum);
	 }
	 if(Application.loadedLevelName == "CourseEX"){
	  Application.LoadLevel("HoleEX_" + holenum);
	 }
	}
	
	void CourseArraySet(){
	 if(Application.loadedLevelName == "Course1"){
	  courseArray = ParameterMa.courseAr1;
	 }
	 if(Application.loadedLevelName == "Course2"){
	  courseArray = ParameterMa.courseAr2;
	 }
	 if(Application.loadedLevelName == "CourseEX"){
	  courseArray = ParameterMa.courseArEX;
	 }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
