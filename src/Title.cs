/*
 * Runs the title screen. Start loads the save, shows the total score and marks the tutorial
 * choice; the first Update starts the music and applies the stored volumes. The slider and button
 * callbacks write optionAr, and OptionEnd saves it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Title : MonoBehaviour {

	bool startBGM;
	public GameObject BGMSlider,SESlider,OptionPanel,TotalScore,ON,OFF;
	Text totalScoreText;
	
	// Use this for initialization
	void Start () {
	  SysJWD.Load();
	  totalScoreText = TotalScore.GetComponent<Text>();
	  totalScoreText.text = ParameterMa.TotalScore().ToString();
	  TutorialButtonColor();
	}
	
	// Update is called once per frame
	void Update () {
	  if(!startBGM){
       SysJWD.BGMPlay("aomido_eikokusoukou");
	   BGMSlider.GetComponent<Slider>().value = ParameterMa.optionAr[0];
	   SESlider.GetComponent<Slider>().value = ParameterMa.optionAr[1];
	   // Stored volumes run from 0 to 100 and are scaled to 0 to 1, so 80 becomes 0.8.
	   PersistentAudioSettings.MusicVolume = ParameterMa.optionAr[0]/100f;
	   PersistentAudioSettings.MixerVolume = ParameterMa.optionAr[1]/100f;
	   startBGM = true;
	  }
	}
	
	public void CourseSelectButton(string name){
	 MasterAudio.PlaySound("ButtonSE");
	 Application.LoadLevel(name);
	}
	
	public void OptionButton(){
	 MasterAudio.PlaySound("ButtonSE");
	 OptionPanel.SetActive(true);
	}
	
	public void BGMVolume(){
	 // The cast truncates, so a slider at 55.7 stores 55.
	 ParameterMa.optionAr[0] = (int)BGMSlider.GetComponent<Slider>().value;
	 PersistentAudioSettings.MusicVolume = ParameterMa.optionAr[0]/100f;
	}
	
	public void SEVolume(){
	 ParameterMa.optionAr[1] = (int)SESlider.GetComponent<Slider>().value;
	 PersistentAudioSettings.MixerVolume = ParameterMa.optionAr[1]/100f;
	}
	
	public void Tutorial(int num){
	 MasterAudio.PlaySound("ButtonSE");
	 ParameterMa.optionAr[2] = num;
	 TutorialButtonColor();
	}
	
	void TutorialButtonColor(){
	 ON.GetComponent<Button>().image.color = new Color(1,1,1,1);
	 OFF.GetComponent<Button>().image.color = new Color(1,1,1,1);
	 // Both buttons are reset to white, then the chosen one is tinted: 0 tints ON and 1 tints OFF.
	 // Any other value leaves both white.
	 if(ParameterMa.optionAr[2] == 0){
	  ON.GetComponent<Button>().image.color = new Color(1,0.8f,0.44f,1);
	 }
	 if(ParameterMa.optionAr[2] == 1){
	  OFF.GetComponent<Button>().image.color = new Color(1,0.8f,0.44f,1);
	 }
	}
	
	public void OptionEnd(){
	 SysJWD.Save();
	 MasterAudio.PlaySound("ButtonSE");
	 OptionPanel.SetActive(false);
	}
	
	public void EndButton(){
	 Application.Quit();
	}
	
	public void TwitterButton(){
	 Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("「ぶっとび！　カノンゴルフ」　現在トータルスコア" + ParameterMa.TotalScore() + "点　http://game-site.example/main/cannongolf/index.htm　#カノンゴルフ"));
	}
}
