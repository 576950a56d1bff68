using UnityEngine;
using UnityEngine.UI;

public class ResultRuby : MonoBehaviour {
	public Text TxRuby;
	public Text TxTicket;
	public GameObject ObjTicket;

	// 루비 구매 결과 : 받은 루비와 주사위 티켓
	public void UI_SetInitResult (int ruby, int ticket) {
		TxRuby.text = "x" + ruby.ToString();
		TxTicket.text = "x" + ticket.ToString();
		ObjTicket.SetActive(ticket > 0);
	}
}
