// Stand-in for the Master Audio asset: nothing is heard. Each sound and playlist clip is written to
// the log with the volume in force. Only what the game's scripts call.
using UnityEngine;

public class MasterAudio : MonoBehaviour
{
    public static void PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
    {
        string variation = variationName == null ? "" : "/" + variationName;
        string extra = (pitch == null ? "" : " pitch " + pitch) + (delaySoundTime > 0 ? " delay " + delaySoundTime : "");
        Debug.Log($"sound {sType}{variation} volume {volumePercentage * PersistentAudioSettings.MixerVolume:0.##}{extra}");
    }

    /// <summary>Plays the clip on the scene's PlaylistController, which then reports it as its current clip.</summary>
    public static void TriggerPlaylistClip(string clipName)
    {
        var controller = GameObject.Find("PlaylistController")?.GetComponent<PlaylistController>();
        if (controller != null) controller.CurrentPlaylistClip = new AudioClip { name = clipName };
        Debug.Log($"music {clipName} volume {PersistentAudioSettings.MusicVolume:0.##}");
    }
}

public class PlaylistController : MonoBehaviour
{
    /// <summary>Null until a clip is triggered.</summary>
    public AudioClip CurrentPlaylistClip;
}

public static class PersistentAudioSettings
{
    public static float MusicVolume = 1f;
    public static float MixerVolume = 1f;
}
