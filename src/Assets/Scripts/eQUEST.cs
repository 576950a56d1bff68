// 일일 퀘스트 (Quest.QUEST_INFO 순서)
public enum eQUEST
{
    LEVEL = 0,
    STAGE,
    EQUIPMENT,
    TRAINNING,
    ADVENTURE,
    PVP,
    CURSE,
    REINFORCE,
    MONSTERSROUND,
}
