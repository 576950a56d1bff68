// The smithy (make, upgrade, sell equipment), equipping a monster and the skill academy, driven as a player's taps.
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("game")]
public class SmithyTests
{
    readonly GameFixture f;
    public SmithyTests(GameFixture fixture) { f = fixture; }

    Manager_Popup Pop => Singleton<Manager_Popup>.Instance;
    static ulong Iron => StatesResources.IRON;
    static ulong Ruby => StatesResources.RUBY;

    // the town's facility tab (the tutorial opens the smithy at its step LOCK_SMITH)
    void OpenTown(int subTap)
    {
        while (StatesCurrent.GetTutorialStep() < (int)TUTORIAL.STEP.LOCK_SMITH) Manager_Menu.Instance.tutorialManager.ClickTutorialSkip();
        f.Do("call Manager_Menu MainMenu_Buttom_Tap 3");
        f.Do("call MiddleBottom_Town SetSubTapUI " + subTap);
    }

    // iron and ruby for the test, in the game and in the server's store alike
    void Give(ulong iron, ulong ruby)
    {
        StatesResources.LoadIron(Iron + iron);
        StatesResources.LoadRuby(Ruby + ruby);
        f.Player["iron"] = Iron.ToString();
        f.Player["ruby"] = Ruby.ToString();
    }

    int Count(int type, int level) => StatesCurrent.EQUIPMENT_LIST_USER.Count(e => e.GetEquipmentType() == type && e.GetLevel() == level && e.GetMonsterServerIndex() == -1);

    string ironSent; // the server's iron right after the order: a stage change saves the iron not yet spent during the animation

    string Make(int type, int count)
    {
        Give(5 * (ulong)count, 0);
        f.Do("call Manager_Popup PopupOpen PopSmithManufact");
        f.Do("wait 1");
        f.Do("call PopSmithManufact SelectIcon " + type);
        for (int i = 1; i < count; i++) f.Do("call PopSmithManufact PlusManufactCount");
        f.Do("call PopSmithManufact CreateEquipment");
        ironSent = f.Player["iron"];
        f.Do("wait 5");
        string shown = f.Do("show PopSmithUpgradeSuccess");
        f.Do("call Manager_Popup PopupClose PopSmithUpgradeSuccess");
        f.Do("call Manager_Popup PopupClose PopSmithManufact");
        f.Do("wait 1");
        return shown;
    }

    // taps the cell of a list that holds the unequipped items of that type and level
    void Tap(ItemSelectGrids.ItemSelectGridSRIA list, int type, int level, string method = "SelectEquipment")
    {
        EquipmentDetailList cell = list.GetComponentsInChildren<EquipmentDetailList>().First(c => c.GetIndex()[0] != -1
            && StatesCurrent.EQUIPMENT_LIST_USER[c.GetIndex()[0]].GetEquipmentType() == type && StatesCurrent.EQUIPMENT_LIST_USER[c.GetIndex()[0]].GetLevel() == level);
        string path = cell.name;
        for (Transform t = cell.transform.parent; t.parent != null; t = t.parent) path = t.name + "/" + path;
        f.Do("call " + path + " " + method);
    }

    [Fact]
    public void MakeEquipmentSpendsIronAndStoresTheItems()
    {
        OpenTown(5);
        int wands = Count(2, 0), stored = f.Player.Equips.Count;
        ulong iron = Iron;
        Assert.Contains("Contet: " + LanguageData.NORMALGAME_TEXT[235], Make(2, 2));
        Assert.Equal(wands + 2, Count(2, 0));
        Assert.Equal(iron, Iron);
        Assert.Equal(stored + 2, f.Player.Equips.Count);
        Assert.Equal(Iron.ToString(), ironSent);
    }

