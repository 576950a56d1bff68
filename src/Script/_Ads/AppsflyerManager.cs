using System.Collections.Generic;
using UnityEngine;

// AppsFlyer 이벤트 기록: 게임 이벤트를 이름과 값으로 AppsFlyer 에 보낸다 (M_ 마일스톤, S_ 스테이지/광고 시청)
public class AppsflyerManager : Singleton<AppsflyerManager>
{
    public void M_TermOkEvent(string value) { SendEvent("m_term_ok", value); }
    public void M_CreatNickNmaeEvent(string value) { SendEvent("m_create_nickname", value); }
    public void M_FirstSkillOpenEvent(string value) { SendEvent("m_first_skill_open", value); }

    public void M_PurchaseEvent(string currency, string priceString, string revenue, string quantity)
    {
        Dictionary<string, string> values = new Dictionary<string, string>();
        values.Add("af_currency", currency);
        values.Add("af_price", priceString);
        values.Add("af_revenue", revenue);
        values.Add("af_quantity", quantity);
        AppsFlyer.trackRichEvent("af_purchase", values);
    }

    // 스테이지 번호(6자리)별 도달 이벤트
    public void S_StageUserEvent(string stage, string value) { SendEvent("s_stage_" + stage, value); }

    public void S_VideoGoldEvent(string value) { SendEvent("s_video_gold", value); }
    public void S_VideoRubyEvent(string value) { SendEvent("s_video_ruby", value); }
    public void S_VideoSpeedEvent(string value) { SendEvent("s_video_speed", value); }
    public void S_VideoStatEvent(string value) { SendEvent("s_video_stat", value); }
    public void S_VideoSkillTimeEvent(string value) { SendEvent("s_video_skill_time", value); }
    public void S_VideoTreasureEvent(string value) { SendEvent("s_video_treasure", value); }
    public void S_VideoPrestigeEvent(string value) { SendEvent("s_video_prestige", value); }
    public void S_Video6StarEvent(string value) { SendEvent("s_video_6star", value); }
    public void S_VideoAltarEvent(string value) { SendEvent("s_video_altar", value); }
    public void S_VideoDiceTicketEvent(string value) { SendEvent("s_video_dice_ticket", value); }

    private void SendEvent(string eventName, string value)
    {
        Dictionary<string, string> values = new Dictionary<string, string>();
        values.Add("value", value);
        AppsFlyer.trackRichEvent(eventName, values);
    }
}
