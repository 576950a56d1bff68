// 애니메이션 이벤트 번호
public static class MCNS
{
    public enum BulletEvent
    {
        Animator_SkeletonLoad = 0,
        Bullet_Finish = 1,
    }

    public enum DeadEvent
    {
        Pool = 0,
    }
}
