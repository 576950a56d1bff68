/*
 * Each frame, places the object on a circle of radius fR around the local offset v3MovePos at
 * angle fRadian, given in degrees. With bAutoMove on, the angle grows by fSpeed degrees per second
 * and wraps to 0 once past 360.
 */
using UnityEngine;

public class MoveCircle : MonoBehaviour
{
    [SerializeField] private float fR = 2.0f;

    float MINRADIAN = 0.0f;
    float MAXRADIAN = 360.0f;


    [SerializeField] private float fRadian = 0.0f;
    [SerializeField] private float fSpeed = 1.0f;

    [SerializeField] private Vector3 v3MovePos = Vector3.zero;

    [SerializeField]
    private bool bAutoMove = false;

    private Transform transMe;

    void Start()
    {
        if (transMe == null)
        {
            transMe = transform;
        }

    }


    void Update()
    {
        if (bAutoMove)
        {
            if (fRadian > MAXRADIAN)
            {
                fRadian = MINRADIAN;
            }

            fRadian += Time.deltaTime * fSpeed;
        }

        // Example: fRadian 90 and fR 2 give cos 0 and sin 1, so the local position is (0, 2, 0)
        // plus v3MovePos.
        float fRadianRatio = fRadian * Mathf.Deg2Rad;

        float fSinResult = Mathf.Sin(fRadianRatio);

        float fCosResult = Mathf.Cos(fRadianRatio);

        float fReturnY = 0;
        float fReturnX = 0;

        fReturnY = fSinResult * fR;
        fReturnX = fCosResult * fR;

        transform.localPosition = new Vector3(fReturnX, fReturnY, 0) + v3MovePos;
    }
}
