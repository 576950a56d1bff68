using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TitleOpenAni : MonoBehaviour
{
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

        if (counter == 100)
        {
            // Disabling first stops Update, so after 100 frames the scene load is requested only
            // once.
            this.gameObject.SetActive(false);
            SceneManager.LoadScene("MainGame");
        }
    }
}
