/*
 * Activates a stage banner showing the stage number. A badge such as +3 shows only for a positive
 * teleportCount. HideStage deactivates the banner.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageStart : MonoBehaviour
{
    public Text Stage_Number;
    public Text Teleport_Number;
    public GameObject Teleport;

    public void ShowStage(int stage, int teleportCount = 0)
    {
        this.gameObject.SetActive(true);
        Stage_Number.text = stage.ToString();
        if (teleportCount > 0)
            Teleport.SetActive(true);
        else
            Teleport.SetActive(false);

        Teleport_Number.text = "+" + teleportCount.ToString();
    }
    public void HideStage()
    {
        this.gameObject.SetActive(false);
    }
}
