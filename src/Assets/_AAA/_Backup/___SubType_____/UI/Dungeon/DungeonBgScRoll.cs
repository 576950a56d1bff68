using UnityEngine;

public class DungeonBgScRoll : MonoBehaviour
{
    Vector3 new_pos2;
    Vector3 comp_pos;
    Vector3 comp_pos10;
    Vector3 comp_pos11;
    public GameObject _Parent_Obj;

    float step = 1.0f;
    public float speed = 1.0f;

    public int control_counter;
    
    // Start is called before the first frame update
    void Start()
    {
        control_counter = 0;
        speed = 0.5f;

        new_pos2 = Camera.main.WorldToScreenPoint(GetComponent<RectTransform>().position);

        Debug.Log("_Parent_Obj 위치 " + _Parent_Obj.GetComponent<RectTransform>().position);
        Debug.Log("그림의 위치 " + GetComponent<RectTransform>().position);

        Debug.Log("_Parent_Obj 위치 변환 " + Camera.main.WorldToScreenPoint(_Parent_Obj.GetComponent<RectTransform>().position));
        Debug.Log("그림의 위치 변환" + Camera.main.WorldToScreenPoint(GetComponent<RectTransform>().position));

        comp_pos10 = Camera.main.WorldToScreenPoint(_Parent_Obj.GetComponent<RectTransform>().position);
        comp_pos11 = Camera.main.WorldToScreenPoint(GetComponent<RectTransform>().position);
    }

    // Update is called once per frame
    void Update()
    {
        step = speed * Time.deltaTime;
        control_counter++;


        if (control_counter <= 265)
        {
            GetComponent<RectTransform>().position = new Vector3(transform.position.x - step, transform.position.y, 0);
        }
        else
        {
            GetComponent<RectTransform>().position = Camera.main.ScreenToWorldPoint(new_pos2);
            control_counter = 0;
        }
    }
}
