public partial class PopupState
{
    // 가격 테이블 값(int)으로 부르는 호출
    public void SetPrice(int price, int type = 1)
    {
        SetPrice((ulong)price, type);
    }
}
