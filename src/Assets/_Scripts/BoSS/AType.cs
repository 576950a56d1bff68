// Monster.ANI_KIND 인덱스
public enum AType
{
    DEAD = (int)Monster.ANI_KIND_INDEX.DEAD,
    DIE = (int)Monster.ANI_KIND_INDEX.DEAD,
}
