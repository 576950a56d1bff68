// Stands in for the game's server: stage and play-time saves (stage change, booty, item get/use, skills, books).
namespace GameServer;

public partial class Server
{
    void RegisterStage()
    {
        On("stage_change_info", (p, f) =>
        {
            p.Save(f, "current_stage", "main_stage");
            if (f.L("max_arrival_stage") > p.N("max_stage")) p["max_stage"] = f["max_arrival_stage"];
            p.Save(f, "current_stage_climbing", "climb_current");
            if (f.Has("top_stage_climbing"))
            {
                p["climb_top"] = f["top_stage_climbing"];
                if (f.L("top_stage_climbing") > p.N("best_climb")) p["best_climb"] = f["top_stage_climbing"];
                if (f.I("top_stage_climbing") > 0) RecordStage(p, f.I("top_stage_climbing"));
            }
            SaveTotals(p, f);
            return OK;
        });
        On("stage_enter", (p, _) =>
        {
            if (p["stage_league"] == LeagueCount.ToString()) return "300"; // one entry ticket a league: already used
            p["stage_league"] = LeagueCount.ToString();
            p["climb_current"] = p["main_stage"]; // the climb has begun: the next login (StatesCurrent.SetStageClimbing) reads it as under way
            return OK + "/" + LeagueCount;
        });
        On("server_time_return", (_, _) => OK + "/" + Fmt(Now));
        On("booty_count", (p, f) =>
        {
            p.Save(f, "booty_count", "booty_count");
            p.Save(f, "booty_type", "booty_type");
            return OK;
        });
        On("booty_reward", (p, f) =>
        {
            if (p.N("booty_count") < BootyFirstPack) return FAIL; // no reward pack earned yet
            p.Save(f, "booty_count", "booty_count");
            SaveTotals(p, f);
            return OK;
        });
        On("item_get_case_process", (p, f) =>
        {
            SaveTotals(p, f);
            p.Save(f, "quest_daily_string", "quest_daily");
            p.Save(f, "quest_achievement_string", "achievements");
            p.Save(f, "dice_ticket_count", "dice_ticket");
            p.Save(f, "dice_position", "dice_pos");
            if (f.Has("monster_slot_number") && f.Has("monster_id"))
                p.Monsters[f.I("monster_slot_number")] = new Mon { Dic = f.I("monster_id"), Tier = f.I("reinforce_level_points", 1) };
            if (f.Has("relic_slot_number") && f.Has("relic_id")) p.Relics[f.I("relic_slot_number")] = f.I("relic_id");
            if (f.Has("dungeon_slot_number"))
                foreach (var d in Ints(f["dungeon_slot_number"]))
                    if (p.Dungeons.TryGetValue(d, out var dungeon)) { dungeon.Started = false; dungeon.ByRuby = false; dungeon.Start = ""; }
            return OK;
        });
        On("item_use_case_process", (p, f) =>
        {
            string now = Fmt(Now), step = f["use_case_step2"];
            if (!CanSpend(p, f, "save_gem_value") && step == "ruby") return FAIL;
            SaveTotals(p, f);
            p.Save(f, "save_dice_ticket_count", "dice_ticket");
            switch (f["use_case"])
            {
                case "buff_speed": Buff(p, f, "speed", now); if (step == "ads") p["cool_speed"] = now; break;
                case "buff_item": Buff(p, f, "stats", now); if (step == "ads") p["cool_stats"] = now; break;
                case "buff_gold": if (step == "ads") p["cool_gold"] = now; break;
                case "ruby_item": if (step == "ads") p["cool_ruby"] = now; break;
                case "buff_cooltime": if (step == "ads") p["cool_skill"] = now; break;
                case "teleport": p["cool_teleport"] = now; p.Save(f, "current_stage", "main_stage"); break;
                case "dice": if (step == "ads") p["cool_dice"] = now; break;
                case "rebirth":
                    p["last_rebirth_time"] = now; p.Add("rebirth", 1); p["main_stage"] = "1";
                    foreach (var m in p.Monsters.Where(m => m.Key < 1000)) m.Value.Lv = 1; // as Manager_Menu.StartRebirth: the gold levels start again
                    foreach (var mine in p.Mines) mine.GoldLv = 1;
                    break;
            }
            return OK + "|" + now;
        });
        On("magic_list_vs_skill_open", (p, f) => Skill(p, f, 1));
        On("magic_list_vs_skill_upgrade", (p, f) => Skill(p, f, f.I("magic_level_up_points", -1)));
        On("monster_book", (p, f) => Set(p, "monster_book", f["monster_book"]));
        On("relic_book", (p, f) => Set(p, "relic_book", f["relic_book"]));
    }

    const int BootyFirstPack = 60; // kills for the first booty reward pack (Booty.CON_ACCRUE_PACK_COUNT[0])

    string Skill(Player p, Form f, int level)
    {
        int index = f.I("cool_skill_index", -1);
        if (index < 0 || level < 1 || !CanSpend(p, f, "updated_save_value")) return FAIL;
        p.Skills[index] = level;
        p.Save(f, "updated_save_value", "ruby");
        return OK;
    }

    static void Buff(Player p, Form f, string kind, string now)
    {
        p["buff_" + kind + "_time"] = now;
        if (f.Has("buff_kind")) p["buff_" + kind + "_kind"] = f["buff_kind"];
        if (f.Has("buff_kind_count")) p["buff_" + kind + "_count"] = f["buff_kind_count"];
    }

    /// <summary>The totals the client posts after a change (save_gold_value ...); -1 leaves one as it is.</summary>
    static void SaveTotals(Player p, Form f)
    {
        p.Save(f, "save_gold_value", "gold");
        p.Save(f, "save_gem_value", "ruby");
        p.Save(f, "save_soul_value", "soul");
        p.Save(f, "save_iron_value", "iron");
        if (p.N("soul") > p.N("max_soul")) p["max_soul"] = p["soul"];
    }

    /// <summary>The ints of a list joined with '-', '|', ':' or '@'.</summary>
    static IEnumerable<int> Ints(string list) =>
        list.Split('-', '|', ':', '@').Select(s => int.TryParse(s, out var v) ? v : int.MinValue).Where(v => v != int.MinValue);

    static void RecordStage(Player p, int stage)
    {
        int league = LeagueCount;
        int i = p.StageRecords.FindIndex(r => r.league == league);
        if (i < 0) p.StageRecords.Add((league, stage));
        else if (p.StageRecords[i].stage < stage) p.StageRecords[i] = (league, stage);
    }
}
