using UnityEngine;

// 모드 전환시 닫혔다 열리는 문
public class Door : Singleton<Door>
{
    public GameObject DoorObject;
    public float AniTime = 0.5f;

    private float RemainTime;
    private bool IsOpen = true;

    public void DoorClose()
    {
        IsOpen = false;
        StartAni();
    }

    public void DoorOpen()
    {
        IsOpen = true;
        StartAni();
    }

    public bool IsAniDone()
    {
        return RemainTime <= 0f;
    }

    void StartAni()
    {
        RemainTime = AniTime;
        if (DoorObject != null)
            DoorObject.SetActive(true);
    }

    void Update()
    {
        if (RemainTime <= 0f)
            return;

        RemainTime -= Time.deltaTime;
        if (RemainTime <= 0f && IsOpen && DoorObject != null)
            DoorObject.SetActive(false);
    }
}
