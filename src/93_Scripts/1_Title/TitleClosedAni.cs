using UnityEngine;
using UnityEngine.UI;

public class TitleClosedAni : MonoBehaviour
{
    public GameObject _OpenAni;
    public GameObject _Term;

    public int counter;
    // Use this for initialization
    void Start()
    {
        counter = 0;
    }

    // Update is called once per frame
    void Update()
    {
        counter += 1;

        // Counts frames, not seconds: at 60 fps this is about 2 s. The == test activates _Term
        // only once.
        if (counter == 120)
        {
            _Term.SetActive(true);
        }
    }
}
