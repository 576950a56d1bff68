// Stands in for the game's server: one player's stored state, and the login reply (DataManager.MemberLogin) built from it.
namespace GameServer;

public class Mon { public int Dic, Lv = 1, Awake, Tier = 1, Mine = -1, Train = -1, Dungeon = -1; public int[] Eq = { -1, -1, -1, -1, -1 }; }
public class MineSlot { public int GoldLv = 1, SoulLv; public int[] Mon = { -1, -1, -1 }; }
public class Equip { public int Type, Level = 1, Tries; }
public class TrainSlot { public int Mon = -1; public bool Running, ByRuby; public string Start = ""; }
public class DungeonSlot { public bool Open, Started, ByRuby; public int[] Mon = { -1, -1, -1 }; public string Start = ""; }
public class Mail
{
    public int Idx; public string Type = "0", Ruby = "0", Iron = "0", Soul = "0", MonCount = "0", MonTier = "0", RelCount = "0", RelTier = "0",
        MonId = "", RelId = ""; public DateTime Sent = Server.Now; public bool Received;
}

public class Player
{
    /// <summary>The user row of the login reply, field by field (block 1 of DataManager.MemberLogin); "" = a field the client skips.</summary>
    public static readonly string[] UserRow =
    {
        "country", "", "", "gamecode", "", "main_stage", "", "", "", "", "", "server_index", "nick", "leader", "rebirth", "max_soul",
        "max_stage", "", "pvp_win", "pvp_lose", "gold", "soul", "ruby", "iron", "push_ok", "", "", "term_ok", "mon_refresh_time",
        "relic_refresh_time", "tutorial", "monster_book", "relic_book", "mail_begin", "mail_daily_date", "mail_rebirth", "mail_tutorial",
        "mail_pvp", "mail_5star", "quest_daily", "achievements", "battle_power", "pvp_ticket", "can_buy_mon_list", "can_buy_relic_list",
        "cool_stats", "cool_speed", "cool_ruby", "cool_gold", "cool_skill", "buff_speed_kind", "buff_speed_time", "buff_speed_count",
        "buff_stats_kind", "buff_stats_time", "buff_stats_count", "pvp_ticket_time", "pvp_refresh_time", "pvp_prev", "once_starter",
        "pvp_top_rank", "pvp_acc_win", "pvp_acc_lose", "server_end_time", "cursed_ticket", "cursed_ticket_time", "last_rebirth_time",
        "once_face1811", "once_west", "buff_warp_kind", "buff_warp_time", "buff_warp_count", "buff_soul_kind", "buff_soul_time",
        "buff_soul_count", "cool_teleport", "devil_demon", "devil_undead", "devil_ghost", "devil_beast", "period_start", "period_count",
        "mail_6star", "mail_cursed", "mail_stage", "mail_reinforce", "mail_round", "mail_devil", "booty_count", "booty_type",
        "dante_stage", "dante_ticket", "dante_ticket_time", "dice_pos", "dice_ticket", "cool_dice", "once_face1902",
    };

    public readonly Dictionary<string, string> V = new();
    public readonly SortedDictionary<int, Mon> Monsters = new();
    public readonly List<MineSlot> Mines = new();
    public readonly SortedDictionary<int, int> Relics = new();
    public readonly SortedDictionary<int, Equip> Equips = new();
    public readonly List<TrainSlot> Trainings = new();
    public readonly SortedDictionary<int, DungeonSlot> Dungeons = new();
    public readonly SortedDictionary<int, int> Skills = new();
    public readonly List<Mail> Mails = new();
    public readonly List<string> PvpRecords = new(), RoundRecords = new(), DanteRecords = new();
    public readonly List<(int league, long kill)> KillRecords = new();
    public readonly List<(int league, int stage)> StageRecords = new();
    public List<string> PvpList = new(), RoundList = new();
    public int NextMail = 1;

    public string this[string key]
    {
        get => V.TryGetValue(key, out var v) ? v : "";
        set => V[key] = value ?? "";
    }
    public long N(string key) => long.TryParse(this[key], out var v) ? v : 0;
    public void Add(string key, long delta) => this[key] = (N(key) + delta).ToString();

    /// <summary>Stores a posted total unless it is the client's "no change" mark (-1).</summary>
    public void Save(Form f, string field, string key)
    {
        if (f.Has(field)) this[key] = f[field];
    }

