using UnityEngine;

/// <summary>
/// Carries the signed-in session from the login screen to the gameplay screen and plays the music
/// and win sounds of both. One instance lives across scene loads; a later copy removes itself.
/// </summary>
public class DataGlobal : MonoBehaviour
{
    public static DataGlobal instance;

    public string Username, Deposit, Port, RoomTable, RoomTableSelected;
    /// <summary>
    /// True while win music plays; the running text then plays no win sound of its own.
    /// </summary>
    public bool MusicWin;

    [SerializeField]
    private AudioSource Musik, Efek, TextBerjalan;
    [SerializeField]
    private AudioClip Intro, Jp, JpTing, PesanPeringatan, Win4k1, Win4k2, Win5k, Win5kTb, WinFhc1, WinFhc2, WinFhc3, WinFhc4,
        WinRf, WinRfTb, WinStrf1, WinStrf2, WinStrfTb1, WinStrfTb2, WinStrfTb3, WinStrfTb4;

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    private void Putar(AudioSource sumber, AudioClip lagu)
    {
        sumber.clip = lagu;
        sumber.Play();
    }

    public void SoundIntro() { Putar(Musik, Intro); }
    public void SoundJp() { Putar(Musik, Jp); }
    public void SoundJpTing() { Putar(Efek, JpTing); }
    public void SoundPesanPeringatan() { Putar(Efek, PesanPeringatan); }
    public void SoundWin4k1() { Putar(Musik, Win4k1); }
    public void SoundWin4k2() { Putar(Musik, Win4k2); }
    public void SoundWin5k() { Putar(Musik, Win5k); }
    public void SoundWin5kTb() { Putar(TextBerjalan, Win5kTb); }
    public void SoundWinFhc1() { Putar(Musik, WinFhc1); }
    public void SoundWinFhc2() { Putar(Musik, WinFhc2); }
    public void SoundWinFhc3() { Putar(Musik, WinFhc3); }
    public void SoundWinFhc4() { Putar(Musik, WinFhc4); }
    public void SoundWinRf() { Putar(Musik, WinRf); }
    public void SoundWinRfTb() { Putar(TextBerjalan, WinRfTb); }
    public void SoundWinStrf1() { Putar(Musik, WinStrf1); }
    public void SoundWinStrf2() { Putar(Musik, WinStrf2); }
    public void SoundWinStrfTb1() { Putar(TextBerjalan, WinStrfTb1); }
    public void SoundWinStrfTb2() { Putar(TextBerjalan, WinStrfTb2); }
    public void SoundWinStrfTb3() { Putar(TextBerjalan, WinStrfTb3); }
    public void SoundWinStrfTb4() { Putar(TextBerjalan, WinStrfTb4); }

    public void StopSound()
    {
        Musik.Stop();
    }

    public void StopSoundTextBerjalan()
    {
        TextBerjalan.Stop();
    }
}
