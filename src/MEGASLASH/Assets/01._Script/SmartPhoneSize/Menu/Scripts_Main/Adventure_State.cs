// 던전 탐색 상태 (DungeonBase.GetAdventureState : 0 잠금, 1 대기, 2 탐색 완료, 3 탐색 중)
// 퀵메뉴 "보상 받기"는 Adventuring 인 던전의 보상을 받으므로 탐색이 끝난 2 번과 같다.
public enum Adventure_State
{
    Lock = Dungeon.ADVENTURE_LOCK,
    Idle = Dungeon.ADVENTURE_READY,
    Adventuring = Dungeon.ADVENTURE_COMPLETE,
    Complete = Dungeon.ADVENTURE_PROCESS,
}
