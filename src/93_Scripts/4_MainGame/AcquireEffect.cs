/*
 * Plays a one-shot five-sprite flipbook on the attached Image and then switches its own GameObject
 * off. Each sprite is held for five Update frames. OnEnable repeats Start's setup, so activating
 * the object again replays the animation from the first sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class AcquireEffect : MonoBehaviour
{
    public Sprite[] SourceImage = new Sprite[5];
    private Image _tmp_Obj;

    private int MaxFrame = 5;
    private int FrameCounter;
    private int FrameInnetCounter;
    private bool islive;
    // Use this for initialization
    void Start()
    {
        _tmp_Obj = GetComponent<Image>();
        MaxFrame = 5;
        FrameCounter = 0;
        this.gameObject.SetActive(true);
        islive = true;
    }
    private void OnEnable()
    {
        _tmp_Obj = GetComponent<Image>();
        MaxFrame = 5;
        FrameCounter = 0;
        this.gameObject.SetActive(true);
        islive = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (islive)
        {
            _tmp_Obj.sprite = SourceImage[FrameCounter];
            FrameInnetCounter++;
            // Example: the sprite index advances on frames 5, 10, 15, 20 and 25. On frame 25
            // FrameCounter reaches 5 and the object deactivates, so index 5 is never read.
            if (FrameInnetCounter == 5)
            {
                FrameCounter++;
                FrameInnetCounter = 0;
            }
            if (FrameCounter >= MaxFrame)
            {
                this.gameObject.SetActive(false);
                FrameCounter = 0;
                islive = false;
            }
        }
    }

}
