// Stands in for the game's server: end contents — PVP (devildom), round arena, cursed mine, stage climbing and Dante —
// with opponents, rankings, records and halls of fame taken from the players it holds.
namespace GameServer;

public partial class Server
{
    /// <summary>Past leagues' two best players per content: "league|first|second".</summary>
    public readonly Dictionary<string, List<string>> Honors = new() { ["pvp"] = new(), ["round"] = new(), ["cursed"] = new(), ["stage"] = new() };
    int honorLeague = LeagueCount;

    void RegisterEndContents()
    {
        foreach (var kind in new[] { "pvp", "round" })
        {
            string k = kind, prefix = kind == "pvp" ? "devildom_battle" : "round_battle";
            On(kind == "pvp" ? "devildom_battle_list" : "round_battle_list", (p, f) => ArenaList(p, f, k));
            On(prefix + "_list_vs_info", (p, f) => ArenaInfo(p, f, k));
            On(prefix + "_result", (p, f) => ArenaResult(p, f, k));
            On(kind == "pvp" ? "get_list_ranking_for_type" : "get_list_round_ranking_for_type", (p, _) => ArenaRanking(p, k));
            On(kind == "pvp" ? "get_list_pvp_battle_record" : "get_list_round_battle_record", (p, _) => OK + "/" + List(6, p.Records(k).Take(50)));
            On(kind == "pvp" ? "get_list_pvp_honor" : "get_list_round_honor", (_, _) => HonorList(k));
            On(kind + "_ticket_fill", (p, f) => TicketFill(p, f, "save_pvp_ticket_count", k + "_ticket", 5));
        }
        On("round_party_set", (p, f) =>
        {
            if (f["d_league_set_position_list"].Split('@').Length != 12) return FAIL;
            p["round_team"] = f["d_league_set_position_list"];
            p["round_ready"] = f["d_league_set_is_ready"] == "Y" ? "Y" : "N";
            p.Save(f, "attack_average", "battle_power_round");
            return OK;
        });
        On("round_enter", (p, f) =>
        {
            p["round_league"] = LeagueCount.ToString();
            p.Save(f, "nick_name", "nick");
            EnsureRank(p, "round");
            return OK;
        });
        // 일일 PVP 순위 보상: 하루 한 번, 순위가 있으면 보상 우편(Mailbox.__CONTENTS_PVP_DAILY = 101)을 넣는다.
        On("daily_pvp_rank_reward_msg", (p, _) =>
        {
            string today = Now.ToString("yyyyMMdd");
            if (p["pvp_reward_date"] == today || p.N("pvp_rank") == 0) return FAIL;
            p["pvp_reward_date"] = today;
            p.Mails.Add(new Mail { Idx = p.NextMail++, Type = "101" });
            return OK;
        });

        On("cursed_mine_enter", (p, f) =>
        {
            if (!CanSpend(p, f, "save_gem_value") || !UseTicket(p, f, "save_ticket_count", "cursed_ticket", 3)) return FAIL;
            p.Save(f, "save_gem_value", "ruby");
            return OK + "/" + LeagueCount;
        });
        On("day_kill_log", (p, f) =>
        {
            long kill = Math.Max(f.L("current_kill"), f.L("max_kill"));
            int league = f.I("league_count", LeagueCount), i = p.KillRecords.FindIndex(r => r.league == league);
            if (i < 0) p.KillRecords.Add((league, kill));
            else if (p.KillRecords[i].kill < kill) p.KillRecords[i] = (league, kill);
            if (kill > p.N("top_cursed_kill")) p["top_cursed_kill"] = kill.ToString();
            if (kill > p.N("best_cursed_kill")) p["best_cursed_kill"] = kill.ToString();
            return OK;
        });
        On("max_kill_record_indivisual_5", (p, _) => OK + "/" + RankOf(p, "top_cursed_kill") + "/" + KillRows(p, 5));
        On("max_kill_record_indivisual_50", (p, _) => OK + "/" + KillRows(p, 50));
        On("max_kill_current_ranking", (p, _) => ScoreRanking(p, "top_cursed_kill"));
        On("max_kill_hall_of_fame", (_, _) => HonorList("cursed"));
        On("cursed_mine_ticket_fill_max3", (p, f) => TicketFill(p, f, "max_kill_ticket_count", "cursed_ticket", 3));

        On("max_stage_record_indivisual_5", (p, _) => OK + "/" + RankOf(p, "climb_top") + "/" + StageRows(p, 5));
        On("max_stage_record_indivisual_50", (p, _) => OK + "/" + StageRows(p, 50));
        On("max_stage_current_ranking", (p, _) => ScoreRanking(p, "climb_top"));
        On("max_stage_hall_of_fame", (_, _) => HonorList("stage"));

        On("dante_enter", (p, f) =>
        {
            if (!CanSpend(p, f, "save_gem_value") || !UseTicket(p, f, "dante_ticket_count", "dante_ticket", 10)) return FAIL;
            p.Save(f, "save_gem_value", "ruby");
            p.Save(f, "dante_current_stair", "dante_stage");
            p.Save(f, "attack_average", "battle_power");
            return OK;
        });
        On("dante_try_result", (p, f) =>
        {
            bool won = f["dante_try_result"] == "win";
            if (!won && f["dante_try_result"] != "lose") return FAIL; // EndContent.DANTE_RESULT_WIN / _LOSE
            int stair = f.I("dante_current_stair");
            SaveTotals(p, f);
            p.Save(f, "dice_ticket_count", "dice_ticket");
            p.Save(f, "nick_name", "nick");
            if (won && stair + 1 > p.N("dante_stage")) p["dante_stage"] = (stair + 1).ToString();
            if (won && stair + 1 > p.N("dante_best")) p["dante_best"] = (stair + 1).ToString();
            p.DanteRecords.Insert(0, stair + "|" + (won ? "win" : "lose"));
            p["dante_rank"] = RankOf(p, "dante_best").ToString();
            return OK + "/" + p["dante_rank"];
        });
        On("dante_battle_log_list", (p, _) => OK + "/" + List(2, p.DanteRecords.Take(50)));
        On("dante_ranking_for_type", (p, _) => ScoreRanking(p, "dante_best"));
        On("dante_try_ticket_fill_max5", (p, f) => TicketFill(p, f, "save_dante_ticket_count", "dante_ticket", 10));
    }

