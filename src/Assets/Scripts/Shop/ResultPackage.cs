using UnityEngine;
using UnityEngine.UI;

public class ResultPackage : MonoBehaviour {
	public Text TxTitle;
	public Text TxRuby;
	public Text TxIron;
	public Text TxMonsterSlot;
	public Text TxRelicsSlot;
	public GameObject ObjRuby;
	public GameObject ObjIron;
	public GameObject ObjMonsterSlot;
	public GameObject ObjRelicsSlot;
	public BookMonsterIcon[] Monsters;
	public BookRelicsIcon[] Relics;

	// 패키지 구매 결과 : 루비, 철, 몬스터, 유물, 슬롯
	public void UI_SetInitResult (string title, int ruby, int iron, int[] monsterIndex, int monsterTier, int[] relicsIndex, int monsterSlot, int relicsSlot) {
		TxTitle.text = title;

		ObjRuby.SetActive(ruby > 0);
		TxRuby.text = "x" + ruby.ToString();
		ObjIron.SetActive(iron > 0);
		TxIron.text = "x" + iron.ToString();
		ObjMonsterSlot.SetActive(monsterSlot > 0);
		TxMonsterSlot.text = "+" + monsterSlot.ToString();
		ObjRelicsSlot.SetActive(relicsSlot > 0);
		TxRelicsSlot.text = "+" + relicsSlot.ToString();

		for (int i = 0; i < Monsters.Length; i++) {
			bool show = monsterIndex != null && i < monsterIndex.Length;
			Monsters[i].gameObject.SetActive(show);
			if (show)
				Monsters[i].UI_UpdateMonsterIconByReward(monsterIndex[i], monsterTier);
		}

		for (int i = 0; i < Relics.Length; i++) {
			bool show = relicsIndex != null && i < relicsIndex.Length;
			Relics[i].gameObject.SetActive(show);
			if (show)
				Relics[i].UI_UpdateRelicsIconByReward(relicsIndex[i]);
		}
	}
}
