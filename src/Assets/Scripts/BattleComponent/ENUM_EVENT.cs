// CharacterBase.InitState 의 시작 애니메이션 종류
public static class ENUM_EVENT
{
    public const int IDLE = 0;
    public const int READY = 1;
    public const int MOVE = 2;
    public const int ATTACK = 3;
    public const int ATTACK_END = 4;
    public const int ATTACK_2 = 5;
    public const int POINT_SKILL_1 = 6;
    public const int POINT_SKILL_2 = 7;
    public const int ATTACKED = 8;
    public const int DEAD = 9;
    public const int MINE = 10;
}
