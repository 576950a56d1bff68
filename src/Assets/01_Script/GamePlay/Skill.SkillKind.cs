public static partial class Skill
{
    // 레벨업시 몬스터 능력치를 다시 계산해야 하는 스킬 (공격력, 마력, 체력)
    public enum SKILL_KIND
    {
        COMRADETOP = (int)SKILL.SPIRITOFFIRE,
        COMRADEMONEY = (int)SKILL.SPIRITOFWATER,
        COMRADEHUP = (int)SKILL.SPIRITOFLIFE,
    }
}
