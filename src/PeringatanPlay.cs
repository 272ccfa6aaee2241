/*
 * Same popup pattern, but the sound comes from DataGlobal; GantiPasswordScript reports through it,
 * and instance stays null until this object's Start has run.
 */
using TMPro;
using UnityEngine;

public class PeringatanPlay : MonoBehaviour
{
    public static PeringatanPlay instance;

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