    // ---- PVP and round arena ----

    static string Power(string kind) => kind == "pvp" ? "battle_power" : "battle_power_round";

    void EnsureRank(Player p, string kind)
    {
        if (p.N(kind + "_rank") > 0) return;
        p[kind + "_rank"] = (Players.Values.Count(o => o.N(kind + "_rank") > 0) + 1).ToString();
        if (p.N(kind + "_top_rank") == 0) p[kind + "_top_rank"] = p[kind + "_rank"];
    }

    /// <summary>Three opponents near the player's rank: new ones on "Init"/"RefreshOn", the same ones on "RefreshOff".</summary>
    string ArenaList(Player p, Form f, string kind)
    {
        string state = f["pvp_member_prev_exist"];
        if (state == "RefreshOn")
        {
            if (!CanSpend(p, f, "update_save_value")) return FAIL;
            p.Save(f, "update_save_value", "ruby");
            p[kind + "_refresh_time"] = Fmt(Now);
        }
        p.Save(f, "attack_average", Power(kind));
        EnsureRank(p, kind);
        var list = p.Opponents(kind);
        if (state != "RefreshOff" || list.Count == 0 || list.Any(g => Find(g) == null))
        {
            foreach (var o in Others(p)) EnsureRank(o, kind);
            long mine = p.N(kind + "_rank");
            var picked = Others(p).OrderBy(o => Math.Abs(o.N(kind + "_rank") - mine)).ThenBy(o => o.N(kind + "_rank")).Take(3).Select(o => o["gamecode"]).ToList();
            list.Clear();
            list.AddRange(picked);
            p[kind + "_prev"] = string.Join(":", list.Select(_ => "N"));
        }
        // 상대 줄 (BattleUser.LoadDefaultData): gamecode|nick|rank|country|main_stage|battle power|dummy(N)|rank|leader monster
        var rows = list.Select(Find).Where(o => o != null).Select(o => string.Join("|", o["gamecode"], o["nick"], o[kind + "_rank"], o["country"],
            o["main_stage"], o.N(Power(kind)), "N", o[kind + "_rank"], o.N("leader"))).ToList();
        return OK + "/" + (rows.Count == 0 ? "0|0" : List(9, rows)) + "/" + ArenaState(p, kind) + "|" + p[kind + "_refresh_time"];
    }

