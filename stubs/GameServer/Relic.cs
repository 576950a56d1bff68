// Stands in for the game's server: relic endpoints (slots, buy, sell, shop refresh), ancient ruins and the devil altar.
namespace GameServer;

public partial class Server
{
    void RegisterRelic()
    {
        On("relics_slot_plus", (p, f) =>
        {
            if (!CanSpend(p, f, "updated_save_value") || f.I("slot_number", -1) < 0) return FAIL;
            p["relic_slots"] = Math.Max(p.N("relic_slots"), f.I("slot_number") + 1).ToString();
            p.Save(f, "updated_save_value", "ruby");
            return OK;
        });
        On("relics_buy", (p, f) =>
        {
            string resource = f["field_name"] == "soul" ? "soul" : "ruby";
            int slot = f.I("slot_number", -1);
            if (slot < 0 || !f.Has("relic_id") || !CanSpend(p, f, "updated_save_value", resource)) return FAIL;
            while (p.Relics.ContainsKey(slot)) slot++;
            p.Relics[slot] = f.I("relic_id");
            p.Save(f, "updated_save_value", resource);
            p.Save(f, "can_buy_relic_list", "can_buy_relic_list");
            return OK;
        });
        On("relics_sell", (p, f) =>
        {
            if (!p.Relics.Remove(f.I("slot_number", -1))) return FAIL;
            p.Save(f, "updated_save_value", "soul");
            return OK;
        });
        On("relics_refresh", (p, f) => Refresh(p, f, "can_buy_relic_list", "relic_refresh_time"));
        On("relics_refresh_by_ruby", (p, f) => Refresh(p, f, "can_buy_relic_list", "relic_refresh_time"));
        // 용의눈: 재료 유물을 지우고 대상 유물을 새 유물로 바꾼다.
        On("ancient_ruins_work", (p, f) =>
        {
            int target = f.I("update_relic_slot_number", -1);
            if (target >= 0 && !p.Relics.ContainsKey(target)) return FAIL;
            foreach (var slot in Ints(f["del_relic_slot_number"])) if (slot != target) p.Relics.Remove(slot);
            if (target >= 0 && f.Has("update_relic_id")) p.Relics[target] = f.I("update_relic_id");
            SaveTotals(p, f);
            return OK;
        });
        // 악마의 제단: 바친 몬스터를 지우고 영혼과 종족 포인트를 저장한다.
        On("devil_altar_work", (p, f) =>
        {
            var slots = Ints(f["monster_slot_number"]).ToList();
            if (slots.Any(s => !p.Monsters.ContainsKey(s))) return FAIL;
            foreach (var s in slots) RemoveMonster(p, s);
            SaveTotals(p, f);
            foreach (var kind in new[] { "demon", "undead", "ghost", "beast" }) p.Save(f, "save_" + kind + "_point", "devil_" + kind);
            return OK;
        });
    }
}
