using UnityEngine;

// 화면 보호기: 설정에서 켜 두면 일정 시간 동안 조작이 없을 때 화면 보호기(ScreenSaverMain, ScreenSaverSpine)를 띄운다.
public class ScreenSaver : MonoBehaviour
{
    public GameObject Saver;
    public float WaitTime = 60f;    // 화면 보호기까지 기다리는 시간 (초)

    private float idleTime = 0f;

    void Update()
    {
        if (Saver.activeSelf)
            return;

        idleTime = StatesCurrent.OPT_SCREENSAVER && !Input.GetMouseButtonDown(0) ? idleTime + Time.deltaTime : 0f;

        if (idleTime >= WaitTime)
            Saver.SetActive(true);
    }

    // 화면 보호기를 터치하면 닫는다
    public void ClickScreenSaver()
    {
        Saver.SetActive(false);
        idleTime = 0f;
    }
}
