// Stands in for the game's server: monster endpoints (level ups, slots, buy, sell, equipment, shop refresh, moves).
namespace GameServer;

public partial class Server
{
    void RegisterMonster()
    {
        On("monster_gold_upgrade", (p, f) => MonsterLevel(p, f, "gold_level_points", "gold", (m, v) => m.Lv = v));
        On("monster_soul_upgrade", (p, f) => MonsterLevel(p, f, "soul_level_points", "soul", (m, v) => m.Awake = v));
        On("monster_reinforce", (p, f) =>
        {
            if (!CanSpend(p, f, "updated_save_value")) return FAIL;
            var r = MonsterLevel(p, f, "reinforce_level_points", "ruby", (m, v) => m.Tier = v);
            return r;
        });
        On("monster_gold_upgrade_multi", (p, f) => MonsterMulti(p, f, "gold", m => m.Lv += f.I("up_point")));
        On("monster_soul_upgrade_multi", (p, f) => MonsterMulti(p, f, "soul", m => m.Awake += f.I("up_point")));
        On("monster_slot_plus", (p, f) =>
        {
            if (!CanSpend(p, f, "updated_save_value") || f.I("slot_number", -1) < 0) return FAIL;
            p["monster_slots"] = Math.Max(p.MonsterSlots, f.I("slot_number") + 1).ToString();
            p.Save(f, "updated_save_value", "ruby");
            return OK;
        });
        On("monster_buy", (p, f) =>
        {
            int slot = f.I("slot_number", -1);
            if (slot < 0 || !f.Has("monster_id") || !CanSpend(p, f, "updated_save_value")) return FAIL;
            p.Monsters[slot] = new Mon { Dic = f.I("monster_id"), Tier = f.I("reinforce_level_points", 1) };
            p.Save(f, "updated_save_value", "ruby");
            p.Save(f, "can_buy_mon_list", "can_buy_mon_list");
            return OK;
        });
        On("monster_sell", (p, f) =>
        {
            if (!RemoveMonster(p, f.I("slot_number", -1))) return FAIL;
            p.Save(f, "updated_save_value", "soul");
            return OK;
        });
        On("monster_slot_equipment_setting", (p, f) =>
        {
            int pos = Position(f["equipment_slot"], "equipment_"), eq = f.I("equipment_id", -1);
            if (!p.Monsters.TryGetValue(f.I("slot_number", -1), out var m) || pos < 0 || pos > 4 || !p.Equips.ContainsKey(eq)) return FAIL;
            foreach (var other in p.Monsters.Values)
                for (int i = 0; i < other.Eq.Length; i++) if (other.Eq[i] == eq) other.Eq[i] = -1;
            m.Eq[pos] = eq;
            return OK;
        });
        On("monster_slot_equipment_setting_off", (p, f) =>
        {
            int pos = Position(f["equipment_slot"], "equipment_");
            if (!p.Monsters.TryGetValue(f.I("slot_number", -1), out var m) || pos < 0 || pos > 4) return FAIL;
            m.Eq[pos] = -1;
            return OK;
        });
        On("monster_refresh", (p, f) => Refresh(p, f, "can_buy_mon_list", "mon_refresh_time"));
        On("monster_refresh_by_ruby", (p, f) =>
        {
            // 광고 루비(Co_API_SHOP_ADS_RUBY)도 이 주소로 남은 루비만 보낸다.
            if (!f.Has("can_buy_mon_list")) { p.Save(f, "updated_save_value", "ruby"); return OK + "|" + Fmt(Now); }
            return Refresh(p, f, "can_buy_mon_list", "mon_refresh_time");
        });
        On("monster_move", (p, f) =>
        {
            int from = f.I("f_slot_number", -1), to = f.I("t_slot_number", -1);
            if (!p.Monsters.TryGetValue(from, out var m) || to < 0 || from == to) return FAIL;
            if (p.Monsters.TryGetValue(to, out var there)) p.Monsters[from] = there; else p.Monsters.Remove(from);
            p.Monsters[to] = m;
            return OK;
        });
    }

    string MonsterLevel(Player p, Form f, string field, string resource, Action<Mon, int> set)
    {
        if (!p.Monsters.TryGetValue(f.I("slot_number", -1), out var m) || !f.Has(field)) return FAIL;
        set(m, f.I(field));
        p.Save(f, "updated_save_value", resource);
        return OK;
    }

    static string MonsterMulti(Player p, Form f, string resource, Action<Mon> up)
    {
        foreach (var m in p.Monsters.Where(m => m.Key < 1000)) up(m.Value);
        p.Save(f, "updated_save_value", resource);
        return OK;
    }

    /// <summary>A new shop offer list (monster or relic) and its refresh start; updated_save_value is the ruby left or -1 (free).</summary>
    static string Refresh(Player p, Form f, string list, string timeKey)
    {
        if (!CanSpend(p, f, "updated_save_value")) return FAIL;
        p.Save(f, "updated_save_value", "ruby");
        p.Save(f, list, list);
        p[timeKey] = Fmt(Now);
        return OK + "|" + p[timeKey];
    }

    static bool RemoveMonster(Player p, int slot)
    {
        if (!p.Monsters.Remove(slot)) return false;
        foreach (var mine in p.Mines) for (int i = 0; i < 3; i++) if (mine.Mon[i] == slot) mine.Mon[i] = -1;
        foreach (var d in p.Dungeons.Values) for (int i = 0; i < 3; i++) if (d.Mon[i] == slot) d.Mon[i] = -1;
        foreach (var t in p.Trainings) if (t.Mon == slot) { t.Mon = -1; t.Running = false; t.ByRuby = false; }
        return true;
    }

    /// <summary>A slot position sent as a number (0-2) or as a column name such as "inner_index_2_mon_id" / "equipment_3" (1-based).</summary>
    static int Position(string s, string prefix = "inner_index_")
    {
        if (int.TryParse(s, out var n)) return n;
        string digits = new string(s.Replace(prefix, "").TakeWhile(char.IsDigit).ToArray());
        return int.TryParse(digits, out n) ? n - 1 : -1;
    }
}
