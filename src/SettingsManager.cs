/*
 * Keeps the music and sound-effect volumes in PlayerPrefs under musicVol and SfxVol, synced with
 * two sliders and an optional music AudioSource. Start loads the stored values onto the sliders,
 * and Update writes the slider values back every frame. Other components, such as ShopBox and
 * ShopPopUp, read SfxVol when they start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsManager : MonoBehaviour
{
    public Slider Music;
    public Slider Sfx;
    [SerializeField] AudioSource music_source;

    
    void Start()
    {
        CheckIfFirstTimePlaying();
        // Applied again after the slider check, so scenes without sliders still set the music
        // volume; an unset musicVol gives full volume 1.
        if(music_source!= null)music_source.volume= PlayerPrefs.GetFloat("musicVol",1f);
        
    }

    void CheckIfFirstTimePlaying()
    {   
        // Without both sliders nothing is loaded or stored, and the first-launch flag stays unset.
        if(Music == null || Sfx==null) return;
        // FTP 0 means the first launch: both volumes are stored as 0.75 and put on the sliders, and
        // FTP is set so this branch runs only once.
        if(PlayerPrefs.GetInt("FTP", 0) ==0)
        {   
               PlayerPrefs.SetInt("FTP", 1);
               PlayerPrefs.SetFloat("musicVol", 0.75f);
               PlayerPrefs.SetFloat("SfxVol", 0.75f);
               Music.value = PlayerPrefs.GetFloat("musicVol");
               Sfx.value = PlayerPrefs.GetFloat("SfxVol");
               if(music_source!= null)music_source.volume= PlayerPrefs.GetFloat("musicVol",1f);
         }

        else{

               Music.value = PlayerPrefs.GetFloat("musicVol");
               Sfx.value = PlayerPrefs.GetFloat("SfxVol");
               if(music_source!= null)music_source.volume= PlayerPrefs.GetFloat("musicVol",1f);
         }


    }

    void Update()
    {   
        if(Music == null || Sfx==null) return;
        // Saving every frame stores a slider move at once, with no separate save step.
        PlayerPrefs.SetFloat("musicVol", Music.value);
        PlayerPrefs.SetFloat("SfxVol", Sfx.value);
        if(music_source!= null)music_source.volume= PlayerPrefs.GetFloat("musicVol",1f);
    }

    /// <summary>
    /// Opens the given URL through Application.OpenURL, for buttons that pass a link.
    /// </summary>
    public void _OpenLink(string link)
    {
        Application.OpenURL(link);
    }
}
