// Stands in for the game's server: member and login endpoints (exist_user, member_create, server time, nickname, settings).
namespace GameServer;

public partial class Server
{
    void RegisterMember()
    {
        On("exist_user", (_, f) =>
        {
            var p = ByPlayerId(f["player_id"]) ?? Find(f["player_gamecode"]);
            if (p == null) return FAIL; // 신규 유저
            p["session"] = NewSession();
            p.Save(f, "push_key", "push_key");
            return OK + "/" + p.LoginData();
        }, false);
        On("member_create", (_, f) =>
        {
            if (ByPlayerId(f["player_id"]) != null) return FAIL;
            var p = new Player(f["player_id"], (nextGamecode++).ToString());
            p["session"] = NewSession();
            p["login_type"] = f["login_type"];
            p["os_kind"] = f["os_kind"];
            p.Save(f, "push_key", "push_key");
            string country = f["country"];
            if (country.Length == 2 && country.All(char.IsAsciiLetterUpper)) p["country"] = country;
            if (f["nick_name"].Length > 0 && NickState(f["nick_name"], p) == OK) p["nick"] = f["nick_name"];
            string[] slots = f["set_slot_number"].Split('-'), ids = f["set_monster_id"].Split('-'), grades = f["set_grade"].Split('-');
            for (int i = 0; i < slots.Length && i < ids.Length; i++)
                if (int.TryParse(slots[i], out var slot) && int.TryParse(ids[i], out var dic))
                    p.Monsters[slot] = new Mon { Dic = dic, Tier = i < grades.Length && int.TryParse(grades[i], out var g) ? g : 1, Awake = 0 };
            Players[p["gamecode"]] = p;
            string week = Fmt(NextWeek), league = LeagueCount.ToString();
            return string.Join("|", OK, p["gamecode"], p["session"], Fmt(Now), Fmt(NextDay), week, p["country"], p["server_end_time"],
                league, week, p["climb_current"], p["climb_top"], league, week, "", p["top_cursed_kill"], p["cursed_ticket"],
                p["cursed_ticket_time"], p["last_rebirth_time"], league, league);
        }, false);
        On("server_check", (_, _) => OK, false);
        On("game_version", (_, f) => OK + "/" + ClientVersion, false);
        On("request_server_time", (p, _) => string.Join("/", OK, Fmt(Now), p.Mails.Count(m => !m.Received), p["server_end_time"],
            p["buff_speed_time"], p["buff_stats_time"],
            string.Join("|", LeagueCount, Fmt(NextWeek), p["climb_current"], p["climb_top"], LeagueCount, Fmt(NextWeek), "", p["top_cursed_kill"], p["cursed_ticket"]),
            p["buff_warp_time"], p["buff_soul_time"]));
        On("update_end_server_time", (p, _) => { p["server_end_time"] = Fmt(Now); return OK; });
        On("login_type_change", (p, f) =>
        {
            string id = f["player_id_changed"];
            if (id.Length == 0 || (ByPlayerId(id) is { } other && other != p)) return FAIL;
            p["player_id"] = id;
            p["os_kind"] = f["os_kind_changed"];
            p["login_type"] = f["login_type"];
            return OK;
        });
        On("nick_duplicate_check", (p, f) => NickState(f["nick_name"], p));
        On("member_nickname_change", (p, f) =>
        {
            if (NickState(f["nick_name"], p) != OK || !CanSpend(p, f, "updated_save_value")) return FAIL;
            p["nick"] = f["nick_name"];
            p.Save(f, "updated_save_value", "ruby");
            return OK;
        });
        On("member_representative_monster_change", (p, f) => Set(p, "leader", f["slot_number"]));
        On("tutorial_step_info_process", (p, f) => Set(p, "tutorial", f["tutorial_step"]));
        On("term_ok", (p, _) => Set(p, "term_ok", "Y"));
        On("push_ok", (p, f) => Set(p, "push_ok", f["push_ok"] == "N" ? "N" : "Y"));
        On("set_push_key", (p, f) => Set(p, "push_key", f["push_key"]));
        On("country_code", (p, _) => OK + "/" + p["country"]);
        On("setting_server_change", (p, f) => int.TryParse(f["server_name"], out _) ? Set(p, "server_index", f["server_name"]) : FAIL);
        On("attack_average", (p, f) => Set(p, "battle_power", f["attack_average"]));
        On("attack_average_round", (p, f) => Set(p, "battle_power_round", f["attack_average"]));
    }

    /// <summary>The client version the server asks for (ServerManager's currentVer is 393); from EPM_CLIENT_VERSION or set by a test.</summary>
    public int ClientVersion = int.TryParse(Environment.GetEnvironmentVariable("EPM_CLIENT_VERSION"), out int v) ? v : 393;

    static string NewSession() => Guid.NewGuid().ToString("N").Substring(0, 20);

    Player ByPlayerId(string id) =>
        id.Length == 0 || id == "UNDEFINE" ? null : Players.Values.FirstOrDefault(p => p["player_id"] == id);

    /// <summary>100: the nickname is free; 200: another player has it; 2000: it can't be a nickname (empty, too long, or holds a separator).</summary>
    string NickState(string nick, Player self)
    {
        if (nick.Trim().Length == 0 || nick.Length > 16 || nick.IndexOfAny(new[] { '|', '/', '<', '>', ':', '@', '\t' }) >= 0) return "2000";
        return Players.Values.Any(o => o != self && o["nick"] == nick) ? FAIL : OK;
    }

    static string Set(Player p, string key, string value)
    {
        p[key] = value;
        return OK;
    }

    /// <summary>A ruby total posted after spending may not exceed what the player holds.</summary>
    static bool CanSpend(Player p, Form f, string field, string key = "ruby") =>
        !f.Has(field) || (long.TryParse(f[field], out var v) && v >= 0 && v <= p.N(key));
}
