/*
 * Loops a six-sprite flipbook on the attached Image with no end. It moves to the next sprite each
 * time FrameInnetCounter_Max Update frames pass, and wraps back to the first after the sixth.
 */
using UnityEngine;
using UnityEngine.UI;

public class Magma : MonoBehaviour
{
    public Sprite[] SourceImage = new Sprite[6];
    private Image _tmp_Obj;

    private int MaxFrame = 6;
    private int FrameCounter;
    private int FrameInnetCounter;
    private bool islive;
    public int FrameInnetCounter_Max;
    // Use this for initialization
    void Start()
    {
        _tmp_Obj = GetComponent<Image>();
        MaxFrame = 6;
        FrameCounter = 0;

    }
    // Update is called once per frame
    void Update()
    {
        _tmp_Obj.sprite = SourceImage[FrameCounter];
        FrameInnetCounter++;
        // Equality test: a value of 3 shows each sprite for 3 frames, but a value of zero or below
        // is never matched, so the first sprite stays.
        if (FrameInnetCounter == FrameInnetCounter_Max)
        {
            FrameCounter++;
            FrameInnetCounter = 0;
        }
        if (FrameCounter >= MaxFrame)
        {
            FrameCounter = 0;
        }
    }
}
