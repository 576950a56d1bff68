// Stands in for the game's server: shop purchases, the mailbox and coupons.
namespace GameServer;

public partial class Server
{
    int nextBuyCode = 1;

    void RegisterShop()
    {
        // 구매 요청: 구매 코드를 내준다. 답: 100|구매 코드
        On("shop_buy_request", (p, f) =>
        {
            if (f["item_type"].Length == 0 || f["item_id"].Length == 0) return FAIL;
            string code = p["gamecode"] + "-" + nextBuyCode++;
            p["buy_" + code] = f["item_type"] + ":" + f["item_id"];
            return OK + "|" + code;
        });
        On("shop_ruby_buy", (p, f) =>
        {
            // 광고 보상 루비(ads_ok = Y)는 결제 없이 받는다.
            if (!Redeem(p, f) && f["ads_ok"] != "Y") return FAIL;
            p.Save(f, "gem", "ruby");
            p.Save(f, "dice_ticket_count", "dice_ticket");
            return OK;
        });
        On("shop_package_buy", (p, f) =>
        {
            if (!Redeem(p, f)) return FAIL;
            p.Save(f, "iron", "iron");
            p.Save(f, "gem", "ruby");
            var monsterSlots = Ints(f["slot_plus_monster"]).ToList();
            if (monsterSlots.Count > 0) p["monster_slots"] = Math.Max(p.MonsterSlots, monsterSlots.Max() + 1).ToString();
            var relicSlots = Ints(f["slot_plus_relics"]).ToList();
            if (relicSlots.Count > 0) p["relic_slots"] = Math.Max(p.N("relic_slots"), relicSlots.Max() + 1).ToString();
            AddRewards(p, f);
            string once = f["item_id"] switch { "0" => "once_starter", "5" => "once_west", "7" => "once_face1811", "10" => "once_face1902", _ => null };
            if (once != null) p[once] = "Y";
            return OK;
        });
        // 기간 상품: 버프 시작 시간을 돌려준다. 답: 100|시작 시간[|...]
        On("shop_period_buy", (p, f) =>
        {
            if (!Redeem(p, f)) return FAIL;
            SaveTotals(p, f);
            string now = Fmt(Now);
            switch (f["use_case"])
            {
                case "buff_speed_term": Buff(p, f, "speed", now); break;
                case "buff_item_term": Buff(p, f, "stats", now); break;
                case "buff_warp_term": Buff(p, f, "warp", now); break;
                case "buff_soul_term": Buff(p, f, "soul", now); break;
                case "buff_trinity_term":
                    foreach (var kind in new[] { "speed", "stats", "warp" }) p["buff_" + kind + "_time"] = now;
                    return string.Join("|", OK, now, now, now);
                case "term_ruby_iron_1000":
                    p["period_start"] = now;
                    p["period_count"] = "0";
                    return string.Join("|", OK, now, p["period_count"]);
            }
            return OK + "|" + now;
        });

        On("msg_send", (p, f) =>
        {
            // 쿠폰 보상 우편은 coupon_process 를 거친 쿠폰마다 한 번.
            if (f.Has("coupon_number"))
            {
                if (p["coupon_" + f["coupon_number"]] != "sent") return FAIL;
                p["coupon_" + f["coupon_number"]] = "used";
            }
            p.Mails.Add(new Mail
            {
                Idx = p.NextMail++, Type = f["type_index"], Ruby = Num(f["reward_ruby"]), Iron = Num(f["reward_ironbar"]), Soul = Num(f["reward_soul"]),
                MonCount = Num(f["reward_monster_count"]), MonTier = Num(f["reward_monster_tier"]), MonId = f["reward_monster_id"],
                RelCount = Num(f["reward_relics_count"]), RelTier = Num(f["reward_relics_tier"]), RelId = f["reward_relics_id"],
            });
            // 구독 일일 보상 (300): 받을 날 수만큼 하루 루비 3000, 철 200 (상품 표), 받은 날 수를 더해 둔다
            if (f["type_index"] == "300" && f.I("term_ruby_iron_1000_count") > 0)
            {
                var mail = p.Mails[^1];
                mail.Ruby = (3000 * f.I("term_ruby_iron_1000_count")).ToString();
                mail.Iron = (200 * f.I("term_ruby_iron_1000_count")).ToString();
                p["period_count"] = (f.I("term_ruby_iron_1000_count_prev") + f.I("term_ruby_iron_1000_count")).ToString();
            }
            // 한 번만 받는 보상 우편 (Mailbox.BEGIN, DAILY_MON..SUN, REVIVE, TUTORIAL, PVP, STAR, STAR6 .. DEVIL): 보냈다는 표시
            int type = f.I("type_index", -1);
            if (type >= 1 && type <= 7) p["mail_daily_date"] = Now.ToString("yyyyMMdd");
            else if (MailFlags.TryGetValue(type, out var flag)) p[flag] = "Y";
            return OK;
        });
        // 우편 목록: 번호|종류|루비|철|영혼|몬스터 수|몬스터 등급|유물 수|유물 등급|몬스터|유물|보낸 날|만료일|받음 (MailBase.Create 순서)
        On("msg_get", (p, _) => OK + "/" + List(14, p.Mails.Select(m => string.Join("|", m.Idx, m.Type, m.Ruby, m.Iron, m.Soul, m.MonCount, m.MonTier,
            m.RelCount, m.RelTier, m.MonId, m.RelId, Fmt(m.Sent), Fmt(m.Sent.AddDays(7)), m.Received ? "Y" : "N"))));
        On("msg_recive", (p, f) =>
        {
            var mail = p.Mails.FirstOrDefault(m => m.Idx.ToString() == f["idx"]);
            if (mail == null || mail.Received) return FAIL;
            mail.Received = true;
            SaveTotals(p, f);
            AddRewards(p, f);
            return OK;
        });
        On("msg_delete_all", (p, _) => { p.Mails.RemoveAll(m => m.Received); return OK; });
        On("msg_delete_indivisual", (p, f) => p.Mails.RemoveAll(m => m.Idx.ToString() == f["idx"]) > 0 ? OK : FAIL);
        // 쿠폰: 답 100|쿠폰 번호|우편 종류 (종류 - 200 = 보상), 그 뒤 클라이언트가 msg_send 로 보상 우편을 보낸다.
        On("coupon_process", (p, f) =>
        {
            string code = f["coupon_number"].Trim();
            if (!Coupons.TryGetValue(code, out var type) || p["coupon_" + code] == "used") return FAIL;
            p["coupon_" + code] = "sent";
            return string.Join("|", OK, code, type);
        });
    }

