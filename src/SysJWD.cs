/*
 * Handles shared phase state, saving and music. Load and Save move the ParameterMa score and
 * option arrays to and from one file in a savedata folder under the working directory. BGMPlay
 * switches the playlist clip.
 */
using UnityEngine;
using System.IO;

public class SysJWD : MonoBehaviour
{
	public static float MainPhase;

	//暗号化
	public static string encryption = "&encrypt=true&password=YOUR_PASSWORD_HERE";

	//スコアのロード
    public static void Load()
    {
        Directory.CreateDirectory("savedata");
		string dirpath = Directory.GetCurrentDirectory();
		string savefile = dirpath + "/savedata/save.mudata";

		if(ES2.Exists(savefile))
        {
			ParameterMa.courseAr1 = ES2.LoadArray<int>(savefile + "?tag=course1" + encryption);
			ParameterMa.courseAr2 = ES2.LoadArray<int>(savefile + "?tag=course2" + encryption);
			ParameterMa.courseArEX = ES2.LoadArray<int>(savefile + "?tag=courseEX" + encryption);
			ParameterMa.optionAr = ES2.LoadArray<int>(savefile + "?tag=option" + encryption);
			
			saveTime = ES2.Load<string>(savefile + "?tag=savetime");
			
			print("load");
		}
		else
		{
			//オプションのデフォルト値
			ParameterMa.optionAr[0] = 80;//BGM
			ParameterMa.optionAr[1] = 80;//SE

			// With no file yet, the default options are written to disk and Load runs again, this
			// time reading the arrays back.
			SysJWD.Save();

            SysJWD.Load();
		}
	}

	//スコアのセーブ
	public static void Save()
	{
		Directory.CreateDirectory("savedata");
		string dirpath = Directory.GetCurrentDirectory(); 

		string savefile = dirpath + "/savedata/save.mudata";
		
		ES2.Save<int>(ParameterMa.courseAr1, savefile + "?tag=course1" + encryption);
		ES2.Save<int>(ParameterMa.courseAr2, savefile + "?tag=course2" + encryption);
		ES2.Save<int>(ParameterMa.courseArEX, savefile + "?tag=courseEX" + encryption);
		ES2.Save<int>(ParameterMa.optionAr, savefile + "?tag=option" + encryption);
		
		// The timestamp is saved without the encryption suffix, and Load reads it the same way.
		ES2.Save<string>(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), savefile +"?tag=savetime");
		
		print("save");
	}
	

	//セーブ時間の共有用
	public static string saveTime;




	//BGMの制御
	public static void BGMPlay(string bgmName){
		
		//プレイリストコントローラーを見つけ、変数コンプに
		var comp = GameObject.Find("PlaylistController").GetComponent<PlaylistController>();
		
		// A clip is triggered only when nothing is playing or a different clip is playing, so
		// repeated calls with the current name do nothing.
		if( comp.CurrentPlaylistClip == null)
		{
			//再生するBGMに合わせてPlayListClipを発動
			MasterAudio.TriggerPlaylistClip(bgmName);
		}
		else if( comp.CurrentPlaylistClip.name != bgmName)
		{
			MasterAudio.TriggerPlaylistClip(bgmName);
		}
	}
}
