using UnityEngine;

/// <summary>
/// Sound effects of the gameplay screen, reachable through the static instance set in Awake.
/// </summary>
public class MusicManager : MonoBehaviour
{
    public static MusicManager instance;

    [SerializeField]
    private AudioSource Efek;
    [SerializeField]
    private AudioClip CoinAmbil, CoinIsi, DapatBarang, Dipercepat, KartuBuka, KartuHidup, KartuMati, WinHarian;

    private void Awake()
    {
        instance = this;
    }

    private void Putar(AudioClip lagu)
    {
        Efek.clip = lagu;
        Efek.Play();
    }

    public void SoundCoinAmbil() { Putar(CoinAmbil); }
    public void SoundCoinIsi() { Putar(CoinIsi); }
    public void SoundDapatBarang() { Putar(DapatBarang); }
    public void SoundDipercepat() { Putar(Dipercepat); }
    public void SoundKartuBuka() { Putar(KartuBuka); }
    public void SoundKartuHidup() { Putar(KartuHidup); }
    public void SoundKartuMati() { Putar(KartuMati); }
    public void SoundWinHarian() { Putar(WinHarian); }

    public void StopSound()
    {
        Efek.Stop();
    }
}
