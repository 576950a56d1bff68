using UnityEngine;

// 씬에 하나만 있는 매니저의 기반 클래스: Instance 는 살아 있는 인스턴스
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            // Awake 를 따로 가진 하위 클래스도 있으니, 비어 있으면 씬에서 찾아 둔다
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }
    }

    protected virtual void Awake()
    {
        if (instance == null)
        {
            instance = this as T;
        }
    }
}
