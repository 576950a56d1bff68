/*
 * Moves an object left each frame until its x is no longer above Chkeck_X, then jumps it back to
 * Start_X at its starting y, so it drifts in a loop.
 */
using UnityEngine;

public class ScrollCloud : MonoBehaviour
{
    public float speed;
    public float Chkeck_X = 0f;
    public float Start_X = 0f;
    private Vector2 Start_Position = new Vector2();

    void Start()
    {
        Start_Position = this.transform.localPosition;
    }
    
    void Update()
    {
        #region Move
        // Dividing deltaTime by timeScale keeps the drift speed independent of the global time
        // scale.
        if (this.transform.localPosition.x > Chkeck_X) this.transform.localPosition = new Vector2(this.transform.localPosition.x - ((speed * (Time.deltaTime / Time.timeScale)) ), this.transform.localPosition.y);
        else this.transform.localPosition = new Vector2(Start_X, Start_Position.y);
        #endregion
    }
    
}
