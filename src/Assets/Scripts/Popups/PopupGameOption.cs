/*
 * Shows and saves graphics quality. OnEnable sets the toggles from StatesCurrent.OPT_GAME_QUALITY
 * (0 low, 1 medium, 2 high). SetGameQualityState writes the choice back, applies it, saves it
 * locally and closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupGameOption : MonoBehaviour
{
    public Toggle QualityLow;
    public Toggle QualityMedium;
    public Toggle QualityHigh;

    void Start()
    {
    }

    void OnEnable()
    {
        UI_UpdateToggle();
    }

    public void UI_UpdateToggle()
    {
        // All three are cleared first, so a stored value outside 0–2 leaves none selected.
        QualityLow.isOn = false;
        QualityMedium.isOn = false;
        QualityHigh.isOn = false;

        switch (StatesCurrent.OPT_GAME_QUALITY)
        {
            case 0:
                QualityLow.isOn = true;
                break;
            case 1:
                QualityMedium.isOn = true;
                break;
            case 2:
                QualityHigh.isOn = true;
                break;
            default:
                break;
        }
    }

    public void SetGameQualityState()
    {
        if (QualityLow.isOn)
        {
            StatesCurrent.OPT_GAME_QUALITY = 0;
        }
        else if (QualityMedium.isOn)
        {
            StatesCurrent.OPT_GAME_QUALITY = 1;
        }
        else
        {
            StatesCurrent.OPT_GAME_QUALITY = 2;
        }
        Manager_Menu.Instance.SetGameQualitySettings();
        Singleton<LocalManager>.Instance.SaveOtpGameQuality();
        Singleton<Manager_Popup>.Instance.PopupClose(gameObject);
    }
}
