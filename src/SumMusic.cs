using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Music switch on the music object (tagged Music, named sumMusicController): mutes or unmutes its
/// AudioSource and shows the matching sprite on the music button's image.
/// </summary>
public class SumMusic : MonoBehaviour
{
    public Image image;
    public bool MusicOn = true;
    public Sprite musicOnSprite;
    public Sprite musicOffSprite;

    public void ToggleMusic()
    {
        MusicOn = !MusicOn;
        GetComponent<AudioSource>().mute = !MusicOn;
        image.sprite = MusicOn ? musicOnSprite : musicOffSprite;
    }
}
