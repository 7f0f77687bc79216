/*
 * Shows the result panel when the shared SysJWD.MainPhase reaches 8 (hole cleared) or 9 (game
 * over). On the first frame of either phase it plays a clip, shows a character, sets the text,
 * hides the input canvas and shows the end panel. Phase 8 also stores the score through ScoreSave.
 * After that, a mouse press returns to the course scene that matches the hole scene's name.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using UnityEngine.UI;

public class EndHole : MonoBehaviour
{
    public GameObject scriptMa,EndPanel,EndText,InputCanvas,CharaGold,CharaSil,CharaBro,CharaGameOver;
	
	/// <summary>
	/// Seconds since the end phase began; nothing here resets it, so 0 marks only the first frame.
	/// </summary>
	float timer;
	ParameterMa ParameterMa;
	Text endText;

    // Use this for initialization
    void Start ()
	   {
		ParameterMa = scriptMa.GetComponent<ParameterMa>();
		endText = EndText.GetComponent<Text>();
	}

    // Update is called once per frame
    void Update ()
	   {
	    if(SysJWD.MainPhase == 8){
		if(timer == 0){
  	        // Remaining ammo picks the character: 4 or more is gold, 2 or 3 is silver, and
  	        // anything lower is bronze. The shown score is ammo+1, so ammo 4 reads Score 5.
  	        if(ParameterMa.ammo >= 4){
				MasterAudio.TriggerPlaylistClip("sf_rub,shake,crush");
			    CharaGold.SetActive(true);
			}
			else{
				MasterAudio.TriggerPlaylistClip("fanfa_tipe_poreyukio");
			if(ParameterMa.ammo >= 2){
				CharaSil.SetActive(true);
			}
			else{
				CharaBro.SetActive(true);
			}

			}
			endText.text = "Score " + (ParameterMa.ammo+1);
            InputCanvas.SetActive(false);
		    EndPanel.SetActive(true);
		 
			ScoreSave();
		}
		else{
			if(Application.loadedLevelName.Contains("Hole1") &  Input.GetMouseButton(0)){
				Application.LoadLevel("Course1");
			}
			if(Application.loadedLevelName.Contains("Hole2") &  Input.GetMouseButton(0)){
				Application.LoadLevel("Course2");
			}
			if(Application.loadedLevelName.Contains("HoleEX") &  Input.GetMouseButton(0)){
				Application.LoadLevel("CourseEX");
			}
		}
		timer += Time.deltaTime;
	   }
	    if(SysJWD.MainPhase == 9){
		if(timer == 0){
		    MasterAudio.TriggerPlaylistClip("poreyukio_end");
		    endText.text = "Game Over";
			CharaGameOver.SetActive(true);
			
            InputCanvas.SetActive(false);
		    EndPanel.SetActive(true);
		
		}
		else{
			if(Application.loadedLevelName.Contains("Hole1") &  Input.GetMouseButton(0)){
				Application.LoadLevel("Course1");
			}
			if(Application.loadedLevelName.Contains("Hole2") &  Input.GetMouseButton(0)){
				Application.LoadLevel("Course2");
			}
			if(Application.loadedLevelName.Contains("HoleEX") &  Input.GetMouseButton(0)){
				Application.LoadLevel("CourseEX");
			}
		}
		timer += Time.deltaTime;
	   }
	}
	
	public void ScoreSave(){ 
     // For "Hole2_7" the first match is "_7". Running \d* on that gives an empty match before the
     // underscore and then "7", so results[1] yields 7 and holeNum is 6.
     MatchCollection results = Regex.Matches(Application.loadedLevelName, @"_\d*");
     results = Regex.Matches(results[0].Value,@"\d*");
     int holeNum = int.Parse(results[1].Value)-1;
     int tempScore = ParameterMa.ammo+1;
     // Only a score higher than the stored one replaces it, so a hole never cleared keeps 0.
     if(Application.loadedLevelName.Contains("Hole1")&ParameterMa.courseAr1[holeNum]<tempScore){
	  ParameterMa.courseAr1[holeNum] = tempScore;
	 }
	 if(Application.loadedLevelName.Contains("Hole2")&ParameterMa.courseAr2[holeNum]<tempScore){
	  ParameterMa.courseAr2[holeNum] = tempScore;
	 }
     if(Application.loadedLevelName.Contains("HoleEX")&ParameterMa.courseArEX[holeNum]<tempScore){
	  ParameterMa.courseArEX[holeNum] = tempScore;
	 }

	 SysJWD.Save();
	}
}