    public Player(string playerId, string gamecode)
    {
        string now = Server.Fmt(Server.Now);
        foreach (var k in UserRow) if (k.Length > 0) V[k] = "";
        foreach (var (k, v) in new (string, string)[]
        {
            ("player_id", playerId), ("gamecode", gamecode), ("country", "UNKNOWN"), ("server_index", "1"), ("nick", "unknown"),
            ("main_stage", "1"), ("max_stage", "1"), ("leader", "0"), ("rebirth", "0"), ("max_soul", "0"), ("pvp_win", "0"), ("pvp_lose", "0"),
            ("gold", "5000"), ("soul", "0"), ("ruby", "500"), ("iron", "10"), ("dice_ticket", "3"), ("push_ok", "Y"), ("term_ok", "N"),
            ("tutorial", "3-0"), ("monster_book", "0"), ("relic_book", "0"), ("mail_daily_date", "20000101"), ("battle_power", "0"),
            ("pvp_ticket", "5"), ("can_buy_mon_list", "-1:0:-1:0:-1:0"), ("can_buy_relic_list", "-1:-1:-1"),
            ("buff_speed_kind", "0"), ("buff_speed_count", "0"), ("buff_stats_kind", "0"), ("buff_stats_count", "0"),
            ("buff_warp_kind", "0"), ("buff_warp_count", "0"), ("buff_soul_kind", "0"), ("buff_soul_count", "0"),
            ("pvp_ticket_time", now), ("pvp_prev", "0"), ("pvp_top_rank", "0"), ("pvp_acc_win", "0"), ("pvp_acc_lose", "0"),
            ("server_end_time", now), ("cursed_ticket", "3"), ("cursed_ticket_time", now), ("last_rebirth_time", now),
            ("devil_demon", "0"), ("devil_undead", "0"), ("devil_ghost", "0"), ("devil_beast", "0"), ("period_count", "-1"),
            ("booty_count", "0"), ("dante_stage", "0"), ("dante_ticket", "10"), ("dante_ticket_time", now), ("dice_pos", "0"),
            ("climb_current", "0"), ("climb_top", "0"), ("best_climb", "0"), ("top_cursed_kill", "0"), ("best_cursed_kill", "0"),
            ("pvp_rank", "0"), ("round_rank", "0"), ("round_win", "0"), ("round_lose", "0"), ("round_top_rank", "0"),
            ("round_acc_win", "0"), ("round_acc_lose", "0"), ("round_ticket", "5"), ("round_ticket_time", now), ("round_team", ""),
            ("battle_power_round", "0"), ("dante_rank", "0"), ("monster_slots", "6"), ("relic_slots", "6"),
        })
            V[k] = v;
        foreach (var k in new[] { "mail_begin", "mail_rebirth", "mail_tutorial", "mail_pvp", "mail_5star", "once_starter", "once_face1811",
                     "once_west", "mail_6star", "mail_cursed", "mail_stage", "mail_reinforce", "mail_round", "mail_devil", "once_face1902" })
            V[k] = "N";
        Mines.Add(new MineSlot()); Mines.Add(new MineSlot());
        Trainings.Add(new TrainSlot());
    }

    public List<string> Opponents(string kind) => kind == "pvp" ? PvpList : RoundList;
    public List<string> Records(string kind) => kind == "pvp" ? PvpRecords : RoundRecords;

    public int MonsterSlots => (int)N("monster_slots");

    /// <summary>The reply to exist_user after "100/": the 16 blocks that DataManager.MemberLogin reads.</summary>
    public string LoginData()
    {
        var b = new List<string>
        {
            "1|2|" + Server.Fmt(Server.Now) + "|" + this["session"],
            "1|" + UserRow.Length + "|" + string.Join("|", UserRow.Select(k => k.Length > 0 ? this[k] : "")),
            Server.List(16, Monsters.Select(m => $"{m.Key}|{m.Value.Dic}|{m.Value.Lv}|{m.Value.Awake}|{m.Value.Tier}|{m.Value.Eq[0]}|{m.Value.Eq[1]}|{m.Value.Eq[2]}||{m.Value.Mine}||{m.Value.Train}|{m.Value.Dungeon}||{m.Value.Eq[3]}|{m.Value.Eq[4]}")
                .DefaultIfEmpty("|||||||||||||||"), MonsterSlots * 2 - 5),
            Server.List(6, Mines.Select((m, i) => $"{i}|{m.Mon[0]}|{m.Mon[1]}|{m.Mon[2]}|{m.GoldLv}|{m.SoulLv}")),
            Server.List(2, Relics.Select(r => r.Key + "|" + r.Value).DefaultIfEmpty("|"), (int)N("relic_slots")),
            Server.List(5, Equips.Select(e => $"{e.Value.Type}|{e.Value.Level}||{e.Value.Tries}|{e.Key}")),
            Server.List(5, Trainings.Select((t, i) => $"{i}|{t.Mon}|{(t.Running ? "Y" : "N")}|{t.Start}|{(t.ByRuby ? "Y" : "N")}")),
            Server.List(9, Dungeons.Select(d => $"{d.Key}||{(d.Value.Open ? "Y" : "N")}|{d.Value.Mon[0]}|{d.Value.Mon[1]}|{d.Value.Mon[2]}|{(d.Value.Started ? "Y" : "N")}|{d.Value.Start}|{(d.Value.ByRuby ? "Y" : "N")}")),
            Server.List(4, Skills.Select(s => $"{s.Key}||Y|{s.Value}")),
            "1|1|" + Mails.Count(m => !m.Received),
            "0",
            "1|2|" + Server.Fmt(Server.NextDay) + "|" + Server.Fmt(Server.NextWeek),
            "1|10|" + LeagueInfo(),
            // 라운드: 승|패|최고 순위|누적 승|누적 패|티켓|마지막 충전 시간|팀 (DataManager.MemberLogin case 13)
            "1|8|" + string.Join("|", this["round_win"], this["round_lose"], this["round_top_rank"], this["round_acc_win"], this["round_acc_lose"],
                this["round_ticket"], this["round_ticket_time"], this["round_team"]),
            "1|2|" + this["best_climb"] + "|" + this["best_cursed_kill"],
            "1|1|" + this["dante_rank"],
        };
        return string.Join("/", b);
    }

    /// <summary>League state: stage league, its week end, climbing current/top, cursed league, its week end, -, top cursed kill, pvp league, round league.</summary>
    public string LeagueInfo()
    {
        string week = Server.Fmt(Server.NextWeek), league = Server.LeagueCount.ToString();
        return string.Join("|", league, week, this["climb_current"], this["climb_top"], league, week, "", this["top_cursed_kill"], league, league);
    }

    /// <summary>The lowest free server index from start (battle slots from 0, garage slots from 1000).</summary>
    public int FreeSlot(int start)
    {
        int i = start;
        while (Monsters.ContainsKey(i)) i++;
        return i;
    }
}