    static string ArenaState(Player p, string kind) => p[kind + "_rank"] + "|" + p[kind + "_win"] + "|" + p[kind + "_lose"];

    /// <summary>The opponent's team: [round: the 12 team positions '@'] / monsters / relics / equipment / skills / devil altar points.</summary>
    string ArenaInfo(Player p, Form f, string kind)
    {
        var o = Find(f["m_player_gamecode"]);
        if (o == null || !CanSpend(p, f, "save_gem_value") || !UseTicket(p, f, "save_ticket_count", kind + "_ticket", 5)) return FAIL;
        p.Save(f, "save_gem_value", "ruby");
        p.Save(f, "pvp_member_prev_exist_value", kind + "_prev");
        var parts = new List<string> { OK };
        if (kind == "round")
        {
            var team = o["round_team"].Split('@').Select(x => int.TryParse(x, out var v) ? v : -1).ToList();
            if (team.Count != 12) team = o.Monsters.Keys.Where(k => k < 1000).Concat(Enumerable.Repeat(-1, 12)).Take(12).ToList();
            parts.Add(string.Join("@", team));
        }
        var battle = o.Monsters.Where(m => m.Key < 1000).ToList();
        parts.Add(List(10, battle.Select(m => $"{m.Key}|{m.Value.Dic}|{m.Value.Lv}|{m.Value.Awake}|{m.Value.Tier}|{m.Value.Eq[0]}|{m.Value.Eq[1]}|{m.Value.Eq[2]}|{m.Value.Eq[3]}|{m.Value.Eq[4]}")));
        parts.Add(List(2, o.Relics.Select(r => r.Key + "|" + r.Value)));
        parts.Add(List(4, o.Equips.Select(e => $"{e.Value.Type}|{e.Value.Level}||{e.Key}")));
        parts.Add(List(4, o.Skills.Select(s => $"{s.Key}||Y|{s.Value}")));
        parts.Add(string.Join("|", o["devil_demon"], o["devil_undead"], o["devil_ghost"], o["devil_beast"]));
        return string.Join("/", parts);
    }

    /// <summary>Win or loss against an opponent: counts, rank swap when a lower ranked player wins, a record for both.</summary>
    string ArenaResult(Player p, Form f, string kind)
    {
        var o = Find(f["m_player_gamecode"]);
        if (o == null || o == p) return FAIL;
        bool won = f["winner"] == "Hero";
        SaveTotals(p, f);
        EnsureRank(p, kind); EnsureRank(o, kind);
        p.Add(kind + (won ? "_win" : "_lose"), 1);
        p.Add(kind + (won ? "_acc_win" : "_acc_lose"), 1);
        if (won && o.N(kind + "_rank") < p.N(kind + "_rank")) (p[kind + "_rank"], o[kind + "_rank"]) = (o[kind + "_rank"], p[kind + "_rank"]);
        foreach (var x in new[] { p, o })
            if (x.N(kind + "_top_rank") == 0 || x.N(kind + "_rank") < x.N(kind + "_top_rank")) x[kind + "_top_rank"] = x[kind + "_rank"];
        string record = string.Join("|", Fmt(Now), p["nick"], o["nick"], p["gamecode"], o["gamecode"], won ? "win" : "lose");
        p.Records(kind).Insert(0, record);
        o.Records(kind).Insert(0, record);
        int slot = f.I("slot_index", -1);
        var prev = p[kind + "_prev"].Split(':');
        if (slot >= 0 && slot < prev.Length) { prev[slot] = "Y"; p[kind + "_prev"] = string.Join(":", prev); }
        return OK + "/" + ArenaState(p, kind);
    }