    /// <summary>A purchase needs the buy code that shop_buy_request gave this player for this item; each code is used once.</summary>
    static bool Redeem(Player p, Form f)
    {
        string key = "buy_" + f["buy_code"];
        if (p[key] != f["item_type"] + ":" + f["item_id"]) return false;
        p.V.Remove(key);
        return true;
    }

    /// <summary>Monsters (set_monster_id / set_grade / set_slot_number) and relics (set_relic_id / set_slot_number_relic) joined with '-'.</summary>
    static void AddRewards(Player p, Form f)
    {
        var ids = Ints(f["set_monster_id"]).ToList();
        var slots = Ints(f["set_slot_number"]).ToList();
        var grades = Ints(f["set_grade"]).ToList();
        for (int i = 0; i < ids.Count; i++)
        {
            int slot = i < slots.Count && !p.Monsters.ContainsKey(slots[i]) ? slots[i] : p.FreeSlot(0);
            p.Monsters[slot] = new Mon { Dic = ids[i], Tier = grades.Count == 0 ? 1 : grades[Math.Min(i, grades.Count - 1)] };
        }
        var relics = Ints(f["set_relic_id"]).ToList();
        var relicSlots = Ints(f["set_slot_number_relic"]).ToList();
        for (int i = 0; i < relics.Count; i++)
        {
            int slot = i < relicSlots.Count ? relicSlots[i] : 0;
            while (p.Relics.ContainsKey(slot)) slot++;
            p.Relics[slot] = relics[i];
        }
    }

    static readonly Dictionary<int, string> MailFlags = new()
    {
        [0] = "mail_begin", [8] = "mail_rebirth", [9] = "mail_tutorial", [10] = "mail_pvp", [11] = "mail_5star", [14] = "mail_6star",
        [15] = "mail_cursed", [16] = "mail_stage", [17] = "mail_reinforce", [18] = "mail_round", [19] = "mail_devil",
    };

    static string Num(string s) => long.TryParse(s, out var v) ? v.ToString() : "0";
}
