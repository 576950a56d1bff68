/*
 * Drives a four-tab shop screen. At start it instantiates one row prefab for each entry of the
 * item, ruby, package and period catalogs (some package entries are skipped) under each tab's
 * content object, lays the rows out in a vertical column, and then moves rows into priority order
 * by tag or category. SetSubTapUI shows one scroll view, swaps the tab sprites and refreshes
 * state. While building, it keeps the rows that need live updates (ad cooldowns, teleport, two
 * subscriptions) in fields, and the UI_Update methods forward refresh calls to them. Each list
 * array stays null until built, and methods that need a list build it on demand.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GPresto;

public class Shop_GameObject : MonoBehaviour
{
    /// <summary>
    /// Scroll views for the four sub-tabs; SetSubTapUI hides all of them and then activates exactly
    /// one.
    /// </summary>
    public GameObject ScrPackage;
    public GameObject ScrItem;
    public GameObject ScrRuby;
    public GameObject ScrPeriod;

    public GameObject TapButton;

    /// <summary>
    /// Content parents for the rows. Each one's height is resized to fit its rows, and half its
    /// width gives the rows' x position.
    /// </summary>
    public GameObject TapPackage;
    public GameObject TapItem;
    public GameObject TapRuby;
    public GameObject TapPeriod;

    /// <summary>
    /// Row prefabs. The prefab's height sets the content height, while each instance's own height
    /// sets the spacing between slots.
    /// </summary>
    public GameObject PrefPackage;
    public GameObject PrefItem;
    public GameObject PrefRuby;
    public GameObject PrefPeriod;

    /// <summary>
    /// Per-tab background and icon images, indexed by sub-tab number. TapIcon must be at least as
    /// long as TapBg, because SetSubTapUI indexes both with the same counter.
    /// </summary>
    public Image[] TapBg;
    public Image[] TapIcon;

    /// <summary>
    /// Selected sub-tab index. The cooldown forwarders read it so that only rows on the visible tab
    /// are refreshed; OnEnable and Start both reset it to 0.
    /// </summary>
    private int CURRENT_SUB_TAP = 1;

	/// <summary>
	/// Rows remembered while the lists are built, for targeted refreshes. Each stays null if its
	/// list is not built yet or no catalog entry matches; when several entries match, the last one
	/// built wins.
	/// </summary>
	GameObject AdsCoolSpeed;
	GameObject AdsCoolStats;
	GameObject AdsCoolSkill;
	GameObject AdsCoolGold;
	GameObject AdsCoolRuby;
	GameObject CoolTeleport;
    GameObject SubscriptionSoulMultply;
    GameObject SubscriptionRubyAndIron;

	/// <summary>
	/// Instantiated rows per tab. Null means not built yet, and InitShop* and the Update methods
	/// use this to decide whether to build or to refresh.
	/// </summary>
	GameObject[] ItemList = null;
	GameObject[] RubyList = null;
	GameObject[] PackageList = null;
    GameObject[] PeriodList = null;

    // Use this for initialization
    void OnEnable()
    {
		// Unity runs OnEnable before Start on first activation, so this first call can happen
		// before the lists exist. The methods it reaches either build a list lazily or skip null
		// row references.
		SetSubTapUI (0);
		TapButton.SetActive (true);

        // The flag is consumed here, so a purchase callback triggers one full refresh of the lists
        // on the next enable.
        if (Shop.CALL_BACK_PURCHASING) {
            Shop.CALL_BACK_PURCHASING = false;
            UpdateLanguage();
        }
    }

    void Start()
    {
        // Each InitShop* returns at once if its list already exists, for instance when SetSubTapUI
        // in OnEnable has already built the item or period list.
        InitShopItem();
        InitShopRuby();
        InitShopPackage();
        InitShopPeriod();

        SetSubTapUI(0);
    }

    void OnDisable()
    {
        // Unity's overloaded bool check also treats a destroyed object as false.
        if (TapButton)
            TapButton.SetActive(false);
    }

    public void SetSubTapUI(int subTab = 0)
    {
        // subTab must be a valid index into TapBg, since every switch branch writes TapBg[subTab].
        // A value that matches no case still shows the package view through the default branch.
        CURRENT_SUB_TAP = subTab;

        ScrPackage.SetActive(false);
        ScrItem.SetActive(false);
        ScrRuby.SetActive(false);
        ScrPeriod.SetActive(false);

        // Inactive tabs get the inactive background and icon here. The active tab only gets its
        // icon; its background comes from the switch below, which picks a per-tab entry of
        // BgTownSkillActive.
        for (int i = 0; i < TapBg.Length; i++)
        {
            if (i == CURRENT_SUB_TAP)
            {
                TapIcon[CURRENT_SUB_TAP].sprite = SpriteManager.Instance.IconShopTabActive[CURRENT_SUB_TAP];
            }
            else
            {
                TapBg[i].sprite = SpriteManager.Instance.BgTownSkillInactive;
                TapIcon[i].sprite = SpriteManager.Instance.IconShopTabInactive[i];
            }
        }

        switch (CURRENT_SUB_TAP)
        {
            case (int)ShopState.SUB_ITEM:
                ScrItem.SetActive(true);
                TapBg[CURRENT_SUB_TAP].sprite = SpriteManager.Instance.BgTownSkillActive[2];
                // Refreshes the teleport row, or builds the item list if it does not exist yet.
                UpdateStageWarp();
                break;
            case (int)ShopState.SUB_PACKAGE:
                ScrPackage.SetActive(true);
                TapBg[CURRENT_SUB_TAP].sprite = SpriteManager.Instance.BgTownSkillActive[0];
                break;
            case (int)ShopState.SUB_RUBY:
                ScrRuby.SetActive(true);
                TapBg[CURRENT_SUB_TAP].sprite = SpriteManager.Instance.BgTownSkillActive[3];
                break;
            case (int)ShopState.SUB_PERIOD:
                ScrPeriod.SetActive(true);
                TapBg[CURRENT_SUB_TAP].sprite = SpriteManager.Instance.BgTownSkillActive[1];
                // Does the same for the two subscription rows, building the period list on demand.
                UpdateSubSoul();
                UpdateSubRubyAndIron();
                break;
            default:
                ScrPackage.SetActive(true);
                TapBg[CURRENT_SUB_TAP].sprite = SpriteManager.Instance.BgTownSkillActive[0];
                break;
        }

		// Runs after CURRENT_SUB_TAP is set because the cooldown forwarders only act when their
		// tab is selected, so rows catch up as soon as their tab becomes visible.
		UI_UpdateStateChange ();
		UI_UpdateCoolTimeState ();
    }

    public void Link_Period()
    {
        // Opens sub-tab 3 and scrolls its view to the top; in ScrollRect a normalized vertical
        // position of 1 is the top.
        SetSubTapUI(3);
        ScrPeriod.GetComponent<ScrollRect>().verticalNormalizedPosition = 1;
    }

    /// <summary>
    /// Brings every tab's rows up to date. A list that does not exist yet is built; otherwise each
    /// existing row is re-initialized with its same index so it reloads its display. Packages are
    /// instead destroyed and rebuilt, so the set of skipped packages is re-evaluated from the
    /// current ONCE_ flags.
    /// </summary>
    public void UpdateLanguage()
    {
        if (ItemList == null)
            InitShopItem();
        else
        {
            for (int i = 0; i < ItemList.Length; i++)
                ItemList[i].GetComponent<ShopItemDetailList>().InitSetIndex(i);
        }

        if (RubyList == null)
            InitShopRuby();
        else
        {
            for (int i = 0; i < RubyList.Length; i++)
                RubyList[i].GetComponent<ShopRubyDetailList>().InitSetIndex(i);
        }

        if (PackageList == null)
            InitShopPackage();
        else
            InitShopPackage(true);

        if (PeriodList == null)
            InitShopPeriod();
        else
        {
            for (int i = 0; i < PeriodList.Length; i++)
                PeriodList[i].GetComponent<ShopPeriodDetailList>().InitSetIndex(i);
        }
    }

    /// <summary>
    /// Builds the item rows once, in two steps. The first loop records one slot position per row in
    /// creation order. The later passes then fill those slots by priority: HOT rows first, then
    /// COOL_SPEED, then COOL_GOLD, then the rest, each group in catalog order. The four conditions
    /// are mutually exclusive and together cover every row, so each row gets exactly one slot.
    /// </summary>
    void InitShopItem()
    {
        if (ItemList != null)
            return;

		float fMove =0;
		// Rows are centred horizontally: x is half the content width.
		float fCenter = TapItem.GetComponent<RectTransform> ().rect.width / 2f;

		ItemList = new GameObject[Shop.DIC_ITEM.Count];

		List<Vector3> sortList = new List<Vector3>();
		sortList.Clear();

		// Content height is (prefab height + 10) per row plus 20. For a 100-unit prefab and 3 rows
		// that is 110 × 3 + 20 = 350.
		TapItem.GetComponent<RectTransform> ().sizeDelta = new Vector2 (TapItem.GetComponent<RectTransform> ().sizeDelta.x, ((PrefItem.GetComponent<RectTransform> ().sizeDelta.y + 10) * Shop.DIC_ITEM.Count) + 20);

		// Slot y values start 10 below the top and step down by each row's height plus 10, giving
		// -10, -120, -230 for 100-unit rows.
		fMove = 10;

		for (int i = 0; i < Shop.DIC_ITEM.Count; i++) {
			// Rows are created at the origin and only get their real position in the sorting
			// passes below.
			ItemList [i] = Instantiate (PrefItem, new Vector3 (0f, 0f, 0f), Quaternion.identity, TapItem.transform);
			sortList.Add (new Vector3 (fCenter, fMove * -1f, 0f));
			fMove += ItemList [i].GetComponent<RectTransform>().sizeDelta.y + 10;

			// Binds the row to catalog entry i; the passes below read that entry back through
			// GetDicIndex.
			ItemList [i].GetComponent<ShopItemDetailList> ().InitSetIndex (i);

			// Two kinds of rows are kept for targeted refreshes: buy-type-0 rows in the four
			// cooldown categories, and the teleport row for other buy types.
			if (Shop.DIC_ITEM [i].GetBuyType () == 0) {
				if(Shop.DIC_ITEM[i].GetCategory() == (int)ShopState.ItemCategory.COOL_SPEED) {
					AdsCoolSpeed = ItemList [i];
				}
				else if(Shop.DIC_ITEM[i].GetCategory() == (int)ShopState.ItemCategory.COOL_STATS) {
					AdsCoolStats = ItemList [i];
				}
				else if(Shop.DIC_ITEM[i].GetCategory() == (int)ShopState.ItemCategory.COOL_SKILL) {
					AdsCoolSkill = ItemList [i];
				}
				else if(Shop.DIC_ITEM[i].GetCategory() == (int)ShopState.ItemCategory.COOL_GOLD) {
					AdsCoolGold = ItemList [i];
				}				
			}
			else {
				if (Shop.DIC_ITEM [i].GetCategory () == (int)ShopState.ItemCategory.COOL_TELEPORT)
					CoolTeleport = ItemList [i];
			}
		}

        // Tags
        int nCount = 0;

        // Each pass takes the next unused slot; the sortList.Count > nCount check keeps nCount
        // within the slot list.
        for (int i = 0; i < ItemList.Length; i++)
        {
            if (Shop.DIC_ITEM[ItemList[i].GetComponent<ShopItemDetailList>().GetDicIndex()].GetTag() == (int)ShopTagState.HOT && sortList.Count > nCount)
            {
                ItemList[i].transform.localPosition = sortList[nCount];
                nCount++;
            }
        }

        for (int i = 0; i < ItemList.Length; i++)
        {
            if (Shop.DIC_ITEM[ItemList[i].GetComponent<ShopItemDetailList>().GetDicIndex()].GetCategory() == (int)ShopState.ItemCategory.COOL_SPEED && Shop.DIC_ITEM[ItemList[i].GetComponent<ShopItemDetailList>().GetDicIndex()].GetTag() != (int)ShopTagState.HOT && sortList.Count > nCount)
            {
                ItemList[i].transform.localPosition = sortList[nCount];
                nCount++;
            }
        }

        for (int i = 0; i < ItemList.Length; i++)
        {
            if (Shop.DIC_ITEM[ItemList[i].GetComponent<ShopItemDetailList>().GetDicIndex()].GetCategory() == (int)ShopState.ItemCategory.COOL_GOLD &&
                Shop.DIC_ITEM[ItemList[i].GetComponent<ShopItemDetailList>().GetDicIndex()].GetCategory() != (int)ShopState.ItemCategory.COOL_SPEED && Shop.DIC_ITEM[ItemList[i].GetComponent<ShopItemDetailList>().GetDicIndex()].GetTag() != (int)ShopTagState.HOT && sortList.Count > nCount)
            {
                ItemList[i].transform.localPosition = sortList[nCount];
                nCount++;
            }
        }

        for (int i = 0; i < ItemList.Length; i++)
        {
            if (Shop.DIC_ITEM[ItemList[i].GetComponent<ShopItemDetailList>().GetDicIndex()].GetCategory() != (int)ShopState.ItemCategory.COOL_GOLD &&
                Shop.DIC_ITEM[ItemList[i].GetComponent<ShopItemDetailList>().GetDicIndex()].GetCategory() != (int)ShopState.ItemCategory.COOL_SPEED && Shop.DIC_ITEM[ItemList[i].GetComponent<ShopItemDetailList>().GetDicIndex()].GetTag() != (int)ShopTagState.HOT && sortList.Count > nCount)
            {
                ItemList[i].transform.localPosition = sortList[nCount];
                nCount++;
            }
        }
    }

    /// <summary>
    /// Builds the ruby rows once. Each row goes directly to its slot in creation order, and HOT
    /// rows are then moved to the top.
    /// </summary>
    void InitShopRuby()
    {
        if (RubyList != null)
            return;

		float fMove =0;
		float fCenter = TapRuby.GetComponent<RectTransform> ().rect.width / 2f;

		RubyList = new GameObject[Shop.DIC_RUBY.Count];

		Vector3 oldVec;

		TapRuby.GetComponent<RectTransform> ().sizeDelta = new Vector2 (TapRuby.GetComponent<RectTransform> ().sizeDelta.x, ((PrefRuby.GetComponent<RectTransform> ().sizeDelta.y + 10) * Shop.DIC_RUBY.Count) + 20);

		fMove = 10;

		for (int i = 0; i < Shop.DIC_RUBY.Count; i++) {
			RubyList [i] = Instantiate (PrefRuby, new Vector3 (0f, 0f, 0f), Quaternion.identity, TapRuby.transform);
			RubyList [i].transform.localPosition = new Vector3 (fCenter, -1f * fMove, 0f);
			fMove += RubyList [i].GetComponent<RectTransform>().sizeDelta.y + 10;

			RubyList [i].GetComponent<ShopRubyDetailList> ().InitSetIndex (i);

			// The ad-purchasable ruby row is kept for cooldown refreshes.
			if (Shop.DIC_RUBY [i].GetBuyType () == (int)ShopState.BuyType.ADS) {
				AdsCoolRuby = RubyList [i];
			}

			// A HOT row at index i takes the position held by row 0, while rows 0 to i-1 each move
			// to the next row's position, one slot down. With three rows and only row 2 HOT, rows
			// 0 and 1 end in slots 1 and 2 and row 2 in slot 0. A HOT row 0 already sits at the
			// top, so it is left alone.
			if (Shop.DIC_RUBY [i].GetTag () == (int)ShopTagState.HOT) {
				if (i != 0) {
					oldVec = RubyList [0].transform.localPosition;

					for (int j = 0; j < i; j++) {
						RubyList [j].transform.localPosition = RubyList [j + 1].transform.localPosition;
					}
				
					RubyList [i].transform.localPosition = oldVec;
				}
			}
		}
    }

    /// <summary>
    /// With needReset, the existing package rows are destroyed and the list is rebuilt; otherwise
    /// an existing list is kept. Rows are ordered HOT, then POPULAR, then SALE, then the rest, each
    /// group in catalog order.
    /// </summary>
    public void InitShopPackage(bool needReset = false)
    {
        if (needReset)
        {
            for(int i = 0; i < PackageList.Length; i++)
            {
                if(PackageList[i] != null)
                    Destroy(PackageList[i]);
            }

            PackageList = null;
        }
        else
        {
            if (PackageList != null)
                return;
        }

        float fMove = 0;
        float fCenter = TapPackage.GetComponent<RectTransform>().rect.width / 2f;

        // Row count is the catalog size minus 1 for index 6, which is always skipped, minus 1 for
        // each set ONCE_ flag. With 12 entries and ONCE_STARTER and ONCE_WEST set, that is 12 - 1
        // - 2 = 9 rows, matching the 9 indices left after skipping 0, 5 and 6. This count has to
        // agree with the skip rule below for PackageList[nCount] to stay in range.
        int nIndex = (Shop.DIC_PACKAGE.Count - 1);
        if (Shop.ONCE_STARTER)
            nIndex--;
        if (Shop.ONCE_WEST)
            nIndex--;
        if (Shop.ONCE_FACE1811)
            nIndex--;
        if (Shop.ONCE_FACE1902)
            nIndex--;

		PackageList = new GameObject[nIndex];

		List<Vector3> sortList = new List<Vector3>();
		sortList.Clear();

		TapPackage.GetComponent<RectTransform> ().sizeDelta = new Vector2 (TapPackage.GetComponent<RectTransform> ().sizeDelta.x, ((PrefPackage.GetComponent<RectTransform> ().sizeDelta.y + 10) * nIndex) + 20);

		fMove = 10;

        int nCount = 0;

        for (int i = 0; i < Shop.DIC_PACKAGE.Count; i++)
        {
            // Index 6 is always skipped; indices 0, 5, 7 and 10 are skipped when their matching
            // ONCE_ flag is set.
            if( (Shop.ONCE_STARTER && i == 0) || (Shop.ONCE_WEST && i == 5) || (Shop.ONCE_FACE1811 && i == 7) || (i == 6) || (Shop.ONCE_FACE1902 && i == 10))
                continue;

            PackageList[nCount] = Instantiate(PrefPackage, new Vector3(0f, 0f, 0f), Quaternion.identity, TapPackage.transform);
            sortList.Add(new Vector3(fCenter, fMove * -1f, 0f));
            fMove += PackageList[nCount].GetComponent<RectTransform>().sizeDelta.y + 10;

            // The row gets catalog index i, not its list position nCount, which is why the tag
            // passes look the entry up through GetDicIndex.
            PackageList[nCount].GetComponent<ShopPackageDetailList>().InitSetIndex(i);

            nCount++;
        }

        // nCount is reused here as the slot cursor for the tag passes.
        nCount = 0;
        // Tags
        for (int i = 0; i < PackageList.Length; i++)
        {
            if (Shop.DIC_PACKAGE[PackageList[i].GetComponent<ShopPackageDetailList>().GetDicIndex()].GetTag() == (int)ShopTagState.HOT && sortList.Count > nCount)
            {
                PackageList[i].transform.localPosition = sortList[nCount];
                nCount++;
            }
        }

        for (int i = 0; i < PackageList.Length; i++)
        {
            if (Shop.DIC_PACKAGE[PackageList[i].GetComponent<ShopPackageDetailList>().GetDicIndex()].GetTag() == (int)ShopTagState.POPULAR && sortList.Count > nCount)
            {
                PackageList[i].transform.localPosition = sortList[nCount];
                nCount++;
            }
        }

        for (int i = 0; i < PackageList.Length; i++)
        {
            if (Shop.DIC_PACKAGE[PackageList[i].GetComponent<ShopPackageDetailList>().GetDicIndex()].GetTag() == (int)ShopTagState.SALE && sortList.Count > nCount)
            {
                PackageList[i].transform.localPosition = sortList[nCount];
                nCount++;
            }
        }

        for (int i = 0; i < PackageList.Length; i++)
        {
            if (Shop.DIC_PACKAGE[PackageList[i].GetComponent<ShopPackageDetailList>().GetDicIndex()].GetTag() != (int)ShopTagState.HOT && Shop.DIC_PACKAGE[PackageList[i].GetComponent<ShopPackageDetailList>().GetDicIndex()].GetTag() != (int)ShopTagState.POPULAR
                && Shop.DIC_PACKAGE[PackageList[i].GetComponent<ShopPackageDetailList>().GetDicIndex()].GetTag() != (int)ShopTagState.SALE && sortList.Count > nCount)
            {
                PackageList[i].transform.localPosition = sortList[nCount];
                nCount++;
            }
        }
        
    }

    /// <summary>
    /// Builds the period rows once, using the same slot layout as items and the HOT, POPULAR, SALE,
    /// rest order used for packages.
    /// </summary>
    void InitShopPeriod()
    {
        if (PeriodList != null)
            return;

        float fMove = 0;
        float fCenter = TapPeriod.GetComponent<RectTransform>().rect.width / 2f;

        PeriodList = new GameObject[Shop.DIC_PERIOD.Count];


        List<Vector3> sortList = new List<Vector3>();
        sortList.Clear();


        TapPeriod.GetComponent<RectTransform>().sizeDelta = new Vector2(TapPeriod.GetComponent<RectTransform>().sizeDelta.x, ((PrefPeriod.GetComponent<RectTransform>().sizeDelta.y + 10) * Shop.DIC_PERIOD.Count) + 20);

        fMove = 10;

        for (int i = 0; i < Shop.DIC_PERIOD.Count; i++)
        {
            PeriodList[i] = Instantiate(PrefPeriod, new Vector3(0f, 0f, 0f), Quaternion.identity, TapPeriod.transform);
            sortList.Add(new Vector3(fCenter, fMove * -1f, 0f));
            fMove += PeriodList[i].GetComponent<RectTransform>().sizeDelta.y + 10;

            PeriodList[i].GetComponent<ShopPeriodDetailList>().InitSetIndex(i);

            // Subscription rows with sequence 4 and 5 are kept for UpdateSubRubyAndIron and
            // UpdateSubSoul.
            if (Shop.DIC_PERIOD[i].GetInapp() == ShopState.INAPP_SUBSCRIPTION)
            {
                if (Shop.DIC_PERIOD[i].GetSeq() == 4)
                {
                    SubscriptionRubyAndIron = PeriodList[i];
                }
                else if (Shop.DIC_PERIOD[i].GetSeq() == 5)
                {
                    SubscriptionSoulMultply = PeriodList[i];
                }
            }
        }


        // Tags
        int nCount = 0;

        for (int i = 0; i < PeriodList.Length; i++)
        {
            if (Shop.DIC_PERIOD[PeriodList[i].GetComponent<ShopPeriodDetailList>().GetDicIndex()].GetTag() == (int)ShopTagState.HOT && sortList.Count > nCount)
            {
                PeriodList[i].transform.localPosition = sortList[nCount];
                nCount++;
            }
        }

        for (int i = 0; i < PeriodList.Length; i++)
        {
            if (Shop.DIC_PERIOD[PeriodList[i].GetComponent<ShopPeriodDetailList>().GetDicIndex()].GetTag() == (int)ShopTagState.POPULAR && sortList.Count > nCount)
            {
                PeriodList[i].transform.localPosition = sortList[nCount];
                nCount++;
            }
        }

        for (int i = 0; i < PeriodList.Length; i++)
        {
            if (Shop.DIC_PERIOD[PeriodList[i].GetComponent<ShopPeriodDetailList>().GetDicIndex()].GetTag() == (int)ShopTagState.SALE && sortList.Count > nCount)
            {
                PeriodList[i].transform.localPosition = sortList[nCount];
                nCount++;
            }
        }

        for (int i = 0; i < PeriodList.Length; i++)
        {
            if (Shop.DIC_PERIOD[PeriodList[i].GetComponent<ShopPeriodDetailList>().GetDicIndex()].GetTag() != (int)ShopTagState.HOT && Shop.DIC_PERIOD[PeriodList[i].GetComponent<ShopPeriodDetailList>().GetDicIndex()].GetTag() != (int)ShopTagState.POPULAR
                && Shop.DIC_PERIOD[PeriodList[i].GetComponent<ShopPeriodDetailList>().GetDicIndex()].GetTag() != (int)ShopTagState.SALE && sortList.Count > nCount)
            {
                PeriodList[i].transform.localPosition = sortList[nCount];
                nCount++;
            }
        }
    }

    /// <summary>
    /// If the item list is missing it is built now; otherwise only the teleport row is refreshed.
    /// </summary>
    public void UpdateStageWarp()
    {
        if (ItemList == null)
            InitShopItem();
        else
        {
            if (CoolTeleport != null)
                CoolTeleport.GetComponent<ShopItemDetailList>().UI_UpdateStateChange();
        }
    }

    void UpdateSubSoul()
    {
        if (PeriodList == null)
            InitShopPeriod();
        else
        {
            if (SubscriptionSoulMultply != null)
                SubscriptionSoulMultply.GetComponent<ShopPeriodDetailList>().UI_UpdateStateChange();
        }

    }
    void UpdateSubRubyAndIron()
    {
        if (PeriodList == null)
            InitShopPeriod();
        else
        {
            if (SubscriptionRubyAndIron != null)
                SubscriptionRubyAndIron.GetComponent<ShopPeriodDetailList>().UI_UpdateStateChange();

        }
    }

    /// <summary>
    /// Refreshes every remembered row regardless of the selected tab; rows that are not built yet
    /// are null and skipped.
    /// </summary>
    public void UI_UpdateStateChange()
    {
		if (AdsCoolSpeed != null)
			AdsCoolSpeed.GetComponent<ShopItemDetailList> ().UI_UpdateStateChange ();

		if (AdsCoolStats != null)
			AdsCoolStats.GetComponent<ShopItemDetailList> ().UI_UpdateStateChange ();

		if (AdsCoolSkill != null)
			AdsCoolSkill.GetComponent<ShopItemDetailList> ().UI_UpdateStateChange ();

		if (AdsCoolGold != null)
			AdsCoolGold.GetComponent<ShopItemDetailList> ().UI_UpdateStateChange ();

		if (AdsCoolRuby != null)
			AdsCoolRuby.GetComponent<ShopRubyDetailList> ().UI_UpdateStateChange ();

		if (CoolTeleport != null)
			CoolTeleport.GetComponent<ShopItemDetailList> ().UI_UpdateStateChange ();

        if (SubscriptionSoulMultply != null)
            SubscriptionSoulMultply.GetComponent<ShopPeriodDetailList>().UI_UpdateStateChange();

        if (SubscriptionRubyAndIron != null)
            SubscriptionRubyAndIron.GetComponent<ShopPeriodDetailList>().UI_UpdateStateChange();
    }

    /// <summary>
    /// Each forwarder below acts only when its row's tab is selected: the ruby tab for the ruby
    /// row, the item tab for the others.
    /// </summary>
    public void UI_UpdateCoolTimeState()
    {
		UI_UpdateSpeedCoolTime ();
		UI_UpdateStatsCoolTime ();
		UI_UpdateSkillCoolTime ();
		UI_UpdateGoldCoolTime ();
		UI_UpdateRubyCoolTime ();
		UI_UpdateTeleportCoolTime ();
    }

	public void UI_UpdateSpeedCoolTime()
	{
		if (CURRENT_SUB_TAP == (int)ShopState.SUB_ITEM && AdsCoolSpeed != null)
			AdsCoolSpeed.GetComponent<ShopItemDetailList> ().UI_UpdateSpeedCoolTime ();
	}

	public void UI_UpdateStatsCoolTime()
	{
		if (CURRENT_SUB_TAP == (int)ShopState.SUB_ITEM && AdsCoolStats != null)
			AdsCoolStats.GetComponent<ShopItemDetailList> ().UI_UpdateStatsCoolTime ();
    }

	public void UI_UpdateSkillCoolTime()
	{
		if (CURRENT_SUB_TAP == (int)ShopState.SUB_ITEM && AdsCoolSkill != null)
			AdsCoolSkill.GetComponent<ShopItemDetailList> ().UI_UpdateSkillCoolTime ();
	}

	public void UI_UpdateGoldCoolTime()
	{
		if (CURRENT_SUB_TAP == (int)ShopState.SUB_ITEM && AdsCoolGold != null)
			AdsCoolGold.GetComponent<ShopItemDetailList> ().UI_UpdateGoldCoolTime ();
	}

	public void UI_UpdateRubyCoolTime()
	{
		if (CURRENT_SUB_TAP == (int)ShopState.SUB_RUBY && AdsCoolRuby != null)
			AdsCoolRuby.GetComponent<ShopRubyDetailList> ().UI_UpdateRubyCoolTime ();
	}

	public void UI_UpdateTeleportCoolTime()
	{
		if (CURRENT_SUB_TAP == (int)ShopState.SUB_ITEM && CoolTeleport != null)
			CoolTeleport.GetComponent<ShopItemDetailList> ().UI_UpdateTeleportCoolTime ();
	}

    public void UI_UpdateSubSoulCoolTime()
    {
        if (CURRENT_SUB_TAP == (int)ShopState.SUB_ITEM && SubscriptionSoulMultply != null)
            SubscriptionSoulMultply.GetComponent<ShopPeriodDetailList>().UI_UpdateStateChange();
    }
    public void UI_UpdateSubRubyAndIronCoolTime()
    {
        if (CURRENT_SUB_TAP == (int)ShopState.SUB_ITEM && SubscriptionRubyAndIron != null)
            SubscriptionRubyAndIron.GetComponent<ShopPeriodDetailList>().UI_UpdateStateChange();
    }
}