    [Fact]
    public void UpgradeRaisesTheLeftItemAndUsesTheRightOne()
    {
        OpenTown(5);
        Make(1, 2);
        Give(0, 100);
        int shields = Count(1, 0), raised = Count(1, 1);
        ulong ruby = Ruby;
        f.Do("call Manager_Popup PopupOpen PopSmithUpgrade");
        f.Do("wait 1");
        Tap(Manager_Menu.Instance.SmithUpgrade_List, 1, 0);
        Assert.Contains("ProbMain: 100.0%", f.Do("show PopSmithUpgrade"));
        f.Do("call PopSmithUpgrade Upgrade 1");
        f.Do("wait 5");
        Assert.Equal((shields - 2, raised + 1, ruby - 100), (Count(1, 0), Count(1, 1), Ruby));
        Assert.Equal(raised + 1, f.Player.Equips.Values.Count(e => e.Type == 1 && e.Level == 1));
        Assert.Equal(Ruby.ToString(), f.Player["ruby"]);
        Assert.True(Pop.PopSmithUpgradeSuccess.activeSelf);
        f.Do("call Manager_Popup PopupClose PopSmithUpgradeSuccess");
        f.Do("call Manager_Popup PopupClose PopSmithUpgrade");
        f.Do("wait 1");
    }

    [Fact]
    public void SellGivesIronForTheChosenItems()
    {
        OpenTown(5);
        Make(0, 2);
        int swords = Count(0, 0), stored = f.Player.Equips.Count;
        ulong iron = Iron;
        f.Do("call TapSmithMain ClickSellCheckBox true");
        Tap(Manager_Menu.Instance.SmithMain_List, 0, 0);
        f.Do("call TapSmithMain ClickSellPlus");
        Assert.Contains("SellCount: 1/" + swords, f.Do("show TapSmithMain"));
        f.Do("call TapSmithMain ClickSell");
        f.Do("wait 1");
        f.Do("call Manager_Click ClickOkPopupTypeA");
        f.Do("wait 2");
        Assert.Equal((swords - 1, iron + 1), (Count(0, 0), Iron));
        Assert.Equal((stored - 1, Iron.ToString()), (f.Player.Equips.Count, f.Player["iron"]));
        f.Do("call TapSmithMain ClickSellCheckBox false");
    }

    [Fact]
    public void EquipAndUnequipAMonsterSlot()
    {
        OpenTown(5);
        Make(0, 1);
        f.Do("call Manager_Menu MainMenu_Buttom_Tap 0");
        f.Do("call MonsterDetailList_0 ClickMonsterInfo");
        f.Do("wait 1");
        MonsterUser monster = StatesCurrent.MONSTER_LIST[0];
        string atk = monster.GetStatStrAtkView();
        f.Do("call PopMonsterInfo SelectItemInMonster 2");
        f.Do("wait 1");
        Tap(Manager_Menu.Instance.EquipmentSelect_List, 0, 0);
        f.Do("wait 2");
        int equip = monster.GetEquipmentIndex(2);
        Assert.NotEqual(-1, equip);
        Assert.Equal(equip, f.Player.Monsters[monster.GetServerIndex()].Eq[2]);
        Assert.NotEqual(atk, monster.GetStatStrAtkView());
        f.Do("call PopMonsterInfo SelectItemInMonster 2");
        f.Do("wait 1");
        f.Do("call PopEquipmentSelect/EquipmentSelect_List/EquipmentDetailList_0 RemoveEquipment");
        f.Do("wait 2");
        Assert.Equal((-1, -1), (monster.GetEquipmentIndex(2), f.Player.Monsters[monster.GetServerIndex()].Eq[2]));
        Assert.Equal(-1, StatesCurrent.EQUIPMENT_LIST_USER[StatesCurrent.GetEquipmentListIndex(equip)].GetMonsterServerIndex());
        f.Do("call Manager_Popup PopupClose PopMonsterInfo");
        f.Do("wait 1");
    }

    [Fact]
    public void OpenAndUpgradeAMagicSkill()
    {
        OpenTown(4);
        f.Do("call TapSkillAcademy SetSubTapUI 3");
        int index = 3 * 5 + 2, level = StatesCurrent.SKILL_LIST[index].GetLevel();
        int price = StatesCurrent.SKILL_LIST[index].GetPrice();
        Give(0, (ulong)price);
        ulong ruby = Ruby;
        f.Do("call SkillList_2 ClickLevelUp");
        f.Do("wait 1");
        int[] values = Skill.DIC_SKILL[index].LEVEL;
        Assert.Contains("UpgradeValue: " + values[level] + "%", f.Do("show PopSkillUpgrade"));
        Assert.Contains("CurrentValue: " + (level == 0 ? 0 : values[level - 1]) + "%", f.Do("show PopSkillUpgrade"));
        f.Do("call Manager_Click ClickSkillLevelUp");
        f.Do("wait 2");
        Assert.Equal(level + 1, StatesCurrent.SKILL_LIST[index].GetLevel());
        Assert.Equal(ruby - (ulong)price, Ruby);
        Assert.Equal((level + 1, Ruby.ToString()), (f.Player.Skills[index], f.Player["ruby"]));
        Assert.Contains("SkillLv: Lv. " + (level + 1), f.Do("show SkillList_2"));
    }

