public partial class Town_GameObject
{
    public enum eTapKind
    {
        Prestige = (int)Town.SUB_TAP.REBIRTH,
    }
}
