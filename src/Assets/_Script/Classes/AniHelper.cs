// 스파인 애니메이션 이름 (Monster.ANI_KIND 와 같은 이름)
public static class AniHelper
{
    public const string ANIMATION_IDLE = "idle";
    public const string ANIMATION_WALK = "walk";
    public const string ANIMATION_ATTACK = "attack";
    public const string ANIMATION_SKILL_CAST = "skill_cast";
}