    // a failed try raises the bonus of that item alone, up to the level's cap
    [Fact]
    public void FailedTriesStackOnTheItemItself()
    {
        EquipmentUser tried = EquipmentUser.CreateToLoad(0, 9001, -1, 1, 0), other = EquipmentUser.CreateToLoad(0, 9002, -1, 1, 0);
        EquipmentBase table = Equipment.DIC_EQUIPMENT[1];
        tried.TryUpgrade(false);
        tried.TryUpgrade(false);
        Assert.Equal((2, 2 * table.BONUSSTACK, 0f), (tried.GetUpgradeCount(), tried.GetProbBonus(), other.GetProbBonus()));
        for (int i = 0; i < table.STACK_MAX_TRY; i++) tried.TryUpgrade(false);
        Assert.Equal(table.STACK_MAX_TRY * table.BONUSSTACK, tried.GetProbBonus());
        tried.TryUpgrade(true);
        Assert.Equal((2, 0), (tried.GetLevel(), tried.GetUpgradeCount()));
    }

    // what the player is told instead: no iron, no pair chosen, no ruby for an upgrade or a skill
    [Fact]
    public void RefusalsLeaveTheStateAlone()
    {
        OpenTown(5);
        StatesResources.LoadIron(4);
        int items = StatesCurrent.EQUIPMENT_LIST_USER.Count;
        f.Do("call Manager_Popup PopupOpen PopSmithManufact");
        f.Do("wait 1");
        f.Do("call PopSmithManufact CreateEquipment");
        f.Do("wait 1");
        Assert.Equal((103, items), (Pop.PopTypeB.GetComponent<PopupState>().GetState(), StatesCurrent.EQUIPMENT_LIST_USER.Count));
        f.Do("call Manager_Popup PopupClose PopTypeB");
        f.Do("call Manager_Popup PopupClose PopSmithManufact");
        f.Do("wait 1");
        Make(2, 2);
        f.Do("call Manager_Popup PopupOpen PopSmithUpgrade");
        f.Do("wait 1");
        f.Do("call PopSmithUpgrade Upgrade 1");
        f.Do("wait 1");
        Assert.Equal(113, Pop.PopTypeB.GetComponent<PopupState>().GetState());
        f.Do("call Manager_Popup PopupClose PopTypeB");
        f.Do("wait 1");
        StatesResources.LoadRuby(50);
        int wands = Count(2, 0);
        Tap(Manager_Menu.Instance.SmithUpgrade_List, 2, 0);
        f.Do("call PopSmithUpgrade Upgrade 1");
        f.Do("wait 2");
        Assert.Equal((101, wands, 50UL), (Pop.PopTypeB.GetComponent<PopupState>().GetState(), Count(2, 0), Ruby));
        f.Do("call Manager_Popup PopupClose PopTypeB");
        f.Do("wait 1");
        OpenTown(4);
        f.Do("call TapSkillAcademy SetSubTapUI 0");
        int level = StatesCurrent.SKILL_LIST[0].GetLevel();
        f.Do("call SkillList_0 ClickLevelUp");
        f.Do("wait 1");
        f.Do("call Manager_Click ClickSkillLevelUp");
        f.Do("wait 1");
        Assert.Equal((101, level), (Pop.PopTypeB.GetComponent<PopupState>().GetState(), StatesCurrent.SKILL_LIST[0].GetLevel()));
        f.Do("call Manager_Popup PopupClose PopTypeB");
        f.Do("wait 1");
    }

