using UnityEngine;
using UnityEngine.UI;

public class MenuAutoBet : MonoBehaviour
{
    [SerializeField] Toggle[] ToggleAutoBet;
    [SerializeField] Toggle[] TogglePutaran;

    public void ChangeAutoBet()
    {
        for (int i = 0; i < ToggleAutoBet.Length; i++)
        {
            if (ToggleAutoBet[i].isOn)
            {
                if(i == 0)
                {
                    MenuPanel.instance.TipeAutoBet = "S";
                }
                else if(i == 1)
                {
                    MenuPanel.instance.TipeAutoBet = "F";
                }
                return;
            }
        }
    }

    public void ChangePutaran()
    {
        for (int i = 0; i < TogglePutaran.Length; i++)
        {
            if (TogglePutaran[i].isOn)
            {
                if (i == 0)
                {
                    MenuPanel.instance.JmlPutaran = "30";
                }
                else if (i == 1)
                {
                    MenuPanel.instance.JmlPutaran = "50";
                }
                else if (i == 2)
                {
                    MenuPanel.instance.JmlPutaran = "100";
                }
                else if (i == 3)
                {
                    MenuPanel.instance.JmlPutaran = "00";
                }
                return;
            }
        }
    }

    private void OnEnable()
    {
        MenuPanel.instance.TipeAutoBet = "S";
        MenuPanel.instance.JmlPutaran = "30";

        for (int i = 0; i < ToggleAutoBet.Length; i++)
        {
            if(i == 0)
            {
                ToggleAutoBet[i].isOn = true;
            }
            else
            {
                ToggleAutoBet[i].isOn = false;
            }
        }

        for (int i = 0; i < TogglePutaran.Length; i++)
        {
            if (i == 0)
            {
                TogglePutaran[i].isOn = true;
            }
            else
            {
                TogglePutaran[i].isOn = false;
            }
        }
    }

    public void TutupAutoBet()
    {
        MenuPanel.instance.TipeAutoBet = "N";
        MenuPanel.instance.JmlPutaran = "0";

        for (int i = 0; i < ToggleAutoBet.Length; i++)
        {
            ToggleAutoBet[i].isOn = false;
        }

        for (int i = 0; i < TogglePutaran.Length; i++)
        {
            TogglePutaran[i].isOn = false;
        }
    }
}
