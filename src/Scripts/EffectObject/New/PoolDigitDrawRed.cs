// DigitDraw (빨강 숫자) 오브젝트 풀 (Manager_StagePlay.Start 에서 Create)
public class PoolDigitDrawRed : SingletonForSimplePool<PoolDigitDrawRed>
{
}
