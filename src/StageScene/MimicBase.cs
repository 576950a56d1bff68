/*
 * Slides its object left toward a point 100 units from its start, and destroys it once it is more
 * than 4 units behind the main camera.
 */
using UnityEngine;

public class MimicBase : MonoBehaviour
{
    private Vector3 targetPos;
    private Transform mainCam;
    
    void Start()
    {
        targetPos = new Vector3(transform.position.x - 100, transform.position.y, transform.position.z);
        mainCam = Singleton<Manager_StagePlay>.Instance.mainCam.transform;
    }
    
    // Update is called once per frame
    void Update()
    {
        if (transform.position.x < mainCam.gameObject.transform.position.x - 4.0f)
        {
            Destroy(gameObject);
        }

        // Step per frame is deltaTime / 2 / BASE_WEIGHTED_SPEED, so a larger weighted speed moves
        // it more slowly.
        transform.position = Vector2.MoveTowards(transform.position, targetPos, (Time.deltaTime / 2.0f) / StatesSpeed.BASE_WEIGHTED_SPEED);
    }
}
