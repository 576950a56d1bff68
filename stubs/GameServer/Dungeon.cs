// Stands in for the game's server: training and secret dungeon endpoints (slots, monsters, start, finish by ruby, rewards).
namespace GameServer;

public partial class Server
{
    void RegisterDungeon()
    {
        On("training_slot_plus", (p, f) =>
        {
            int slot = f.I("slot_number", -1);
            if (slot < 0 || !CanSpend(p, f, "updated_save_value")) return FAIL;
            while (p.Trainings.Count <= slot) p.Trainings.Add(new TrainSlot());
            p.Save(f, "updated_save_value", "ruby");
            return OK;
        });
        // 훈련 시작: 재료 몬스터(use_monster_slot_number)를 쓰고 철을 소모, 영혼을 얻는다. 답: 100/시작 시간
        On("training_slot_vs_monster_setting", (p, f) =>
        {
            var t = Training(p, f["slot_number"]);
            int mon = f.I("monster_slot_number", -1);
            if (t == null || !p.Monsters.ContainsKey(mon) || !CanSpend(p, f, "save_iron_value", "iron")) return FAIL;
            foreach (var used in Ints(f["use_monster_slot_number"])) if (used != mon) RemoveMonster(p, used);
            t.Mon = mon; t.Running = true; t.ByRuby = false; t.Start = Fmt(Now);
            p.Monsters[mon].Train = p.Trainings.IndexOf(t);
            SaveTotals(p, f);
            return OK + "/" + t.Start;
        });
        On("training_slot_vs_monster_setting_off", (p, f) =>
        {
            var t = Training(p, f["slot_number"]);
            if (t == null) return FAIL;
            if (p.Monsters.TryGetValue(t.Mon, out var m)) m.Train = -1;
            t.Mon = -1; t.Running = false; t.ByRuby = false; t.Start = "";
            return OK;
        });
        On("training_slot_vs_training_start", (p, f) => Training(p, f["slot_number"]) is { Mon: >= 0 } t ? StartTraining(t) : FAIL);
        On("training_slot_all_start", (p, _) => { foreach (var t in p.Trainings.Where(t => t.Mon >= 0)) StartTraining(t); return OK; });
        On("training_slot_vs_training_get_reward", (p, f) =>
        {
            var t = Training(p, f["slot_number"]);
            if (t == null || !p.Monsters.TryGetValue(f.I("monster_slot_number", t.Mon), out var m)) return FAIL;
            if (f.Has("reinforce_level_points")) m.Tier = f.I("reinforce_level_points");
            m.Train = -1;
            t.Mon = -1; t.Running = false; t.ByRuby = false; t.Start = "";
            p.Save(f, "updated_save_value", "ruby");
            return OK;
        });
        On("training_slot_unit_commit", (p, f) =>
        {
            if (Training(p, f["slot_number"]) is not { Running: true } t || !CanSpend(p, f, "updated_save_value")) return FAIL;
            t.ByRuby = true;
            p.Save(f, "updated_save_value", "ruby");
            return OK;
        });
        On("training_slot_all_commit", (p, f) =>
        {
            if (!CanSpend(p, f, "updated_save_value")) return FAIL;
            foreach (var t in p.Trainings.Where(t => t.Running)) t.ByRuby = true;
            p.Save(f, "updated_save_value", "ruby");
            return OK;
        });

        On("secret_dungeon_slot_plus", (p, f) =>
        {
            // 던전 클리어: 다음 던전이 열리고, 클리어 루비를 더한 루비 합계가 온다.
            if (f.I("slot_number", -1) < 0) return FAIL;
            Dungeon(p, f.I("slot_number")).Open = true;
            p.Save(f, "updated_save_value", "ruby");
            return OK;
        });
        On("secret_dungeon_slot_vs_monster_setting", (p, f) => DungeonMonster(p, f["slot_number"], f["inner_index_mon_id"], f["monster_slot_number"], true));
        On("secret_dungeon_slot_vs_monster_setting_off", (p, f) => DungeonMonster(p, f["slot_number"], f["inner_index_mon_id"], f["monster_slot_number"], false));
        On("secret_dungeon_slot_vs_monster_setting_multi", (p, f) =>
        {
            string[] d = f["slot_number_multi"].Split('-'), pos = f["inner_index_mon_id_multi"].Split('-'), mons = f["monster_slot_number_multi"].Split('-');
            for (int i = 0; i < d.Length && i < pos.Length && i < mons.Length; i++) DungeonMonster(p, d[i], pos[i], mons[i], true);
            return OK;
        });
        // 모험 시작 (slot_number: '-' 로 이은 던전 번호). 답: 100/시작 시간
        On("secret_dungeon_slot_vs_secret_dungeon_start", (p, f) =>
        {
            string now = Fmt(Now);
            foreach (var i in Ints(f["slot_number"])) if (p.Dungeons.TryGetValue(i, out var d) && d.Mon.Any(m => m >= 0)) StartDungeon(d, now);
            return OK + "/" + now;
        });
        On("secret_dungeon_slot_all_start", (p, _) =>
        {
            string now = Fmt(Now);
            foreach (var d in p.Dungeons.Values.Where(d => d.Mon.Any(m => m >= 0) && !d.Started)) StartDungeon(d, now);
            return OK;
        });
        On("secret_dungeon_slot_vs_secret_dungeon_end_ok", (p, f) =>
        {
            if (!p.Dungeons.TryGetValue(f.I("slot_number", -1), out var d)) return FAIL;
            d.Started = false; d.ByRuby = false; d.Start = "";
            p.Save(f, "updated_save_value", "ruby");
            return OK;
        });
        On("secret_dungeon_slot_unit_commit", (p, f) =>
        {
            if (!p.Dungeons.TryGetValue(f.I("slot_number", -1), out var d) || !d.Started || !CanSpend(p, f, "updated_save_value")) return FAIL;
            d.ByRuby = true;
            p.Save(f, "updated_save_value", "ruby");
            return OK;
        });
        On("secret_dungeon_slot_all_commit", (p, f) =>
        {
            if (!CanSpend(p, f, "updated_save_value")) return FAIL;
            foreach (var d in p.Dungeons.Values.Where(d => d.Started)) d.ByRuby = true;
            p.Save(f, "updated_save_value", "ruby");
            return OK;
        });
    }

