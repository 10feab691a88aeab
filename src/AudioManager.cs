using UnityEngine;

/// <summary>
/// Volumes of the music source (tagged "SourceMusic") and of the FX source (FXManager's).
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    private AudioSource musicSource;
    private AudioSource fxSource;

    #region Acceseurs
    public float VolumeMusic { get { return musicSource.volume; } set { musicSource.volume = value; } }
    public float VolumeFXs { get { return fxSource.volume; } set { fxSource.volume = value; } }
    #endregion

    void Awake()
    {
        Instance = this;
        musicSource = GameObject.FindGameObjectWithTag("SourceMusic").GetComponent<AudioSource>();
        fxSource = GameObject.Find("FXManager").GetComponent<AudioSource>();
    }
}
