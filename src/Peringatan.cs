/*
 * Shows one text popup through a static instance that Start assigns, plays the login warning
 * sound, and empties the text again when the popup is closed.
 */
using TMPro;
using UnityEngine;

public class Peringatan : MonoBehaviour
{
    public static Peringatan instance;

    [SerializeField]
    private TextMeshProUGUI textTMP;
    [SerializeField]
    private GameObject popUpObject;

    private void Start()
    {
        instance = this;
    }

    public void PopupText(string text)
    {
        textTMP.text = text;
        popUpObject.SetActive(true);

        MusicManagerLogin.instance.SoundPesanPeringatanLogin();
    }

    public void ClosePopupText()
    {
        popUpObject.SetActive(false);
        textTMP.text = "";
    }
}
