public class ColliderSkillBanshee : ColliderSkillFlyToPoint
{
}
