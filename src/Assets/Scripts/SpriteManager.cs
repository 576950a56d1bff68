using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Spine.Unity;
using UnityEngine;

// UI와 전투에서 쓰는 스프라이트 모음.
// 그림 리소스가 없으므로 요청한 이름(필드 이름, 배열은 필드 이름_인덱스)의 리소스를 Resources 에서 불러 캐시한다.
public class SpriteManager : Singleton<SpriteManager>
{
    readonly Dictionary<string, System.Array> arrays = new Dictionary<string, System.Array>();

    // Resources 가 이름마다 같은 (빈) 리소스를 돌려준다
    T One<T>([CallerMemberName] string name = null) where T : Object
    {
        return Resources.Load<T>(name);
    }

    // 배열 : 인덱스가 나오는 테이블 크기만큼 채운다 (테이블이 커지면 다시 채움)
    T[] Many<T>(int size, [CallerMemberName] string name = null) where T : Object
    {
        System.Array arr;
        if (!arrays.TryGetValue(name, out arr) || arr.Length < size)
        {
            T[] filled = new T[size];
            for (int i = 0; i < size; i++)
                filled[i] = One<T>(name + "_" + i);
            arrays[name] = arr = filled;
        }
        return (T[])arr;
    }

    // 몬스터 도감 인덱스 범위
    static int MonsterCount
    {
        get
        {
            int count = LanguageData.MONSTER_COUNT_TOTAL + LanguageData.BOSS_COUNT_TOTAL + LanguageData.MINION_COUNT_TOTAL;
            count = System.Math.Max(count, Monster.DIC_MAX);
            foreach (int key in Monster.DIC_HERO.Keys)
                count = System.Math.Max(count, key + 1);
            return count;
        }
    }

    static int MonsterAttrCount(System.Func<MonsterBase, int> attr, int min)
    {
        foreach (MonsterBase m in Monster.DIC_HERO.Values)
            min = System.Math.Max(min, attr(m) + 1);
        return min;
    }

    static int RelicsCount
    {
        get
        {
            int count = System.Math.Max(LanguageData.RELICS_COUNT_TOTAL, Relic.DIC_MAX);
            foreach (RelicBase r in Relic.DIC_RELIC.Values)
                count = System.Math.Max(count, r.SEQ + 1);
            return count;
        }
    }

    // 몬스터
    public Sprite[] PortaitNormal => Many<Sprite>(MonsterCount);
    public Sprite[] PortaitUp => Many<Sprite>(MonsterCount);
    public Sprite[] PortaitSimpleNormal => Many<Sprite>(MonsterCount);
    public Sprite[] PortaitSimpleUp => Many<Sprite>(MonsterCount);
    public SkeletonDataAsset[] SkletonData => Many<SkeletonDataAsset>(MonsterCount);
    public Sprite[] KindBg => Many<Sprite>(MonsterAttrCount(m => m.BASE_CATEGORY, 4));
    public Sprite[] KindIcon => Many<Sprite>(MonsterAttrCount(m => m.BASE_CATEGORY, 4));
    public Sprite[] ClassIcon => Many<Sprite>(MonsterAttrCount(m => m.BASE_CLASS_TYPE, 5));
    public Sprite[] CountryFlag => Many<Sprite>(System.Math.Max(LanguageData.NATION_COUNT_TOTAL, MonsterAttrCount(m => m.BASE_NATION, 1)));
    public Sprite[] StarIcon => Many<Sprite>(10);
    public RuntimeAnimatorController[] ConditionAni => Many<RuntimeAnimatorController>(16);
    public Sprite HpBarPlayer => One<Sprite>();
    public Sprite HpBarEnemy => One<Sprite>();

    // 유물
    public Sprite[] RelicsIcon => Many<Sprite>(RelicsCount);

    // 장비
    public Sprite[] IconEquipment => Many<Sprite>(3);
    public Sprite[] IconEquipmentBig => Many<Sprite>(3);
    public Sprite[] IconEquipmentSimple => Many<Sprite>(3);
    public Sprite IconEquipmentEmpty => One<Sprite>();

