// Stands in for the game's server: smithy endpoints (make, sell and reinforce equipment).
namespace GameServer;

public partial class Server
{
    void RegisterSmithy()
    {
        On("smithy_equipment_make", (p, f) =>
        {
            var slots = Ints(f["make_equipments_list"]).ToList();
            if (slots.Count == 0 || slots.Any(p.Equips.ContainsKey) || !CanSpend(p, f, "updated_save_value", "iron")) return FAIL;
            foreach (var s in slots) p.Equips[s] = new Equip { Type = f.I("equipment_id"), Level = 0 };
            p.Save(f, "updated_save_value", "iron");
            return OK;
        });
        On("smithy_equipment_sell", (p, f) =>
        {
            var slots = Ints(f["sell_equipments_list"]).ToList();
            if (slots.Count == 0 || !slots.All(p.Equips.ContainsKey)) return FAIL;
            foreach (var s in slots) RemoveEquip(p, s);
            p.Save(f, "updated_save_value", "iron");
            return OK;
        });
        // scucess_info: 1 레벨 증가, -1 실패(시도 횟수 증가), 0 파괴. 재료 장비(used_equipments_list)는 성공할 때만 소모된다 (실패하면 다시 시도하도록 둘 다 남는다).
        On("smithy_equipment_reinforce", (p, f) =>
        {
            int slot = f.I("slot_number", -1);
            if (!p.Equips.TryGetValue(slot, out var e) || !CanSpend(p, f, "updated_save_value")) return FAIL;
            if (f["scucess_info"] == "0") RemoveEquip(p, slot);
            else
            {
                if (f["upgrade_type"] == "ability_level") e.Level = f.I("upgrade_value", e.Level);
                e.Tries = f.I("reinforcement_count", e.Tries);
            }
            if (f["scucess_info"] == "1") foreach (var used in Ints(f["used_equipments_list"])) if (used != slot) RemoveEquip(p, used);
            p.Save(f, "updated_save_value", "ruby");
            return OK;
        });
    }

    static void RemoveEquip(Player p, int slot)
    {
        p.Equips.Remove(slot);
        foreach (var m in p.Monsters.Values) for (int i = 0; i < m.Eq.Length; i++) if (m.Eq[i] == slot) m.Eq[i] = -1;
    }
}
