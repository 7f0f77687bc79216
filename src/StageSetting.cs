/*
 * Copies this stage's inspector values into the ParameterMa statics in Start, with the angle fixed
 * at 22. On the first Update, it asks SysJWD to play the stage music.
 */
using UnityEngine;

public class StageSetting : MonoBehaviour
{
    public int startAmmo;
    public int direction;
	public int leftCa;
	public int rightCa;
	public int upCa;
	public int downCa;
    public GameObject ScriptMa;
    public string BGMName;
    public bool bombard;
    public bool mortar;
    public bool howitzer;
    public bool PAK;
    public bool normal;
    public bool AP;
    public bool gum;
    public bool roket;

	//BGMの起動フラグのはずだった
	private bool startBGM;

	// Use this for initialization
	void Start ()
    {
        ParameterMa.angle = 22;
        ParameterMa.direction = direction;
		ParameterMa.leftCa = leftCa;
		ParameterMa.rightCa = rightCa;
		ParameterMa.upCa = upCa;
		ParameterMa.downCa = downCa;
        ParameterMa.ammo = startAmmo;
	}
	
	// Update is called once per frame
	void Update ()
    {
		//BGMが鳴っているかどうかでならすかどうか決めようと思ってたけどやめた
		if(!startBGM){
			// A starting ammo of exactly 1 plays a fixed track instead of BGMName.
			if(ParameterMa.ammo == 1){
				SysJWD.BGMPlay("radioactive_m");
			}else{
				SysJWD.BGMPlay(BGMName);
			}
		}
		// This is set after the first frame's check, so the music request runs only once.
		startBGM = true;
	}
}