    // 재화, 스탯
    public Sprite IconGold => One<Sprite>();
    public Sprite IconRuby => One<Sprite>();
    public Sprite IconSoul => One<Sprite>();
    public Sprite IconIron => One<Sprite>();
    public Sprite IconDiceTicket => One<Sprite>();
    public Sprite IconGoldForBooty => One<Sprite>();
    public Sprite IconRubyForBooty => One<Sprite>();
    public Sprite IconIronForBooty => One<Sprite>();
    public Sprite IconMonsterForShop => One<Sprite>();
    public Sprite IconRelicsForShop => One<Sprite>();
    public Sprite IconStatAtk => One<Sprite>();
    public Sprite IconStatHp => One<Sprite>();
    public Sprite IconStatMagic => One<Sprite>();
    public Sprite IconWorkMine => One<Sprite>();
    public Sprite IconWorkDungeon => One<Sprite>();
    public Sprite IconWorkTraining => One<Sprite>();

    // 버튼
    public Sprite ButtonGrayLarge => One<Sprite>();
    public Sprite ButtonGraySmall => One<Sprite>();
    public Sprite ButtonOrangeLarge => One<Sprite>();
    public Sprite ButtonRedLarge => One<Sprite>();
    public Sprite ButtonRedSmall => One<Sprite>();
    public Sprite ButtonPopupTabBright => One<Sprite>();
    public Sprite ButtonPopupTabDark => One<Sprite>();
    public Sprite ButtonQuickMenuPlus => One<Sprite>();
    public Sprite ButtonQuickMenuCancel => One<Sprite>();
    public Sprite[] GoldLvUpBtBgActiveBig => Many<Sprite>(4);
    public Sprite[] GoldLvUpBtBgInactiveBig => Many<Sprite>(4);
    public Sprite[] GoldLvUpBtBgActiveSmall => Many<Sprite>(4);
    public Sprite[] GoldLvUpBtBgInactiveSmall => Many<Sprite>(4);
    public Sprite[] GoldLvUpBtBgActiveMini => Many<Sprite>(4);
    public Sprite[] GoldLvUpBtBgInactiveMini => Many<Sprite>(4);
    public Sprite[] SoulLvUpBtBgActiveBig => Many<Sprite>(4);
    public Sprite[] SoulLvUpBtBgInactiveBig => Many<Sprite>(4);
    public Sprite[] SoulLvUpBtBgActiveSmall => Many<Sprite>(4);
    public Sprite[] SoulLvUpBtBgInactiveSmall => Many<Sprite>(4);

    // 상점
    public Sprite[] IconShopItem => Many<Sprite>(System.Math.Max(LanguageData.SHOP_ITEM_COUNT_TOTAL, Shop.DIC_ITEM.Count));
    public Sprite[] IconShopPackage => Many<Sprite>(System.Math.Max(LanguageData.SHOP_PACKAGE_COUNT_TOTAL, Shop.DIC_PACKAGE.Count));
    public Sprite[] IconShopPeriod => Many<Sprite>(System.Math.Max(LanguageData.SHOP_PERIOD_COUNT_TOTAL, Shop.DIC_PERIOD.Count));
    public Sprite[] IconShopTabActive => Many<Sprite>((int)Shop.TAB.MAX);
    public Sprite[] IconShopTabInactive => Many<Sprite>((int)Shop.TAB.MAX);
    public Sprite ShopRibbonRed => One<Sprite>();
    public Sprite ShopRibbonBlue => One<Sprite>();
    public Sprite ShopRibbonGreen => One<Sprite>();
    public Sprite ShopRibbonYellow => One<Sprite>();

    // 퀘스트, 업적
    public Sprite[] IconQuest => Many<Sprite>(LanguageData.QUEST_COUNT_TOTAL);
    public Sprite[] IconAchieve => Many<Sprite>(LanguageData.ACHIVE_COUNT_TOTAL);

    // 마을, 광산
    public Sprite[] BgMine => Many<Sprite>(2);
    public Sprite BgTxTownActive => One<Sprite>();
    public Sprite BgTxTownInactive => One<Sprite>();
    public Sprite[] BgTownSkillActive => Many<Sprite>(5);
    public Sprite BgTownSkillInactive => One<Sprite>();
    public Sprite[] IconTownSkillActive => Many<Sprite>(5);
    public Sprite[] IconTownSkillInactive => Many<Sprite>(5);
    public Sprite IconTownCountMain => One<Sprite>();
    public Sprite IconTownCountMine => One<Sprite>();
    public Sprite IconTownCountRelics => One<Sprite>();
    public Sprite IconTownCountContent => One<Sprite>();
    public Sprite IconTownCountTown => One<Sprite>();
    public Sprite IconTownCountGuild => One<Sprite>();
    public Sprite IconTownCountTraining => One<Sprite>();
    public Sprite IconTownCountSkillAcademy => One<Sprite>();
    public Sprite IconTownCountSmith => One<Sprite>();
    public Sprite IconTownCountDungeon => One<Sprite>();
}
