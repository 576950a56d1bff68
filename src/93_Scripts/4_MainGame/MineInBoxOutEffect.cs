/*
 * Shows one of the SourceImage sprites, picked by GoldSoulCase, for five Update frames and then
 * deactivates its GameObject. Start and OnEnable both apply the current case, so each activation
 * shows whichever case SetInit stored last.
 */
using UnityEngine;
using UnityEngine.UI;

public class MineInBoxOutEffect : MonoBehaviour
{
    public Sprite[] SourceImage = new Sprite[2];
    private Image _tmp_Obj;

    private const int MAX_FRAME = 1;
    private int FrameCounter;
    private int FrameInnetCounter;
    private bool islive;

    /// <summary>
    /// Indexes SourceImage, so with the two-entry array it must be 0 or 1.
    /// </summary>
    public int GoldSoulCase;
    // Use this for initialization
    void Start()
    {
        _tmp_Obj = GetComponent<Image>();
        FrameCounter = 0;
        this.gameObject.SetActive(true);
        islive = true;
        _tmp_Obj.sprite = SourceImage[GoldSoulCase];
    }
    private void OnEnable()
    {
        _tmp_Obj = GetComponent<Image>();
        _tmp_Obj.sprite = SourceImage[0];
        FrameCounter = 0;
        this.gameObject.SetActive(true);
        islive = true;
        _tmp_Obj.sprite = SourceImage[GoldSoulCase];
    }
    /// <summary>
    /// Update never reassigns the sprite, so a new case shows only at the next OnEnable or Start.
    /// </summary>
    public void SetInit(int caseType)
    {
        GoldSoulCase = caseType;
    }
    // Update is called once per frame
    void Update()
    {
        if (islive)
        {
            FrameInnetCounter++;
            if (FrameInnetCounter == 5)
            {
                FrameCounter++;
                FrameInnetCounter = 0;
            }
            // MAX_FRAME is 1, so the first time FrameInnetCounter reaches 5 the effect ends.
            if (FrameCounter >= MAX_FRAME)
            {
                this.gameObject.SetActive(false);
                FrameCounter = 0;
                islive = false;
            }
        }
    }
}
