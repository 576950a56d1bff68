using UnityEngine;

public class FX_equip_upgrade_N : MonoBehaviour
{
    int counter;

    public GameObject _SmithyUpgrade;

    // Start is called before the first frame update
    void Start()
    {
        counter = 0;

        _SmithyUpgrade = GameObject.Find("SmithyUpgrade");
    }

    void OnEnable()
    {
        counter = 0;
    }


    // Update is called once per frame
    void Update()
    {
        counter++;

        if (counter == 60)
        {
            //FX 끔
            this.gameObject.SetActive(false);
        }
    }
}
