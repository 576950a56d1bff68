public class ColliderSkillGoomeeho : ColliderSkillFlyToPoint
{
}
