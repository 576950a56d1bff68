using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes an integer into a Text label as decimal text; Finish destroys the whole object.
/// </summary>
public class SmithyCount : MonoBehaviour
{
    public Text Count_Number;
    public void SetInit(int value)
    {
        Count_Number.text = value.ToString();
    }
    public void Finish()
    {
        Destroy(this.gameObject);
    }
}
