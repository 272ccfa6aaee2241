/*
 * Holds a static instance set in Start. PopupText fills the text, shows the popup and plays
 * DataGlobal's warning sound, and ClosePopupText hides the popup and clears the text.
 */
using TMPro;
using UnityEngine;

public class PesanBonusCoin : MonoBehaviour
{
    public static PesanBonusCoin instance;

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

        DataGlobal.instance.SoundPesanPeringatan();
    }

    public void ClosePopupText()
    {
        popUpObject.SetActive(false);
        textTMP.text = "";
    }
}
