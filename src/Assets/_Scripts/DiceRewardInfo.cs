/*
 * Holds one dice reward entry: amounts of ruby, ironbar, ticket, relics and monster, plus a rate.
 * The fields are private and are set only by Create, and the Get methods just return them, so an
 * entry cannot change once Create returns.
 */
using UnityEngine;

public class DiceRewardInfo
{
    private int SEQ;
    private int AMOUNT_RUBY;
    private int AMOUNT_IRONBAR;
    private int AMOUNT_TICKET;
    private int AMOUNT_RELICS;
    private int AMOUNT_MONSTER;
    private int RATE;

    //인스턴스 생성
    public static DiceRewardInfo Create(int seq, int amount_ruby, int amount_ironbar, int amount_ticket,
        int amount_relics, int amount_monster, int rate)
    {
        // The object initializer can assign the private fields because it runs inside the class's
        // own static method, and no constructor logic runs first.
        DiceRewardInfo instance = new DiceRewardInfo(
            )
        {
            SEQ = seq,
            AMOUNT_RUBY = amount_ruby,
            AMOUNT_IRONBAR = amount_ironbar,
            AMOUNT_TICKET = amount_ticket,
            AMOUNT_RELICS = amount_relics,
            AMOUNT_MONSTER = amount_monster,
            RATE = rate,
        };
        return instance;
    }

    public int GetSeq()
    {
        return this.SEQ;
    }

    public int GetAmountRuby()
    {
        return this.AMOUNT_RUBY;
    }

    public int GetAmountIronbar()
    {
        return this.AMOUNT_IRONBAR;
    }

    public int GetAmountTicket()
    {
        return this.AMOUNT_TICKET;
    }

    public int GetAmountRelics()
    {
        return this.AMOUNT_RELICS;
    }

    public int GetAmountMonster()
    {
        return this.AMOUNT_MONSTER;
    }

    public int GetRate()
    {
        return this.RATE;
    }
}
