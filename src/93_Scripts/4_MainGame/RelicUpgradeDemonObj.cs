/*
 * Drives a wandering Spine character through frame-counted cycles. The first cycle starts walking
 * and enables movement; later cycles pick walk1 or idle1 by coin flip, loop that animation, and
 * last 150 to 249 frames. While walking, the object slides horizontally and turns around when its
 * local x passes -400 or 400. The parent is scaled to 0.6.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RelicUpgradeDemonObj : MonoBehaviour
{
    private int move_control_counter;

    private int change_control_counter;

    private int control_counter;

    private int change_monster_control_counter;

    public Spine.Unity.SkeletonGraphic spineMonster;

    public GameObject _ParentRelicBuySPObj;

    private bool spawn_ok;

    public int dir;

    public string _state = "idle";

    private float step = 1f;

    public float speed = 1f;

    // Use this for initialization
    private void Start()
    {
        control_counter = 0;
        change_monster_control_counter = 0;
        // Overrides the serialized speed, so the step is 0.25 world units per second times
        // deltaTime.
        speed = 0.25f;
        dir = 0;
        move_control_counter = 0;
        _ParentRelicBuySPObj.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
    }

    private void Update()
    {
        control_counter += 1;
        if (control_counter == 1)
        {
            if (change_monster_control_counter == 0)
            {
                spineMonster.initialSkinName = "default";
                if (spawn_ok == false)
                {
                    spawn_ok = true;
                }
                _state = "walk1";
            }
            else
            {
                int roll = UnityEngine.Random.Range(0, 100);
                if (roll < 50)
                {
                    _state = "walk1";
                }
                else if (roll >= 50 && roll < 100)
                {
                    _state = "idle1";
                }
                else
                {
                    _state = "walk1";
                }
            }

            GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState.SetAnimation(0, _state, true);
            // Dividing by Time.timeScale cancels the global time scale, so the animation plays at
            // normal speed. For example, timeScale 0.5 gives 2.
            GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState.TimeScale = 1f / Time.timeScale;

            // Integer Random.Range excludes 250, so walk1 and idle1 cycles end after 150 to 249
            // frames.
            change_control_counter = UnityEngine.Random.Range(150, 250);
            change_monster_control_counter += 1;
        }
        if (spawn_ok)
        {
            _ParentRelicBuySPObj.transform.localScale = new Vector3(0.6f, 0.6f, 1f);

            step = speed * Time.deltaTime;
            if (_state.Equals("walk1"))
            {
                move_control_counter += 1;
                if (dir == 0)
                {
                    // The turn limits are in local space, but the motion below moves the world
                    // position. How long a leg lasts therefore depends on the parent's scale and
                    // the canvas mapping.
                    if (transform.localPosition.x < -400f)
                    {
                        dir = 1;
                        // The negative x scale mirrors the character for the rightward leg.
                        transform.localScale = new Vector3(-1f, 1f, 1f);
                        transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
                        move_control_counter = 0;
                    }
                }
                else
                {
                    if (transform.localPosition.x > 400f)
                    {
                        dir = 0;
                        transform.localScale = new Vector3(1f, 1f, 1f);
                        transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
                        move_control_counter = 0;
                    }
                }
                if (dir == 0)
                {
                    transform.position = new Vector3(transform.position.x - step, transform.position.y, 0f);
                }
                else
                {
                    transform.position = new Vector3(transform.position.x + step, transform.position.y, 0f);
                }
            }
        }
        if (_state.Equals("popup1"))
        {
            if (control_counter == 50)
            {
                control_counter = 0;
            }
        }
        else if (control_counter == change_control_counter)
        {
            // Resetting to 0 makes the next Update reach 1 and start a new cycle.
            control_counter = 0;
        }
    }
}
