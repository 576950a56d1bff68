// Stands in for the game's server: mine endpoints (slots, gold/soul levels, the monsters that work in a mine).
namespace GameServer;

public partial class Server
{
    void RegisterMine()
    {
        On("mine_slot_plus", (p, f) =>
        {
            int slot = f.I("slot_number", -1);
            if (slot < 0 || !CanSpend(p, f, "updated_save_value")) return FAIL;
            while (p.Mines.Count <= slot) p.Mines.Add(new MineSlot());
            p.Save(f, "updated_save_value", "ruby");
            return OK;
        });
        On("mine_gold_upgrade", (p, f) => MineLevel(p, f, f["slot_number"], "gold", m => m.GoldLv = f.I("gold_level_points", m.GoldLv)));
        On("mine_soul_upgrade", (p, f) => MineLevel(p, f, f["slot_number"], "soul", m => m.SoulLv = f.I("soul_level_points", m.SoulLv)));
        On("mine_gold_upgrade_multi", (p, f) => MineLevel(p, f, null, "gold", m => m.GoldLv += f.I("up_point")));
        On("mine_soul_upgrade_multi", (p, f) => MineLevel(p, f, null, "soul", m => m.SoulLv += f.I("up_point")));
        On("mine_slot_mon_setting", (p, f) => MineMonster(p, f["slot_number"], f["monster_slot"], f["monster_slot_number"], true));
        On("mine_slot_mon_setting_off", (p, f) => MineMonster(p, f["slot_number"], f["monster_slot"], f["monster_slot_number"], false));
        On("mine_slot_mon_setting_multi", (p, f) =>
        {
            string[] mines = f["slot_number_multi"].Split('-'), pos = f["monster_slot_multi"].Split('-'), mons = f["monster_slot_number_multi"].Split('-');
            for (int i = 0; i < mines.Length && i < pos.Length && i < mons.Length; i++) MineMonster(p, mines[i], pos[i], mons[i], true);
            return OK;
        });
    }

    /// <summary>One mine (slot given) or every mine (slot null) changes level; updated_save_value is the gold or soul left.</summary>
    static string MineLevel(Player p, Form f, string slot, string resource, Action<MineSlot> up)
    {
        if (slot == null) p.Mines.ForEach(up);
        else if (int.TryParse(slot, out var i) && i >= 0 && i < p.Mines.Count) up(p.Mines[i]);
        else return FAIL;
        p.Save(f, "updated_save_value", resource);
        return OK;
    }

    static string MineMonster(Player p, string slot, string position, string monster, bool on)
    {
        int pos = Position(position);
        if (!int.TryParse(slot, out var i) || i < 0 || i >= p.Mines.Count || pos < 0 || pos > 2 || !int.TryParse(monster, out var mon)) return FAIL;
        var mine = p.Mines[i];
        if (on)
        {
            if (!p.Monsters.ContainsKey(mon)) return FAIL;
            foreach (var m in p.Mines) for (int k = 0; k < 3; k++) if (m.Mon[k] == mon) m.Mon[k] = -1;
            mine.Mon[pos] = mon;
            p.Monsters[mon].Mine = i;
        }
        else
        {
            if (mine.Mon[pos] == mon || mon == -1) mine.Mon[pos] = -1;
            if (p.Monsters.TryGetValue(mon, out var m)) m.Mine = -1;
        }
        return OK;
    }
}
