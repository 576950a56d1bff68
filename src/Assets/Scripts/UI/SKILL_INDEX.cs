// 메인 스킬 인덱스 (Skill.SKILL 과 같은 번호)
public enum SKILL_INDEX
{
    METRO = (int)Skill.SKILL.METEOR,
    TSUNAMI = (int)Skill.SKILL.TSUNAMI,
    YGGDRASIL_SYMPHONY = (int)Skill.SKILL.YGGDRASIL,
    YGGDRASIL_SYMPHONY_2 = (int)Skill.SKILL.WARMTH,          // 회복 간격 감소
    CURSE_OF_STEEL = (int)Skill.SKILL.CURSEOFSTEEL,
    CURCE_OF_STEEL_2 = (int)Skill.SKILL.QUICKSILVER,         // 지속 시간 증가
    EARTHQUAKE = (int)Skill.SKILL.EARTHQUAKE,
}
