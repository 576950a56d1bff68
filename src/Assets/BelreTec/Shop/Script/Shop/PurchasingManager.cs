/*
 * Registers a fixed catalogue of consumable and subscription products with Unity IAP. It copies
 * each product's store-localized price into the shop's ruby, package and period lists, and turns
 * completed purchases into reward calls on the shop manager. Control runs from InitState (called
 * by Start or by a buy request) to Unity IAP and then OnInitialized, which keeps the controller
 * and extensions; later RequestBuyCashItem calls controller.InitiatePurchase and the store answers
 * through ProcessPurchase. A buy request and its completion are linked only through the static
 * tab, index and buy-code fields. UpdateSubscriptionInfo reads subscription remaining times from
 * the Google Play receipt data and writes them into StatesBuff, both after init and after every
 * processed purchase.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// This instance is the IStoreListener handed to UnityPurchasing.Initialize, so Unity IAP delivers
/// OnInitialized, OnInitializeFailed, ProcessPurchase and OnPurchaseFailed to it.
/// </summary>
public class PurchasingManager : SingletonShop<PurchasingManager>, IStoreListener
{
    /// <summary>
    /// Null until OnInitialized stores it. RequestBuyCashItem uses it directly, and
    /// UpdateSubscriptionInfo reads it only once IsFinishOnInitialized is true.
    /// </summary>
    private IStoreController controller;
    /// <summary>
    /// Kept so UpdateSubscriptionInfo can fetch the Google Play extension's product JSON after
    /// init.
    /// </summary>
    private IExtensionProvider extensions;

    /// <summary>
    /// Static, so every instance shares these values. Each RequestBuyCashItem call overwrites both,
    /// and only its own switch reads them.
    /// </summary>
    private static int SHOP_TAB = 0;
    private static int DIC_INDEX = 0;
    /// <summary>
    /// Holds the code from the latest buy request and is forwarded to ItemBuyResult when the store
    /// reports a purchase. It is null until RequestBuyCashItem first runs, and ProcessPurchase uses
    /// whatever value it holds at that moment.
    /// </summary>
    private static string BUY_CODE;

    // PRIVATE VARIABLES
    private bool IS_START_INIT = false;
    /// <summary>
    /// Becomes true only at the end of OnInitialized. UpdateSubscriptionInfo returns early while it
    /// is false, so it never touches controller or extensions before they are set.
    /// </summary>
    private bool IsFinishOnInitialized = false;


    public PurchasingManager() {}
    /// <summary>
    /// Unity's first-frame callback, used here to start store initialization. Later InitState calls
    /// do nothing.
    /// </summary>
    void Start()
    {
        InitState();
    }

    public void InitState()
    {
        // IS_START_INIT is set before Initialize is called, so products are registered at most
        // once per instance even though Start and every RequestBuyCashItem call this method. The
        // flag is never cleared, so a failed init is not retried here.
        if(!IS_START_INIT)
        {
            IS_START_INIT = true;

            // Each product added to this builder appears in controller.products.all once init
            // succeeds. OnInitialized and UpdateSubscriptionInfo both walk that array.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            // These are consumables: once ProcessPurchase returns Complete, Unity IAP finishes the
            // transaction and the same item can be bought again.
            builder.AddProduct(Purchasing.HANDFUL_OF_RUBIES, ProductType.Consumable);
            builder.AddProduct(Purchasing.POUCH_OF_RUBIES, ProductType.Consumable);
            builder.AddProduct(Purchasing.BUCKET_OF_RUBIES, ProductType.Consumable);
            builder.AddProduct(Purchasing.BARREL_OF_RUBIES, ProductType.Consumable);
            builder.AddProduct(Purchasing.WAGON_OF_RUBIES, ProductType.Consumable);
            builder.AddProduct(Purchasing.PILE_OF_RUBIES, ProductType.Consumable);
            builder.AddProduct(Purchasing.BARREL_OF_RUBIES_DICE, ProductType.Consumable);
            builder.AddProduct(Purchasing.WAGON_OF_RUBIES_DICE, ProductType.Consumable);

            builder.AddProduct(Purchasing.STARTER_PACKAGE, ProductType.Consumable);
            builder.AddProduct(Purchasing.LESSER_DEVIL_PACKAGE, ProductType.Consumable);
            builder.AddProduct(Purchasing.ARCHFIEND_PACKAGE, ProductType.Consumable);
            builder.AddProduct(Purchasing.SHADOW_MASTER_PACKAGE, ProductType.Consumable);
            builder.AddProduct(Purchasing.DARK_OVERLOARD_PACKAGE, ProductType.Consumable);

            builder.AddProduct(Purchasing.JOURNEY_TO_THE_WEST, ProductType.Consumable);
            builder.AddProduct(Purchasing.X_MAS_PACK, ProductType.Consumable);
            builder.AddProduct(Purchasing.NEW_HEROES_PACK_1811, ProductType.Consumable);
            builder.AddProduct(Purchasing.FIVE_MONSTER_PACK_1, ProductType.Consumable);
            builder.AddProduct(Purchasing.FIVE_MONSTER_PACK_2, ProductType.Consumable);
            builder.AddProduct(Purchasing.NEW_HEROES_PACK_1902, ProductType.Consumable);
            builder.AddProduct(Purchasing.FIVE_RELIC_PACK_1, ProductType.Consumable);
            builder.AddProduct(Purchasing.FIVE_RELIC_PACK_2, ProductType.Consumable);

            builder.AddProduct(Purchasing.SPEED_UP_PACK, ProductType.Consumable);
            builder.AddProduct(Purchasing.STAT_UP_PACK, ProductType.Consumable);
            builder.AddProduct(Purchasing.TRINITY_UP_PACK, ProductType.Consumable);
            builder.AddProduct(Purchasing.TELEPORT_PACK, ProductType.Consumable);
            // These two are the only subscription-type products. UpdateSubscriptionInfo skips
            // every other type and reads remaining time only for these two IDs.
            builder.AddProduct(Purchasing.SUB_DAILY_GIFT, ProductType.Subscription);
            builder.AddProduct(Purchasing.SUB_PRESTIGE_BUFF, ProductType.Subscription);

            // Initialization is asynchronous; its result arrives later through OnInitialized or
            // OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }
    }
    /// <summary>
    /// Called by Unity IAP once the store is ready. It stores the handles, copies prices onto the
    /// shop lists, raises the ready flags, refreshes subscription state and then notifies the menu.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;

        IGooglePlayStoreExtensions storeExtensions = extensions.GetExtension<IGooglePlayStoreExtensions>();
        Dictionary<string,string> googleReceipts = storeExtensions.GetProductJSONDictionary();

        bool isFind;
        // Each product's localized price string goes onto the first shop entry whose key equals
        // the product ID. The search runs through the ruby list, then the package list, then the
        // period list, and skips the later lists once a match is found. A key present in two lists
        // therefore gets the price only in the first, and a product with no matching key changes
        // nothing.
        for (int i = 0; i < controller.products.all.Length; i++)
        {
            isFind = false;
            if(!isFind)
            {
                for (int j = 0; j < Shop.DIC_RUBY.Count; j++)
                {
                    if(controller.products.all[i].definition.id.Equals(Shop.DIC_RUBY[j].GetKey()))
                    {
                        Shop.DIC_RUBY[j].SetBuyPrice(controller.products.all[i].metadata.localizedPriceString);
                        isFind = true;
                        break;
                    }
                }
            }

            if(!isFind)
            {
                for (int j = 0; j < Shop.DIC_PACKAGE.Count; j++)
                {
                    if(controller.products.all[i].definition.id.Equals(Shop.DIC_PACKAGE[j].GetKey()))
                    {
                        Shop.DIC_PACKAGE[j].SetBuyPrice(controller.products.all[i].metadata.localizedPriceString);
                        isFind = true;
                        break;
                    }
                }
            }

            if(!isFind)
            {
                for (int j = 0; j < Shop.DIC_PERIOD.Count; j++)
                {
                    if(controller.products.all[i].definition.id.Equals(Shop.DIC_PERIOD[j].GetKey()))
                    {
                        Shop.DIC_PERIOD[j].SetBuyPrice(controller.products.all[i].metadata.localizedPriceString);
                        isFind = true;
                        break;
                    }
                }
            }
        }

        // Both flags are raised only after every price has been copied. IsFinishOnInitialized must
        // be true before the next call, or UpdateSubscriptionInfo would clear the Google flags and
        // return without reading receipts.
        Shop.CALL_BACK_PURCHASING = true;
        IsFinishOnInitialized = true;

        UpdateSubscriptionInfo(); 
        
        // Called last, after StatesBuff already holds the refreshed subscription times.
        Manager_Menu.Instance.SendMassageSubDaily();
    }

    /// <summary>
    /// Only logs. IS_START_INIT stays true, so InitState will not start another attempt, and
    /// controller stays null.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Called when Unity IAP encounters an unrecoverable initialization error.");
    }

    /// <summary>
    /// Only logs. No shop state changes, and BUY_CODE keeps the failed request's code until the
    /// next request.
    /// </summary>
    public void OnPurchaseFailed(UnityEngine.Purchasing.Product i, UnityEngine.Purchasing.PurchaseFailureReason p)
    {
        Debug.Log("Called when a purchase fails.");
    }
    /// <summary>
    /// Maps a shop tab and list index to a product ID and asks the store to buy it. For example,
    /// tab 2 with index 3 selects SHADOW_MASTER_PACKAGE, and ProcessPurchase later reports that
    /// product back as ItemBuyResult(2, 3, ...). Both mappings must change together.
    /// </summary>
    public void RequestBuyCashItem(int shopTab, int dicIndex, string buyCode)
    {
        // This only makes sure initialization has been started; it does not wait for it. The
        // precondition for buying is that OnInitialized has already set controller.
        InitState();
        SHOP_TAB = shopTab;
        DIC_INDEX = dicIndex;
        BUY_CODE = buyCode;

        string buyName = string.Empty;

        // Tab 1 uses indices 1 to 8, while tabs 2 and 3 start at 0. These pairs match the ones
        // ProcessPurchase passes to ItemBuyResult.
        switch (SHOP_TAB)
        {
            case 1:
                switch (DIC_INDEX)
                {
                    case 1:
                        buyName = Purchasing.HANDFUL_OF_RUBIES;
                        break;
                    case 2:
                        buyName = Purchasing.POUCH_OF_RUBIES;
                        break;
                    case 3:
                        buyName = Purchasing.BUCKET_OF_RUBIES;
                        break;
                    case 4:
                        buyName = Purchasing.BARREL_OF_RUBIES;
                        break;
                    case 5:
                        buyName = Purchasing.WAGON_OF_RUBIES;
                        break;
                    case 6:
                        buyName = Purchasing.PILE_OF_RUBIES;
                        break;
                    case 7:
                        buyName = Purchasing.BARREL_OF_RUBIES_DICE;
                        break;
                    case 8:
                        buyName = Purchasing.WAGON_OF_RUBIES_DICE;
                        break;
                }
                break;
            case 2:
                switch (DIC_INDEX)
                {
                    case 0:
                        buyName = Purchasing.STARTER_PACKAGE;
                        break;
                    case 1:
                        buyName = Purchasing.LESSER_DEVIL_PACKAGE;
                        break;
                    case 2:
                        buyName = Purchasing.ARCHFIEND_PACKAGE;
                        break;
                    case 3:
                        buyName = Purchasing.SHADOW_MASTER_PACKAGE;
                        break;
                    case 4:
                        buyName = Purchasing.DARK_OVERLOARD_PACKAGE;
                        break;
                    case 5:
                        buyName = Purchasing.JOURNEY_TO_THE_WEST;
                        break;
                    case 6:
                        buyName = Purchasing.X_MAS_PACK;
                        break;
                    case 7:
                        buyName = Purchasing.NEW_HEROES_PACK_1811;
                        break;
                    case 8:
                        buyName = Purchasing.FIVE_MONSTER_PACK_1;
                        break;
                    case 9:
                        buyName = Purchasing.FIVE_MONSTER_PACK_2;
                        break;
                    case 10:
                        buyName = Purchasing.NEW_HEROES_PACK_1902;
                        break;
                    case 11:
                        buyName = Purchasing.FIVE_RELIC_PACK_1;
                        break;
                    case 12:
                        buyName = Purchasing.FIVE_RELIC_PACK_2;
                        break;
                }
                break;
            case 3:
                switch (DIC_INDEX)
                {
                    case 0:
                        buyName = Purchasing.SPEED_UP_PACK;
                        break;
                    case 1:
                        buyName = Purchasing.STAT_UP_PACK;
                        break;
                    case 2:
                        buyName = Purchasing.TRINITY_UP_PACK;
                        break;
                    case 3:
                        buyName = Purchasing.TELEPORT_PACK;
                        break;
                    case 4:
                        buyName = Purchasing.SUB_DAILY_GIFT;
                        break;
                    case 5:
                        buyName = Purchasing.SUB_PRESTIGE_BUFF;
                        break;
                }
                break;
        }
        // The outcome arrives asynchronously, through ProcessPurchase on success or
        // OnPurchaseFailed otherwise.
        controller.InitiatePurchase(buyName);
    }
    /// <summary>
    /// Unity IAP calls this for each purchase it delivers. The product ID selects the same tab and
    /// index pair RequestBuyCashItem used, the receipt and stored BUY_CODE go to the shop manager,
    /// and a recognized product also raises an Appsflyer event.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        bool isSub = false;
        bool isCash = false;
        bool isPackage = false;

        // The comparison is ordinal, so the IDs must match exactly, case included.
        if (String.Equals(args.purchasedProduct.definition.id, Purchasing.HANDFUL_OF_RUBIES, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(1, 1, BUY_CODE, args.purchasedProduct.receipt);
            isCash = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.POUCH_OF_RUBIES, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(1, 2, BUY_CODE, args.purchasedProduct.receipt);
            isCash = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.BUCKET_OF_RUBIES, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(1, 3, BUY_CODE, args.purchasedProduct.receipt);
            isCash = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.BARREL_OF_RUBIES, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(1, 4, BUY_CODE, args.purchasedProduct.receipt);
            isCash = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.WAGON_OF_RUBIES, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(1, 5, BUY_CODE, args.purchasedProduct.receipt);
            isCash = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.PILE_OF_RUBIES, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(1, 6, BUY_CODE, args.purchasedProduct.receipt);
            isCash = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.BARREL_OF_RUBIES_DICE, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(1, 7, BUY_CODE, args.purchasedProduct.receipt);
            isCash = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.WAGON_OF_RUBIES_DICE, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(1, 8, BUY_CODE, args.purchasedProduct.receipt);
            isCash = true;
        }

        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.STARTER_PACKAGE, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(2, 0, BUY_CODE, args.purchasedProduct.receipt);
            isPackage = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.LESSER_DEVIL_PACKAGE, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(2, 1, BUY_CODE, args.purchasedProduct.receipt);
            isPackage = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.ARCHFIEND_PACKAGE, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(2, 2, BUY_CODE, args.purchasedProduct.receipt);
            isPackage = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.SHADOW_MASTER_PACKAGE, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(2, 3, BUY_CODE, args.purchasedProduct.receipt);
            isPackage = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.DARK_OVERLOARD_PACKAGE, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(2, 4, BUY_CODE, args.purchasedProduct.receipt);
            isPackage = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.JOURNEY_TO_THE_WEST, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(2, 5, BUY_CODE, args.purchasedProduct.receipt);
            isPackage = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.X_MAS_PACK, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(2, 6, BUY_CODE, args.purchasedProduct.receipt);
            isPackage = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.NEW_HEROES_PACK_1811, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(2, 7, BUY_CODE, args.purchasedProduct.receipt);
            isPackage = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.FIVE_MONSTER_PACK_1, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(2, 8, BUY_CODE, args.purchasedProduct.receipt);
            isPackage = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.FIVE_MONSTER_PACK_2, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(2, 9, BUY_CODE, args.purchasedProduct.receipt);
            isPackage = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.NEW_HEROES_PACK_1902, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(2, 10, BUY_CODE, args.purchasedProduct.receipt);
            isPackage = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.FIVE_RELIC_PACK_1, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(2, 11, BUY_CODE, args.purchasedProduct.receipt);
            isPackage = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.FIVE_RELIC_PACK_2, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(2, 12, BUY_CODE, args.purchasedProduct.receipt);
            isPackage = true;
        }

        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.SPEED_UP_PACK, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(3, 0, BUY_CODE, args.purchasedProduct.receipt);
            isSub = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.STAT_UP_PACK, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(3, 1, BUY_CODE, args.purchasedProduct.receipt);
            isSub = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.TRINITY_UP_PACK, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(3, 2, BUY_CODE, args.purchasedProduct.receipt);
            isSub = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.TELEPORT_PACK, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(3, 3, BUY_CODE, args.purchasedProduct.receipt);
            isSub = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.SUB_DAILY_GIFT, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(3, 4, BUY_CODE, args.purchasedProduct.receipt);
            isSub = true;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Purchasing.SUB_PRESTIGE_BUFF, StringComparison.Ordinal))
        {
            SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(3, 5, BUY_CODE, args.purchasedProduct.receipt);
            isSub = true;
        }

        // The three flags only decide whether the Appsflyer event is sent; tab 3 products all set
        // isSub, whatever their store type. An unrecognized ID gets no reward call and no event,
        // yet still ends with Complete below.
        if (isSub || isCash || isPackage)
        {
            // The arguments are the ISO currency code, the localized price text, the numeric price
            // from decimal.ToString (formatted with the current culture) and a quantity of "1".
            Singleton<AppsflyerManager>.Instance.M_PurchaseEvent(args.purchasedProduct.metadata.isoCurrencyCode
                                                                , args.purchasedProduct.metadata.localizedPriceString
                                                                , args.purchasedProduct.metadata.localizedPrice.ToString()
                                                                , "1");
        }

        // Refreshes subscription state right away, so a subscription bought just now is reflected
        // before this method returns.
        UpdateSubscriptionInfo();
        // Complete tells Unity IAP the purchase is handled, so it is finished with the store and
        // not delivered again.
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Rebuilds the Google subscription state in StatesBuff. For every owned subscription product
    /// it builds a SubscriptionManager from the receipt and Google product JSON, then passes the
    /// remaining times, in whole seconds, to StatesBuff's setters.
    /// </summary>
    public void UpdateSubscriptionInfo()
    {
        // These flags are cleared before the init check, so they read false here whenever the
        // method runs before init completes. Neither flag is set again in this method.
        StatesBuff.ENABLE_SOUL_SUBSCRIP_BY_GOOGLE = false;
        StatesBuff.ENABLE_RUBY_IRON_SUBSCRIP_BY_GOOGLE = false;
        if (!IsFinishOnInitialized)
        {
            return;
        }

        // Both start at 0, so a subscription with no receipt is passed to its setter as 0 seconds.
        int soulSecond = 0;
        int rubyIronSecond = 0;

        var googleReceipts = extensions.GetExtension<IGooglePlayStoreExtensions>().GetProductJSONDictionary();
        string description = string.Empty;

        for (int i = 0; i < controller.products.all.Length; i++)
        {
            // Skips products with no receipt and products that are not subscriptions, which leaves
            // only owned subscriptions.
            if (controller.products.all[i].receipt == null || controller.products.all[i].definition.type != ProductType.Subscription)
                continue;

            // Looks up the Google Play product JSON by store-specific ID, using null when the
            // dictionary is missing or has no entry for that ID.
            description = ((googleReceipts != null && googleReceipts.ContainsKey(controller.products.all[i].definition.storeSpecificId)) ? googleReceipts[controller.products.all[i].definition.storeSpecificId] : null);

            SubscriptionManager subscriptionManager = new SubscriptionManager(controller.products.all[i], description);
            SubscriptionInfo subscriptionInfo = subscriptionManager.getSubscriptionInfo();

            if (controller.products.all[i].definition.id.Equals(Purchasing.SUB_DAILY_GIFT))
            {
                // The int cast truncates toward zero, so 3599.9 seconds becomes 3599. The TimeSpan
                // stored in StatesBuff keeps full precision.
                rubyIronSecond = (int)(subscriptionInfo.getRemainingTime().TotalSeconds);
                StatesBuff.RUBY_IRON_SUBSCRIP_REMAIN_BY_GOOGLE = subscriptionInfo.getRemainingTime();
            }
            else if (controller.products.all[i].definition.id.Equals(Purchasing.SUB_PRESTIGE_BUFF))
            {
                soulSecond = (int)(subscriptionInfo.getRemainingTime().TotalSeconds);
                StatesBuff.SOUL_SUBSCRIP_REMAIN_BY_GOOGLE = subscriptionInfo.getRemainingTime();
            }
        }

        // These setters run only once init has completed, and each receives 0 when no receipt was
        // found for its subscription.
        StatesBuff.SetSoulRemainTime(soulSecond);
        StatesBuff.SetRubyIronRemainTime(rubyIronSecond);
    }
}
