/*
 * Bridges a smithy Spine animation and the popup that started it. A caller sets either the
 * manufacture or the upgrade popup as the callback, which also configures the child animation.
 * When the child reaches its final event, Finish notifies the stored popup, manufacture taking
 * precedence, and destroys this object.
 */
using UnityEngine;

public class SpineSmithyBase : MonoBehaviour {

	public SpineSmithyGraphic Child;
	private PopupSmithyManufact CallbackMake;
	private PopupSmithyUpgrade CallbackUpgrade;

	private bool IsSuccess;
	private bool IS_TUTORIAL_BUTTON = false;

	public void SetCallBack(PopupSmithyManufact callback, bool isTutorialButton = false)
	{
		CallbackMake = callback;
		IS_TUTORIAL_BUTTON = isTutorialButton;
		Child.SetParent(this, true);
	}

	public void SetCallBackUpgrade(PopupSmithyUpgrade callback, bool isSuccess, bool isFast)
	{
		CallbackUpgrade = callback;
		IsSuccess = isSuccess;
		Child.SetParent(this, IsSuccess, isFast);
	}

	public void Finish()
	{	
		if(CallbackMake)
		{
			CallbackMake.CreateEquipmentReturn(IS_TUTORIAL_BUTTON);
		}
		else if(CallbackUpgrade)
		{
			CallbackUpgrade.FinishSpine();
		}
		
		Destroy(gameObject);
	}			
}
