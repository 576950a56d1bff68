/*
 * Moves the object toward a point 7 units right of the main camera at height 2.8. Its speed is 7.5
 * times BASE_WEIGHTED_SPEED. It is destroyed once its x reaches one unit short of the target's x.
 */
using UnityEngine;
using UnityEngine.UI;

public class effect_tsnami : MonoBehaviour
{
    public float speed;
    Vector3 targetPos;
    // Use this for initialization
    void Start()
    {
        speed = 7.5f * StatesSpeed.BASE_WEIGHTED_SPEED;
        // The target is fixed in Start, so later camera movement does not shift it.
        targetPos = new Vector3(
          Manager_StagePlay.Instance.mainCam.transform.position.x + 7.0f,
          2.8f,
          0);
    }

    // Update is called once per frame
    void Update()
    {
        float step = speed * Time.deltaTime;
        if (this.transform.position.x < targetPos.x - 1.0f)
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position,
                                                                                  targetPos,
                                                                                  step);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
