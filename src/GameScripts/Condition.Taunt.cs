public partial class Condition
{
    public const int CONDITION_TAUNT = ENUM_CONDITION.TAUNT;
}
