using System.Collections.Generic;
using UnityEngine;

// 원거리 기본 공격 투사체 풀: 몬스터 사전 인덱스(이펙트 전용은 +EFFECT_INDEX_PLUS)별로 인스턴스를 보관
public class PoolBulletBase : SingletonForSimplePool<PoolBulletBase>
{
    public GameObject[] PrefBullet;         // 인덱스별 투사체 프리팹
    private Dictionary<int, List<GameObject>> BulletList = new Dictionary<int, List<GameObject>>();

    public void InitCreate()
    {
        ClearItem();
        BulletList.Clear();
    }

    public GameObject GetItem(int dicIndex)
    {
        List<GameObject> list;
        if (!BulletList.TryGetValue(dicIndex, out list))
        {
            list = new List<GameObject>();
            BulletList.Add(dicIndex, list);
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && !list[i].activeSelf)
            {
                list[i].SetActive(true);
                return list[i];
            }
        }

        GameObject prefab = (PrefBullet != null && dicIndex >= 0 && dicIndex < PrefBullet.Length) ? PrefBullet[dicIndex] : null;
        if (prefab == null)
        {
            prefab = Resources.Load<GameObject>("Prefabs/Bullet/" + dicIndex);
        }
        if (prefab == null)
        {
            return null;
        }
        GameObject item = MakeItem(prefab);
        list.Add(item);
        item.SetActive(true);
        return item;
    }

    public void RemoveItem(int dicIndex, GameObject item)
    {
        if (item == null)
        {
            return;
        }
        item.transform.SetParent(transform);
        item.SetActive(false);
        if (!BulletList.ContainsKey(dicIndex))
        {
            BulletList.Add(dicIndex, new List<GameObject>());
        }
        if (!BulletList[dicIndex].Contains(item))
        {
            BulletList[dicIndex].Add(item);
        }
    }

    public override void ClearItem()
    {
        foreach (KeyValuePair<int, List<GameObject>> pair in BulletList)
        {
            for (int i = 0; i < pair.Value.Count; i++)
            {
                if (pair.Value[i] != null && pair.Value[i].activeSelf)
                {
                    RemoveItem(pair.Key, pair.Value[i]);
                }
            }
        }
    }
}
