using UnityEngine;

// 상점 쪽 매니저(광고, 결제, 상점)의 기반 클래스: 각 매니저의 살아 있는 인스턴스
public class SingletonShop<T> : MonoBehaviour where T : MonoBehaviour
{
    private static AdsMananger ads;
    private static PurchasingManager purchasing;
    private static Manager_Shop manager;

    public static AdsMananger InstanceAds { get { return Find(ref ads); } }
    public static PurchasingManager InstancePurchasing { get { return Find(ref purchasing); } }
    public static Manager_Shop InstanceManager { get { return Find(ref manager); } }

    private static U Find<U>(ref U cache) where U : MonoBehaviour
    {
        if (cache == null)
        {
            cache = FindObjectOfType<U>();
        }
        return cache;
    }

    protected virtual void Awake()
    {
        if (this is AdsMananger) ads = this as AdsMananger;
        if (this is PurchasingManager) purchasing = this as PurchasingManager;
        if (this is Manager_Shop) manager = this as Manager_Shop;
    }
}