    static TrainSlot Training(Player p, string slot) =>
        int.TryParse(slot, out var i) && i >= 0 && i < p.Trainings.Count ? p.Trainings[i] : null;

    static string StartTraining(TrainSlot t)
    {
        t.Running = true; t.ByRuby = false; t.Start = Fmt(Now);
        return OK;
    }

    static DungeonSlot Dungeon(Player p, int i)
    {
        if (!p.Dungeons.TryGetValue(i, out var d)) p.Dungeons[i] = d = new DungeonSlot();
        return d;
    }

    static void StartDungeon(DungeonSlot d, string now)
    {
        d.Started = true; d.ByRuby = false; d.Start = now;
    }

    static string DungeonMonster(Player p, string slot, string position, string monster, bool on)
    {
        int pos = Position(position);
        if (!int.TryParse(slot, out var i) || i < 0 || pos < 0 || pos > 2 || !int.TryParse(monster, out var mon)) return FAIL;
        var d = Dungeon(p, i);
        if (on)
        {
            if (!p.Monsters.ContainsKey(mon)) return FAIL;
            foreach (var other in p.Dungeons.Values) for (int k = 0; k < 3; k++) if (other.Mon[k] == mon) other.Mon[k] = -1;
            d.Mon[pos] = mon;
            p.Monsters[mon].Dungeon = i;
        }
        else
        {
            if (d.Mon[pos] == mon || mon == -1) d.Mon[pos] = -1;
            if (p.Monsters.TryGetValue(mon, out var m)) m.Dungeon = -1;
        }
        return OK;
    }
}
