public class ColliderSkillMephisto : ColliderSkillFlyToPoint
{
}
