public class ColliderSkillMummy : ColliderSkillFlyToPoint
{
}
