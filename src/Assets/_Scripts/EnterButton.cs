/*
 * Switches an enter button between usable and locked: it enables or disables the Button component,
 * shows either the value or the lock icon, and tints the background.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnterButton : MonoBehaviour
{

    public Button enterButton;
    public GameObject value;
    public GameObject lockIcon;

    public Image enterButtonBg;
 
    /// <summary>
    /// When inactive, the background gets a dim reddish-grey tint (131, 109, 109). When active, it
    /// is reset to opaque white.
    /// </summary>
    public void SetActive(bool isActive)
    {
        enterButton.enabled = isActive;
        value.SetActive(isActive);
        lockIcon.SetActive(!isActive);
        if (isActive)
        {
            enterButtonBg.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            enterButtonBg.color = new Color32(131, 109, 109, 255);
        }
    }
}
