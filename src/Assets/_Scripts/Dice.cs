/*
 * An empty component whose Start and Update callbacks contain no code.
 */
using UnityEngine;

public class Dice : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
