// Monster.ANI_KIND 인덱스
public enum HeroAnimationType
{
    eHeroIdle = (int)Monster.ANI_KIND_INDEX.IDLE,
}
