/*
 * Shows wave progress by switching marker objects on and off. UI_UpdateProgress reads
 * StatesCurrent.DUNGEON_WAVE, which counts from 1, and resets every marker. It then marks the
 * current wave as playing and each earlier wave as cleared, and shows the boss marker at index 3
 * as active only on wave 4.
 */
using UnityEngine;

public class DungeonProgressUI : MonoBehaviour
{

    //기호                       0     1      2      3     4     5     6     7    8 
    public GameObject[] BasePlay;
    //기호                         0     1     2      3      4    5     6    7    8 
    public GameObject[] BaseNonPlay;

    //상자                        STAGE1~3
    public GameObject[] Clear;

    //창                          STAGE1~3
    public GameObject[] Play;

    //보스기호                       0     1     2      3      
    public GameObject[] BossPlay;
    //보스기호                       0     1     2      3      
    public GameObject[] BossNonPlay;

    public void UI_UpdateProgress()
    {
        // Wave 3 gives baseIndex 2: markers 0 and 1 show as cleared and marker 2 as playing.
        int baseIndex = StatesCurrent.DUNGEON_WAVE - 1;

        // For a wave past the end of BaseNonPlay, the display is left exactly as it was.
        if (baseIndex >= this.BaseNonPlay.Length)
        {
            return;
        }

        SetAllGameObjectInactive();

        this.BaseNonPlay[baseIndex].SetActive(false);
        this.BasePlay[baseIndex].SetActive(true);
        this.Play[baseIndex].SetActive(true);
        for (int i = 0; i < baseIndex; ++i)
        {
            this.Clear[i].SetActive(true);
        }

        if (StatesCurrent.DUNGEON_WAVE == 4)
        {
            this.BossPlay[3].SetActive(true);
        }
        else
        {
            this.BossNonPlay[3].SetActive(true);
        }
    }

    /// <summary>
    /// The loop is bounded by BasePlay.Length but indexes all six arrays, so each array needs at
    /// least that many entries.
    /// </summary>
    private void SetAllGameObjectInactive()
    {
        for (int i = 0; i < BasePlay.Length; ++i)
        {
            this.BasePlay[i].SetActive(false);
            this.BaseNonPlay[i].SetActive(true);
            this.Clear[i].SetActive(false);
            this.Play[i].SetActive(false);
            this.BossPlay[i].SetActive(false);
            this.BossNonPlay[i].SetActive(false);
        }
    }
}
