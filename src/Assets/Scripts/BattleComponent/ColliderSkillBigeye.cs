public class ColliderSkillBigeye : ColliderSkillFlyToPoint
{
}