    // the server refuses the upgrade: the popup says it failed and takes no ruby, instead of waiting for ever
    [Fact]
    public void UpgradeRefusedByTheServerEnds()
    {
        OpenTown(5);
        Make(0, 2);
        Give(0, 100);
        f.Do("call Manager_Popup PopupOpen PopSmithUpgrade");
        f.Do("wait 1");
        Tap(Manager_Menu.Instance.SmithUpgrade_List, 0, 0);
        f.Player.Equips.Remove(StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT].GetServerIndex());
        int swords = Count(0, 0);
        ulong ruby = Ruby;
        f.Do("call PopSmithUpgrade Upgrade 10");
        f.Do("wait 5");
        Assert.Equal((112, swords, ruby), (Pop.PopTypeB.GetComponent<PopupState>().GetState(), Count(0, 0), Ruby));
        f.Do("call " + Singleton<ServerManager>.Instance.currentErrorPopup.name + " ClickErrorOk");
        f.Do("call Manager_Popup PopupClose PopTypeB");
        f.Do("call Manager_Popup PopupClose PopSmithUpgrade");
        f.Do("wait 1");
    }

    // the smithy lists by its own tab, not by the item popup's, and its sell count follows an upgrade
    [Fact]
    public void MainListFollowsItsOwnTabAndTheSellCountAnUpgrade()
    {
        OpenTown(5);
        Make(0, 2);
        Give(0, 100);
        int Listed(int type) => Manager_Menu.Instance.SmithMain_List.GetComponentsInChildren<EquipmentDetailList>()
            .Count(c => c.GetIndex()[0] != -1 && StatesCurrent.EQUIPMENT_LIST_USER[c.GetIndex()[0]].GetEquipmentType() == type);
        f.Do("call Manager_Menu MainMenu_Buttom_Tap 0");
        f.Do("call MonsterDetailList_0 ClickMonsterInfo");
        f.Do("wait 1");
        f.Do("call PopMonsterInfo SelectItemInMonster 1");
        f.Do("wait 1");
        f.Do("call PopEquipmentSelect SetSubTapUI 1"); // the item popup's shield tab
        f.Do("call Manager_Popup OpenedPopupAllColse");
        f.Do("wait 1");
        OpenTown(5);
        Assert.True(Listed(0) > 0);
        f.Do("call TapSmithMain SetSubTapUI 1"); // the smithy's shield tab
        Assert.Equal(0, Listed(0));
        f.Do("call TapSmithMain SetSubTapUI 100");
        Tap(Manager_Menu.Instance.SmithMain_List, 0, 0);
        Assert.Contains("SellCount: 0/" + Count(0, 0), f.Do("show TapSmithMain"));
        f.Do("call Manager_Popup PopupOpen PopSmithUpgrade");
        f.Do("wait 1");
        Tap(Manager_Menu.Instance.SmithUpgrade_List, 0, 0);
        f.Do("call PopSmithUpgrade Upgrade 1");
        f.Do("wait 5");
        f.Do("call Manager_Popup PopupClose PopSmithUpgradeSuccess");
        f.Do("call Manager_Popup PopupClose PopSmithUpgrade");
        f.Do("wait 1");
        Assert.Contains("SellCount: 0/0", f.Do("show TapSmithMain"));
    }

    // a failed try keeps both items to try again, on the server too: a pair made +9 (10% a try) is tried until a try fails
    [Fact]
    public void FailedUpgradeKeepsBothItems()
    {
        OpenTown(5);
        EquipmentUser left = null, right = null;
        for (int i = 0; i < 3 && (left == null || left.GetUpgradeCount() == 0); i++)
        {
            var had = StatesCurrent.EQUIPMENT_LIST_USER.ToList();
            Make(2, 2);
            foreach (var e in StatesCurrent.EQUIPMENT_LIST_USER.Except(had).ToList()) for (int l = 0; l < 9; l++) e.TryUpgrade(true);
            Give(0, 1000);
            f.Do("call Manager_Popup PopupOpen PopSmithUpgrade");
            f.Do("wait 1");
            Tap(Manager_Menu.Instance.SmithUpgrade_List, 2, 9);
            left = StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_LEFT];
            right = StatesCurrent.EQUIPMENT_LIST_USER[Equipment.SELECT_EQUIPMENT_LIST_INDEX_RIGHT];
            f.Do("call PopSmithUpgrade Upgrade 1");
            f.Do("wait 5");
            f.Do("call Manager_Popup OpenedPopupAllColse");
            f.Do("wait 1");
        }
        Assert.Equal(1, left.GetUpgradeCount());
        Assert.Contains(right, StatesCurrent.EQUIPMENT_LIST_USER);
        Assert.True(f.Player.Equips.ContainsKey(right.GetServerIndex()));
        Assert.Equal(1, f.Player.Equips[left.GetServerIndex()].Tries);
    }
}
