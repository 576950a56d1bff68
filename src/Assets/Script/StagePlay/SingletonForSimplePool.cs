using System.Collections.Generic;
using UnityEngine;

// 프리팹 하나의 오브젝트 풀: 만들어 둔 비활성 인스턴스를 꺼내 쓰고 돌려받는다
public class SingletonForSimplePool<T> : MonoBehaviour where T : SingletonForSimplePool<T>
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            if (instance == null)
            {
                // 풀은 실행 중에만 쓰는 보관함이라, 씬에 없으면 하나 만든다
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return instance;
        }
    }

    protected List<GameObject> ItemList = new List<GameObject>();

    protected virtual void Awake()
    {
        if (instance == null)
        {
            instance = this as T;
        }
    }

    // 프리팹으로 count 개를 만들어 비활성으로 보관
    public void Create(GameObject prefab, int count)
    {
        if (prefab == null)
        {
            return;
        }
        for (int i = 0; i < count; i++)
        {
            ItemList.Add(MakeItem(prefab));
        }
    }

    // 쉬고 있는 인스턴스를 켜서 준다. 모두 쓰는 중이면 null (호출부가 처리: ShowCoin 은 골드를 바로 지급)
    public GameObject NewItem()
    {
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (ItemList[i] != null && !ItemList[i].activeSelf)
            {
                ItemList[i].SetActive(true);
                return ItemList[i];
            }
        }
        return null;
    }

    public void RemoveItem(GameObject item)
    {
        if (item == null)
        {
            return;
        }
        item.transform.SetParent(transform);
        item.SetActive(false);
        if (!ItemList.Contains(item))
        {
            ItemList.Add(item);
        }
    }

    // 쓰는 중인 인스턴스를 모두 돌려받는다 (모드/스테이지 전환)
    public virtual void ClearItem()
    {
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (ItemList[i] != null && ItemList[i].activeSelf)
            {
                RemoveItem(ItemList[i]);
            }
        }
    }

    protected GameObject MakeItem(GameObject prefab)
    {
        GameObject item = Instantiate(prefab, transform.position, Quaternion.identity, transform);
        item.SetActive(false);
        return item;
    }
}
