/*
 * Lets a board tile run its Animator only on demand: Start disables the Animator, StartMove
 * enables it (Game1DiceActor calls this when the piece lands on the tile), and EndMove disables it
 * again.
 */
using UnityEngine;

public class TileCommon : MonoBehaviour
{
    #region Variables
    private Vector3 Start_Pos;
    private Vector3 End_Pos;

    private bool moving;
    private int moving_counter;
    #endregion

    #region Animator
    private Animator TileMove;
    #endregion

    #region Functions 
    private void Start()
    {
        TileMove = gameObject.GetComponent<Animator>();

        Start_Pos = gameObject.transform.position;
        moving = false;
        moving_counter = 0;

        TileMove.enabled = false;
    }

    public void StartMove()
    {
        TileMove.enabled = true;
    }
    public void EndMove()
    {
        TileMove.enabled = false;
    }
    #endregion
}