    /// <summary>Top 50 by rank (rank|win|lose|country|nick) and the players around me (… |gamecode).</summary>
    string ArenaRanking(Player p, string kind)
    {
        EnsureRank(p, kind);
        var ranked = Players.Values.Where(o => o["server_index"] == p["server_index"] && o.N(kind + "_rank") > 0).OrderBy(o => o.N(kind + "_rank")).ToList();
        string Row(Player o) => string.Join("|", o[kind + "_rank"], o[kind + "_win"], o[kind + "_lose"], o["country"], o["nick"]);
        int me = ranked.IndexOf(p);
        return OK + "/" + List(5, ranked.Take(50).Select(Row)) + "/" + List(6, ranked.Skip(Math.Max(0, me - 5)).Take(11).Select(o => Row(o) + "|" + o["gamecode"]));
    }

    // ---- cursed mine, stage climbing, Dante: rankings by a score ----

    int RankOf(Player p, string score) =>
        p.N(score) <= 0 ? 0 : Players.Values.Count(o => o["server_index"] == p["server_index"] && o.N(score) > p.N(score)) + 1;

    /// <summary>Top 50 by a score (rank|nick|score) and the players around me (… |gamecode).</summary>
    string ScoreRanking(Player p, string score)
    {
        var ranked = Players.Values.Where(o => o["server_index"] == p["server_index"] && o.N(score) > 0).OrderByDescending(o => o.N(score)).ToList();
        string Row(Player o) => string.Join("|", RankOf(o, score), o["nick"], o[score]);
        int me = ranked.IndexOf(p);
        var around = me < 0 ? new List<Player>() : ranked.Skip(Math.Max(0, me - 5)).Take(11).ToList();
        return OK + "/" + List(3, ranked.Take(50).Select(Row)) + "/" + List(4, around.Select(o => Row(o) + "|" + o["gamecode"]));
    }

    static string KillRows(Player p, int n) => List(2, p.KillRecords.AsEnumerable().Reverse().Take(n).Select(r => r.league + "|" + r.kill));
    static string StageRows(Player p, int n) => List(2, p.StageRecords.AsEnumerable().Reverse().Take(n).Select(r => r.league + "|" + r.stage));

    string HonorList(string kind)
    {
        CheckLeague();
        return OK + "/" + List(3, Honors[kind].AsEnumerable().Reverse());
    }

    /// <summary>When a new week's league has begun, the last league's two best players of each content go to its hall of fame.</summary>
    void CheckLeague()
    {
        if (honorLeague == LeagueCount) return;
        foreach (var (kind, key, asc) in new[] { ("pvp", "pvp_rank", true), ("round", "round_rank", true), ("cursed", "top_cursed_kill", false), ("stage", "climb_top", false) })
        {
            var best = Players.Values.Where(o => o.N(key) > 0).OrderBy(o => asc ? o.N(key) : -o.N(key)).Take(2).Select(o => o["nick"]).ToList();
            if (best.Count > 0) Honors[kind].Add(honorLeague + "|" + best[0] + "|" + (best.Count > 1 ? best[1] : ""));
        }
        foreach (var o in Players.Values)
            foreach (var key in new[] { "top_cursed_kill", "climb_current", "climb_top", "pvp_win", "pvp_lose", "round_win", "round_lose" }) o[key] = "0";
        honorLeague = LeagueCount;
    }

    // ---- tickets ----

    /// <summary>Stores the tickets left after an entry; the refill clock starts when the count drops below the maximum.</summary>
    static bool UseTicket(Player p, Form f, string field, string key, int max)
    {
        if (!f.Has(field)) return true;
        int left = f.I(field, -1);
        if (left < 0) return false;
        if (p.N(key) >= max && left < max) p[key + "_time"] = Fmt(Now);
        p[key] = Math.Min(left, max).ToString();
        return true;
    }

    /// <summary>The client refilled one ticket an hour since the last fill time; the server moves that time on by the hours used. Answer: 100/last fill time.</summary>
    static string TicketFill(Player p, Form f, string field, string key, int max)
    {
        string posted = f.Has(field) ? field : key == "round_ticket" ? "save_round_ticket_count" : field;
        if (f.Has(posted)) p[key] = Math.Clamp(f.I(posted), 0, max).ToString();
        var t = ParseTime(p[key + "_time"]);
        if (t == DateTime.MinValue || t > Now || p.N(key) >= max) t = Now;
        else t = t.AddHours(Math.Floor((Now - t).TotalHours));
        p[key + "_time"] = Fmt(t);
        return OK + "/" + p[key + "_time"];
    }
}
