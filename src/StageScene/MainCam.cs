/*
 * Makes the camera follow a target with smoothing and keeps scrolling backgrounds under it. Each
 * of two layers, normal and far, uses three tiles (before, current, after) spaced OFFSET_POS
 * apart. SetBgTarget lines the tiles up, and FixedUpdate shifts a whole layer by one tile width
 * when the camera gets more than 8 units past that layer's current tile. Without a target set
 * through SetTarget, neither following nor shifting happens.
 */
using UnityEngine;


public class MainCam : MonoBehaviour
{
    private Transform target = null;
    public GameObject diceObject;
    public Transform diceTrans;

    GameObject bgTargetCurrentBase = null;
    GameObject bgTargetAfterBase = null;
    Transform bgTargetFix = null;

    Transform bgTargetBeforeNormal = null;
    Transform bgTargetCurrentNormal = null;
    Transform bgTargetAfterNormal = null;

    Transform bgTargetBeforeFar = null;
    Transform bgTargetCurrentFar = null;
    Transform bgTargetAfterFar = null;

    Transform bgTargetTemp = null;
    float beforePosX = 0;
    float tempPosX = 0;

    /// <summary>
    /// Width of one background tile. SetBgTarget spaces the tiles this far apart, and FixedUpdate
    /// moves a layer by this much.
    /// </summary>
    Vector3 OFFSET_POS = new Vector3(9.74f, 0);
    float   INIT_POS_X = -3.8f;

    bool IsUpdateNormar = false;
    bool IsUpdateFar = false;
    bool IsSwapNormar = false;
    bool IsSwapFar = false;

    /// <summary>
    /// True when x decreased during the last step, false when it rose or stayed the same; this
    /// picks the shift rule.
    /// </summary>
    bool BeforeIsRight = true;

    int OffsetCount = 0;

    public float dampTime = 0.15f;
    Vector3 velocity = Vector3.zero;

    void Start()
    {        
        
    }

    public void SetTarget(Transform targetObj)
    {
        target = targetObj;
    }

    public void SetBgTargetFix(Transform targetObj)
    {
        bgTargetFix = targetObj;
    }

    /// <summary>
    /// Example: with INIT_POS_X -3.8 and offset 9.74, the before, current and after tiles land at x
    /// -13.54, -3.8 and 5.94. If any of the six is missing, the references are stored but no tile
    /// moves.
    /// </summary>
    public void SetBgTarget(Transform targetObjBeforeNormal, Transform targetObjBeforeFar, Transform targetObjCurrentNormal, Transform targetObjCurrentFar, Transform targetObjAfterNormal, Transform targetObjAfterFar)
    {
        IsUpdateNormar = false;
        IsUpdateFar = false;
        IsSwapNormar = true;
        IsSwapFar = true;

        BeforeIsRight = true;

        bgTargetBeforeNormal = targetObjBeforeNormal;
        bgTargetBeforeFar = targetObjBeforeFar;

        bgTargetCurrentNormal = targetObjCurrentNormal;
        bgTargetCurrentFar = targetObjCurrentFar;
        
        bgTargetAfterNormal = targetObjAfterNormal;
        bgTargetAfterFar = targetObjAfterFar;

        if(bgTargetBeforeNormal && bgTargetBeforeFar && bgTargetCurrentNormal && bgTargetCurrentFar && bgTargetAfterNormal && bgTargetAfterFar)
        {
            // Before tiles take y and z from the matching current tile; after tiles keep their
            // own.
            bgTargetBeforeNormal.localPosition = new Vector3(INIT_POS_X, bgTargetCurrentNormal.localPosition.y, bgTargetCurrentNormal.localPosition.z) - OFFSET_POS;
            bgTargetBeforeFar.localPosition = new Vector3(INIT_POS_X, bgTargetCurrentFar.localPosition.y, bgTargetCurrentFar.localPosition.z) - OFFSET_POS;

            bgTargetCurrentNormal.localPosition = new Vector3(INIT_POS_X, bgTargetCurrentNormal.localPosition.y, bgTargetCurrentNormal.localPosition.z);
            bgTargetCurrentFar.localPosition = new Vector3(INIT_POS_X, bgTargetCurrentFar.localPosition.y, bgTargetCurrentFar.localPosition.z);

            bgTargetAfterNormal.localPosition = new Vector3(INIT_POS_X, bgTargetAfterNormal.localPosition.y, bgTargetAfterNormal.localPosition.z) + OFFSET_POS;
            bgTargetAfterFar.localPosition = new Vector3(INIT_POS_X, bgTargetAfterFar.localPosition.y, bgTargetAfterFar.localPosition.z) + OFFSET_POS;

            OffsetCount = 0;
        }
    }

    void FixedUpdate()
    {
        if (target)
        {
            // Compares the target, raised by 0.75, with the world point at the view centre at the
            // same depth; the difference is the shift the camera needs.
            Vector3 point = GetComponent<Camera>().WorldToViewportPoint(new Vector3(target.position.x, target.position.y + 0.75f, target.position.z));
            Vector3 delta = new Vector3(target.position.x, target.position.y + 0.75f, target.position.z) - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
            Vector3 destination = transform.position + delta;
            // Camera y is pinned to 0; only x and z follow.
            destination = new Vector3(destination.x, 0, destination.z);

            transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);

            if (bgTargetCurrentNormal && bgTargetCurrentFar && bgTargetAfterNormal && bgTargetAfterFar)
            {
                if (transform.position.x - beforePosX < 0)
                    BeforeIsRight = true;
                else
                    BeforeIsRight = false;

                beforePosX = transform.position.x;

                // Moving left: once the camera is more than 8 units left of a layer's current
                // tile, all three tiles of that layer step left by one tile width. Example, with
                // no parent offset: current tile at -3.8 and camera at -11.9 gives -8.1, so the
                // tile moves to -13.54. Each layer shifts at most once per step.
                if(BeforeIsRight)
                {
                    if (transform.position.x - bgTargetCurrentNormal.position.x < -8)
                    {
                        bgTargetAfterNormal.localPosition -= OFFSET_POS;
                        bgTargetCurrentNormal.localPosition -= OFFSET_POS;
                        bgTargetBeforeNormal.localPosition -= OFFSET_POS;
                    }
                    if (transform.position.x - bgTargetCurrentFar.position.x < -8)
                    {
                        bgTargetAfterFar.localPosition -= OFFSET_POS;
                        bgTargetCurrentFar.localPosition -= OFFSET_POS;
                        bgTargetBeforeFar.localPosition -= OFFSET_POS;
                    }
                }
                else
                {
                    // Mirror rule for rightward movement.
                    if (transform.position.x - bgTargetCurrentNormal.position.x > 8)
                    {
                        bgTargetAfterNormal.localPosition += OFFSET_POS;
                        bgTargetCurrentNormal.localPosition += OFFSET_POS;
                        bgTargetBeforeNormal.localPosition += OFFSET_POS;
                    }
                    if (transform.position.x - bgTargetCurrentFar.position.x > 8)
                    {
                        bgTargetAfterFar.localPosition += OFFSET_POS;
                        bgTargetCurrentFar.localPosition += OFFSET_POS;
                        bgTargetBeforeFar.localPosition += OFFSET_POS;
                    }
                }               
            }
        }

        // Runs even without a target. The two-value Vector3 sets z to 0.
        if (bgTargetFix)
        {
            bgTargetFix.position = new Vector3(transform.position.x, bgTargetFix.position.y);
        }
    }
}
