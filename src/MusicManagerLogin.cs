using UnityEngine;

/// <summary>
/// Warning sound of the login screen, reachable through the static instance set in Awake.
/// </summary>
public class MusicManagerLogin : MonoBehaviour
{
    public static MusicManagerLogin instance;

    [SerializeField]
    private AudioSource Efek;
    [SerializeField]
    private AudioClip PesanPeringatanLogin;

    private void Awake()
    {
        instance = this;
    }

    public void SoundPesanPeringatanLogin()
    {
        Efek.clip = PesanPeringatanLogin;
        Efek.Play();
    }
}
