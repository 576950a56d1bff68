/*
 * Loops one of two Spine animations on a UI skeleton and picks again every 200 to 399 frames.
 * Update counts frames. On frame 1 of each cycle it chooses the animation (30% the first, 70% the
 * second) and the cycle length. Reaching that length resets the counter to 0.
 */
using UnityEngine;

public class MineAnimation : MonoBehaviour {
    public int change_control_counter = 0;
    public int control_counter = 0;
    string _state = Monster.ANI_KIND[1];

    // Use this for initialization
    void Start()
    {
        control_counter = 0;
    }

    // Update is called once per frame
    void Update()
    {
        control_counter++;
        if (control_counter == 1)
        {
            if (Random.Range(0, 100) < 30) _state = Monster.ANI_KIND[1];
            else _state = Monster.ANI_KIND[8];

            this.GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState.SetAnimation(0, _state, true);
            // Dividing by the global time scale keeps the animation at normal speed; at a time
            // scale of 2, the skeleton's scale becomes 0.5.
            this.GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState.TimeScale = 1.00f / Time.timeScale;
            change_control_counter = Random.Range(200,400);
        }

        if (control_counter == change_control_counter)
        {
            control_counter = 0;
        }
    }
}
