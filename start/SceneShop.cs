// The start: what the scene and the prefabs hold for the shop: each tab's list sits in its scroll view, and a shop
// item's texts sit under the part of its button that shows them (price, ad mark, cool-down).
using UnityEngine;

public static class SceneShop
{
    public static void Prefabs(Manager_Menu menu)
    {
        Shop_GameObject shop = menu.MiddleBottom_Shop;
        Under(shop.TapItem, shop.ScrItem);
        Under(shop.TapRuby, shop.ScrRuby);
        Under(shop.TapPackage, shop.ScrPackage);
        Under(shop.TapPeriod, shop.ScrPeriod);
        ShopItemDetailList item = shop.PrefItem.GetComponent<ShopItemDetailList>();
        Under(item.ViewAdTxt, item.ViewAd);
        Under(item.CoolTime, item.ButtonInactive);
        ShopRubyDetailList ruby = shop.PrefRuby.GetComponent<ShopRubyDetailList>();
        Under(ruby.ViewAdTxt, ruby.ViewAd);
        Under(ruby.CoolTime, ruby.ButtonInactive);
    }

    static void Under(Component c, GameObject parent) { Under(c.gameObject, parent); }
    static void Under(GameObject go, GameObject parent) { go.transform.SetParent(parent.transform); }
}
