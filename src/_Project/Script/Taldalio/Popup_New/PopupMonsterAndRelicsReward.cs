/*
 * Shows a monster or relic reward with a fixed description text. Both panels are hidden, then type
 * 5 shows the monster icon at its tier and type 4 shows the relic icon, which ignores the tier.
 * Any other type leaves both panels hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupMonsterAndRelicsReward : MonoBehaviour
{
    public GameObject RelicsObj;
    public GameObject MonsterObj;

    public BookMonsterIcon Monster;
    public BookRelicsIcon Relics;

    public Text Content;        // Description 

    public void SetInit(int type, int dicIndex, int tier)
    {
        Content.text = LanguageData.NORMALGAME_TEXT[376];

        RelicsObj.SetActive(false);
        MonsterObj.SetActive(false);

        switch (type)
        {
            case 5:
                MonsterObj.SetActive(true);
                Monster.UI_UpdateMonsterIconByReward(dicIndex, tier);
                break;
            case 4:
                RelicsObj.SetActive(true);
                Relics.UI_UpdateRelicsIconByReward(dicIndex);
                break;
        
        }
    }
}
