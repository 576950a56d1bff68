// 저주의 광산 웨이브 정보 (EndContent.CURSED_MINE_INFO)
public class CursedMineInfo
{
    public int ENEMY_UPGRADE;
    public int ENEMY_COUNT_WAVE;
    public int WAVE_TIME;

    // 몬스터 등급 확률 누적값
    public int R0 = 0;
    public int R1 = 0;
    public int R2 = 0;
    public int R3 = 0;
    public int R4 = 0;
    public int R5 = 0;
}
