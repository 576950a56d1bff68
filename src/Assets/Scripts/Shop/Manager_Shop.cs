/*
 * Runs shop purchases for four tabs (items, rubies, packages and timed period goods) in two phases
 * that share static game state. ItemBuyRequest checks local limits or asks the server for a buy
 * code. It then hands off to a popup, a reward video or a cash purchase. ItemBuyResult takes a
 * tab, an item index, a buy code and payment info. From the current balances and buffs it builds
 * the values the server logs, posts them, and on success applies the grant locally through the
 * matching Result method. Every API coroutine shows the loading overlay and polls a flag that the
 * server callback clears. The result coroutines also wait out
 * StatesCurrent.IS_PROCESS_PAUSE_SERVER and hold Shop.IS_PROCESS_SERVER until the reply arrives.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Calls StartCoroutine on itself, so the singleton base must give it MonoBehaviour coroutine
/// support.
/// </summary>
public class Manager_Shop : SingletonShop<Manager_Shop>
{


	/// <summary>
	/// Tab 0 skips the server and checks locally with an empty buy code. Tabs 1 to 3 first ask the
	/// server with a type string and the item index as id. Any other tab index does nothing.
	/// </summary>
	public void ItemBuyRequest (int shopTabIndex, int itemDicIndex) {
		switch(shopTabIndex) {
		case 0:
			RequestItemTab(itemDicIndex,string.Empty);
			break;
		case 1:
			//서버 요청
			StartCoroutine(CoBuyRequest("RUBY",itemDicIndex.ToString(),(string complete)=>{
				// The reply must have at least two '|' fields. A first field of "100" counts as
				// accepted, and the second becomes the buy code. For example, "100|ab12" forwards
				// "ab12", while "100" alone or "300|x" shows the generic server error popup.
				string[] dataArray = complete.Split('|');
				if(dataArray.Length > 1) {
					if(dataArray[0].Equals("100")) {
						RequestRubyTab(itemDicIndex,dataArray[1]);
					}
					else {
						Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
					}
				}else{
					Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
				}
			}));
			break;
		case 2:
			//서버요청
			StartCoroutine(CoBuyRequest("PACKAGE",itemDicIndex.ToString(),(string complete)=>{
				string[] dataArray = complete.Split('|');
				if(dataArray.Length > 1) {
					if(dataArray[0].Equals("100")) {
						RequestPackageTab(itemDicIndex,dataArray[1]);
					}
					else {
						Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
					}
				}else{
					Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
				}
			}));
			break;
		case 3:
			//서버요청
			StartCoroutine(CoBuyRequest("PERIOD",itemDicIndex.ToString(),(string complete)=>{
				string[] dataArray = complete.Split('|');
				if(dataArray.Length > 1) {
					if(dataArray[0].Equals("100")) {
						RequestPeriodTab(itemDicIndex,dataArray[1]);
					}
					else {
						Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
					}
				}else{
					Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
				}
			}));
			break;
		}

	}

	/// <summary>
	/// Derives every logged value from state read before any local change, then posts it. The
	/// Result method that grants the item runs only after the server reports success.
	/// </summary>
	public void ItemBuyResult(int shopTabIndex, int itemDicIndex, string buyCode, string paymentInfo) {

		switch(shopTabIndex) {
		case 0:
			//서버요청
				ulong tempGoldAcq        = 0;
				string useCase           = string.Empty;
				string use_gold_log      = string.Empty;
				string rewardGold        = "-1";
				string goldTotal         = "-1";
				string use_gem_log       = "-1";
				string rewardGem         = "-1";
				string buffKind          = "-1";
				string currentS          = "-1";
				string currentStage      = string.Empty;
				// Buy type 0 means an ad and 1 means rubies. Any other type leaves the log tag
				// empty.
				switch(Shop.DIC_ITEM[itemDicIndex].GetBuyType()) {
				case 0:
				use_gold_log = "ads";
				break;
				case 1:
				use_gold_log = "ruby";
				break;
				}
				switch (Shop.DIC_ITEM[itemDicIndex].GetCategory()) {
					case 0:
					useCase = "buff_gold";
					if(Shop.DIC_ITEM[itemDicIndex].GetBuyType() == 1) {
						use_gem_log = ((System.UInt64)Shop.DIC_ITEM[itemDicIndex].GetBuyPrice()).ToString();
						// Sends the ruby balance the player will have after paying. For example,
						// 500 rubies and a price of 120 gives "380". The actual deduction happens
						// later, in ResultItemTab.
						rewardGem = ((System.UInt64)StatesResources.RUBY-(System.UInt64)Shop.DIC_ITEM[itemDicIndex].GetBuyPrice()).ToString();
					}
					// The same GetGoldByShop call is made again in ResultItemTab once the server
					// replies. goldTotal is the current gold plus this amount.
					tempGoldAcq = Formula.GetGoldByShop((int)StatesCurrent.MAIN_STAGE, Shop.DIC_ITEM[itemDicIndex].GetRewardAmount(), Mine.GOLD_EARNING_PER_MINUTE);
					rewardGold = tempGoldAcq.ToString();
					goldTotal = ((System.UInt64)StatesResources.GOLD + tempGoldAcq).ToString();
					break;
					case 1:
					useCase  = "buff_speed";
					buffKind = Shop.DIC_ITEM[itemDicIndex].GetMultiply().ToString();
					// Item seq 10 counts as four stacks of the speed buff; every other speed item
					// counts as one.
					int repetitionCount = 1;
					if(Shop.DIC_ITEM[itemDicIndex].GetSeq() == 10) {
						repetitionCount = 4;
					}
					// When the item's multiplier equals the active speed grade, the stacks add to
					// the accumulated count. For example, 2 accumulated plus seq 10 sends "6".
					// Otherwise seq 10 sends the literal 100004 and other items send the plain
					// stack count.
					if(Shop.DIC_ITEM[itemDicIndex].GetMultiply() == StatesBuff.SPEED_GRADE) {
						currentS = (StatesBuff.GetSpeedAccumulateCount() + repetitionCount).ToString();
					}
					else if(Shop.DIC_ITEM[itemDicIndex].GetSeq() == 10){
						currentS = 100004.ToString();
					}
					else {
						currentS = repetitionCount.ToString();
					}
					if(Shop.DIC_ITEM[itemDicIndex].GetBuyType() == 1) {
						use_gem_log = ((System.UInt64)Shop.DIC_ITEM[itemDicIndex].GetBuyPrice()).ToString();
						rewardGem = ((System.UInt64)StatesResources.RUBY-(System.UInt64)Shop.DIC_ITEM[itemDicIndex].GetBuyPrice()).ToString();
					}
					break;
					case 2:
					useCase = "buff_item";
					buffKind = Shop.DIC_ITEM[itemDicIndex].GetMultiply().ToString();
					// Only the item whose seq equals StatesBuff.STATS_SEQ adds onto the
					// accumulated stat count; any other item sends "1".
					if(Shop.DIC_ITEM[itemDicIndex].GetSeq() == StatesBuff.STATS_SEQ) {
						currentS = (StatesBuff.STATS_ACCUMULATE_COUNT+1).ToString();
					}
					else {
						currentS = "1";
					}
					if(Shop.DIC_ITEM[itemDicIndex].GetBuyType() == 1) {
						use_gem_log = ((System.UInt64)Shop.DIC_ITEM[itemDicIndex].GetBuyPrice()).ToString();
						rewardGem = ((System.UInt64)StatesResources.RUBY-(System.UInt64)Shop.DIC_ITEM[itemDicIndex].GetBuyPrice()).ToString();
					}
					break;
					case 3:
					useCase = "buff_cooltime";
					if(Shop.DIC_ITEM[itemDicIndex].GetBuyType() == 1) {
						use_gem_log = ((System.UInt64)Shop.DIC_ITEM[itemDicIndex].GetBuyPrice()).ToString();
						rewardGem = ((System.UInt64)StatesResources.RUBY-(System.UInt64)Shop.DIC_ITEM[itemDicIndex].GetBuyPrice()).ToString();
					}
					break;
					case 4:
					useCase = "teleport";
					if(Shop.DIC_ITEM[itemDicIndex].GetBuyType() == 1) {
						use_gem_log = ((System.UInt64)Shop.DIC_ITEM[itemDicIndex].GetBuyPrice()).ToString();
						rewardGem = ((System.UInt64)StatesResources.RUBY-(System.UInt64)Shop.DIC_ITEM[itemDicIndex].GetBuyPrice()).ToString();
					}
					// The target stage is the multiplier taken as a percent of MAX_ARRIVAL_STAGE,
					// truncated to an int. For example, multiplier 50 with a max of 301 gives 150.
					// The same expression is rebuilt on the next lines and again in ResultItemTab.
					currentStage = ((int)(Shop.DIC_ITEM[itemDicIndex].GetMultiply()/100f*StatesCurrent.MAX_ARRIVAL_STAGE)).ToString();
					int tempStageNum = (int)StatesCurrent.MAIN_STAGE;
					int tempArrivalStage = (int)((Shop.DIC_ITEM[itemDicIndex].GetMultiply()/100f)*StatesCurrent.MAX_ARRIVAL_STAGE);
					// The gold for the jump comes from GetGoldWarf, from the current main stage to
					// the target stage. goldTotal adds it to the current gold.
					tempGoldAcq = Formula.GetGoldWarf((ulong)tempStageNum,(ulong)tempArrivalStage);
					rewardGold = tempGoldAcq.ToString();
					goldTotal = ((System.UInt64)StatesResources.GOLD + tempGoldAcq).ToString();
					break;
				}

				// The arguments are positional. use_gold_log fills the use_case_step2 parameter,
				// which CoItemBuyResult compares with "ads". rewardGold fills use_gold_log and
				// goldTotal fills reward_gold.
				StartCoroutine(CoItemBuyResult(useCase,use_gold_log,rewardGold,use_gem_log,"-1","-1",
				                               goldTotal,rewardGem,"-1",
				                               "-1",buffKind,currentS,currentStage,(bool done)=>{
					if(done) {
						ResultItemTab(itemDicIndex);
					}
					else {
						Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
					}
				}));
			break;
		// Ad rubies (buy type 0) go through the item use-case API with the new ruby total. Cash
		// rubies (buy type 2) go through the ruby buy API with the payment info and buy code. Type
		// 1 posts nothing, so no result is applied.
		case 1:
			ulong rubyTotal    = (ulong) StatesResources.RUBY;
			ulong ticketTotal  = (ulong) StatesResources.DICE_TICKET;
			string isAds = "N";
			switch(Shop.DIC_RUBY[itemDicIndex].GetBuyType()) {
			case 0:
				rubyTotal +=((ulong)Shop.DIC_RUBY[itemDicIndex].GetRubyCount());
				isAds = "Y";
				StartCoroutine(CoItemBuyResult("ruby_item","ads","-1",((ulong)Shop.DIC_RUBY[itemDicIndex].GetRubyCount()).ToString(),
			                               "-1","-1","-1",
			                               rubyTotal.ToString(),"-1",
			                               "-1","-1","-1",string.Empty,(bool done)=>{
					if(done) {
						ResultRubyTab(itemDicIndex);
					}
					else {
						Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
					}
				}));
				break;
			case 2:
				string gem = "-1";
				string dice_ticket_count = "-1";
				if(Shop.DIC_RUBY[itemDicIndex].GetRubyCount() > 0) {
					// The ulong addition is evaluated before the "+ \"\"" turns it into text. For
					// example, 200 owned plus 50 granted gives "250". A field stays "-1" when the
					// item grants none of that resource.
					gem = rubyTotal+((ulong)Shop.DIC_RUBY[itemDicIndex].GetRubyCount())+"";
				}
				if(Shop.DIC_RUBY[itemDicIndex].GetTicketCount() > 0) {
					dice_ticket_count = ticketTotal+((ulong)Shop.DIC_RUBY[itemDicIndex].GetTicketCount())+"";
				}
				isAds = "N";
				StartCoroutine(CoRubyBuyResult("RUBY",itemDicIndex.ToString(),paymentInfo,buyCode,gem,dice_ticket_count,isAds,(bool complete)=>{
					if(complete) {
						ResultRubyTab(itemDicIndex);
					}
					else {
						Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
					}
				}));
				break;
			}
			break;
		// rubyTotal reuses the variable declared in tab 1's section. Only package buy type 2
		// builds and posts a request; types 0 and 1 do nothing.
		case 2:
			rubyTotal    = (ulong) StatesResources.RUBY;

			ulong ironTotal     = (ulong) StatesResources.IRON;

			int monsterSlot = 0;
			int relicsSlot  = 0;
			int monsterCount = 0;
			int relicsCount = 0;
			int mTier = 0;
			int rTier = 0;

			string monsterIndexListString = string.Empty;
			string relicsIndexListString  = string.Empty;
			string monsterSlotListString  = string.Empty;
			string relicsSlotListString   = string.Empty;
			string slotPlusMonsterString  = string.Empty;
			string wSlotPlusMonsterString = string.Empty;
			string slotPlusRelicsString   = string.Empty;

			int packageType = Shop.DIC_PACKAGE[itemDicIndex].GetBuyType();
			int[] monsterIndexList;
			int[] relicsIndex;
			switch(packageType) {
			case 0:
				break;
			case 1:
				break;
			case 2:
				rubyTotal +=((ulong)Shop.DIC_PACKAGE[itemDicIndex].GetRubyCount());
				ironTotal +=((ulong)Shop.DIC_PACKAGE[itemDicIndex].GetIronbarCount());
				monsterSlot = Shop.DIC_PACKAGE[itemDicIndex].GetMonsterslotCount();
				relicsSlot = Shop.DIC_PACKAGE[itemDicIndex].GetRelicsslotCount();
				monsterCount = Shop.DIC_PACKAGE[itemDicIndex].GetMonsterCount();
				relicsCount = Shop.DIC_PACKAGE[itemDicIndex].GetRelicsCount();
				mTier = Shop.DIC_PACKAGE[itemDicIndex].GetMonsterTier();
				rTier = Shop.DIC_PACKAGE[itemDicIndex].GetRelicsTier();
				// Both arrays are sized from the package's counts. A package with no monsters
				// leaves the monster strings empty.
				monsterIndexList = new int[monsterCount];
				relicsIndex = new int[relicsCount];
				int[] tempMonsterPossess = new int[monsterCount];
				int[] tempRelicsPossess = new int[relicsCount];
				// The pre-sized arrays are passed by ref to StatesCurrent. Their entries, one per
				// granted unit, become the slot lists sent to the server.
				StatesCurrent.GetServerIndexForAddMonsters(ref tempMonsterPossess);
				StatesCurrent.GetServerIndexForAddRelic(ref tempRelicsPossess);
				// Joins indexes with '-' and no trailing dash. An entry of -1 is replaced by
				// Monster.GetRandomIndexDicHero(-1). For example, the list [3,-1] with a random
				// roll of 7 sends "3-7".
				for (int i = 0; i < monsterCount; i++) {
					monsterIndexList[i] = Shop.DIC_PACKAGE[itemDicIndex].GetMonsterIndexList()[i];
					if(monsterIndexList[i] == -1) {
						monsterIndexList[i] = Monster.GetRandomIndexDicHero(-1);
					}

					if(i == monsterCount-1) {
						monsterIndexListString +=(monsterIndexList[i]);
						monsterSlotListString +=(tempMonsterPossess[i]);
					}
					else {
						monsterIndexListString +=(monsterIndexList[i]+"-");
						monsterSlotListString +=(tempMonsterPossess[i]+"-");
					}
				}
				// New monster slots are numbered upward from the current GetMaxMonsterList value;
				// for example, a max of 20 with 2 slots gives "20-21". Garage slot numbers start
				// at GARAGE_OFFSET plus GetMaxGarageList plus 1.
				for(int i = 0; i < monsterSlot; i++) {
					if(i == monsterSlot-1) {
						slotPlusMonsterString +=(StatesCurrent.GetMaxMonsterList()+i);
						wSlotPlusMonsterString +=(Monster.GARAGE_OFFSET+(StatesCurrent.GetMaxGarageList()+1)+i);
					}
					else {
						slotPlusMonsterString +=(StatesCurrent.GetMaxMonsterList()+i)+"-";
						wSlotPlusMonsterString +=(Monster.GARAGE_OFFSET+(StatesCurrent.GetMaxGarageList()+1)+i)+"-";
					}
				}
				for (int i = 0; i < relicsCount; i++) {
					relicsIndex[i] = Shop.DIC_PACKAGE[itemDicIndex].GetRelicsIndexList()[i];
					if(relicsIndex[i] == -1) {
						// Random relics are drawn from the package's relic tier, while random
						// monsters above are drawn with -1.
						relicsIndex[i] = Relic.GetRandomIndexByTier(rTier);
					}
					if(i == relicsCount-1) {
						relicsIndexListString +=(relicsIndex[i]);
						relicsSlotListString +=(tempRelicsPossess[i]);
					}
					else {
						relicsIndexListString +=(relicsIndex[i]+"-");
						relicsSlotListString +=(tempRelicsPossess[i]+"-");
					}
				}
				// New relic slot numbers count upward from MAX_RELIC_LIST_COUNT in the same
				// dash-joined form.
				for(int i = 0; i < relicsSlot; i++) {
					if(i == relicsSlot-1) {
						slotPlusRelicsString +=(StatesCurrent.MAX_RELIC_LIST_COUNT+i);
					}
					else {
						slotPlusRelicsString +=(StatesCurrent.MAX_RELIC_LIST_COUNT+i)+"-";
					}
				}
				//서버요청
				StartCoroutine(CoPackageBuyResult("PACKAGE",itemDicIndex.ToString(),
				                                  paymentInfo,buyCode,
			                                   ironTotal.ToString(),rubyTotal.ToString(),
			                                   slotPlusMonsterString,wSlotPlusMonsterString,slotPlusRelicsString,
			                                   monsterIndexListString,mTier.ToString(),monsterSlotListString,
			                                   relicsIndexListString,relicsSlotListString,(bool complete)=>{
					// Passes the indexes as rolled, random substitutions included, so the units
					// granted locally match the ones sent to the server.
					if(complete) {
						ResultPackageTab(itemDicIndex,monsterIndexList,relicsIndex);
					}
					else {
						Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
					}
				}));
				break;
			}
			
			break;
		// Reassigns the variables declared in tab 0's section. Period goods grant rubies, so
		// rewardGem below is the balance plus the item's ruby count, not minus a price.
		case 3:
			useCase = string.Empty;
			use_gold_log = string.Empty;
			rewardGem = "-1";
			use_gem_log = "-1";
			currentS = "-1";
			buffKind = "-1";
			use_gold_log = "cash";
			switch(Shop.DIC_PERIOD[itemDicIndex].GetSeq()) {
			case 0:
				useCase = "buff_speed_term";
				buffKind = Shop.DIC_PERIOD[itemDicIndex].GetMultiply().ToString();
				// A current speed grade of 500 adds 14 to the accumulated count; otherwise the
				// literal 100014 is sent.
				if(StatesBuff.SPEED_GRADE == 500) {
					currentS = (StatesBuff.GetSpeedAccumulateCount() + 14).ToString();
				}
				else {
					currentS = 100014.ToString();
				}
				use_gem_log = ((System.UInt64)Shop.DIC_PERIOD[itemDicIndex].GetRubyCount()).ToString();
				rewardGem = ((System.UInt64)StatesResources.RUBY+(System.UInt64)Shop.DIC_PERIOD[itemDicIndex].GetRubyCount()).ToString();
				break;
			case 1:
				useCase = "buff_item_term";
				buffKind = Shop.DIC_PERIOD[itemDicIndex].GetMultiply().ToString();
				if(StatesBuff.STATS_GRADE == 300) {
					currentS = (StatesBuff.STATS_ACCUMULATE_COUNT + 14).ToString();
				}
				else {
					currentS = 100014.ToString();
				}
				use_gem_log = ((System.UInt64)Shop.DIC_PERIOD[itemDicIndex].GetRubyCount()).ToString();
				rewardGem = ((System.UInt64)StatesResources.RUBY+(System.UInt64)Shop.DIC_PERIOD[itemDicIndex].GetRubyCount()).ToString();
				break;
			case 2:
					useCase = "buff_trinity_term";
					// Builds three dash-joined parts in the order speed, stats, warp. For example,
					// speed grade 500 with 3 accumulated, a stats grade other than 300, and warp
					// enabled with 2 accumulated gives "17-100014-3".
					buffKind = 500+"-"+300+"-"+40;
					if(StatesBuff.SPEED_GRADE == 500) {
						currentS = (StatesBuff.GetSpeedAccumulateCount() + 14).ToString()+"-";
					}
					else {
						currentS = 100014.ToString()+"-";
					}
					if(StatesBuff.STATS_GRADE == 300) {
						currentS += (StatesBuff.STATS_ACCUMULATE_COUNT + 14).ToString()+"-";
					}
					else {
						currentS += 100014.ToString()+"-";
					}
					if(StatesBuff.ENABLE_WARP) {
						currentS += (StatesBuff.WARP_ACCUMULATE_COUNT+1).ToString();
					}
					else {
						currentS += 1.ToString();
					}
					use_gem_log = ((System.UInt64)Shop.DIC_PERIOD[itemDicIndex].GetRubyCount()).ToString();
					rewardGem = ((System.UInt64)StatesResources.RUBY+(System.UInt64)Shop.DIC_PERIOD[itemDicIndex].GetRubyCount()).ToString();
					break;
				case 3:
					useCase = "buff_warp_term";
					buffKind = 40+"";
					if(StatesBuff.ENABLE_WARP) {
						currentS = (StatesBuff.WARP_ACCUMULATE_COUNT+1).ToString();
					}
					else {
						currentS = 1.ToString();
					}
					use_gem_log = ((System.UInt64)Shop.DIC_PERIOD[itemDicIndex].GetRubyCount()).ToString();
					rewardGem = ((System.UInt64)StatesResources.RUBY+(System.UInt64)Shop.DIC_PERIOD[itemDicIndex].GetRubyCount()).ToString();
					break;
				case 4:
					// Sends only the use case. The server's reply for it is handled in
					// CoPeriodBuyResult by SetNeedPeriodReward.
					useCase = "term_ruby_iron_1000";
					break;
				case 5:
					useCase = "buff_soul_term";
					buffKind = Shop.DIC_PERIOD[itemDicIndex].GetMultiply().ToString();
					if(StatesBuff.ENABLE_SOUL) {
						currentS = (StatesBuff.SOUL_ACCUMULATE_COUNT + 1).ToString();
					}
					else {
						currentS = 1.ToString();
					}
					use_gem_log = ((System.UInt64)Shop.DIC_PERIOD[itemDicIndex].GetRubyCount()).ToString();
					rewardGem = ((System.UInt64)StatesResources.RUBY+(System.UInt64)Shop.DIC_PERIOD[itemDicIndex].GetRubyCount()).ToString();
					break;
				}
			//서버요청
				StartCoroutine(CoPeriodBuyResult("PERIOD",itemDicIndex.ToString(),paymentInfo,buyCode,
			                                 use_gem_log,"-1",rewardGem,"-1",
			                                 useCase,buffKind,currentS,(bool done)=>{
					// Runs once CoPeriodBuyResult has stored any start times from the reply.
					if(done) {
						ResultPeriodTab(itemDicIndex);
					}
					else {
						Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
					}
				}));
			break;
		}
	}

	/// <summary>
	/// Buy type 0 plays a reward video unless a different buff is active: any active stats buff, or
	/// an active speed buff of another grade, opens popup 207 instead. An active speed buff of the
	/// same grade lets the video play. Buy type 1 rejects the item with popup 207 when a higher
	/// grade of that buff is active. Otherwise it opens the ruby confirmation popup 20 when the
	/// balance covers the price, or popup 101 when it does not.
	/// </summary>
	void RequestItemTab (int itemDicIndex, string buyCode) {
		bool isAlreadyEnable = false;
		bool isCoolTime = false;

		switch (Shop.DIC_ITEM[itemDicIndex].GetBuyType()) {
			case 0:
			switch(Shop.DIC_ITEM[itemDicIndex].GetCategory()) {
			case 1:
				if(StatesBuff.ENABLE_SPEED) {
					isCoolTime = true;
					if(StatesBuff.SPEED_GRADE == Shop.DIC_ITEM[itemDicIndex].GetMultiply()) {
						isAlreadyEnable = true;
						isCoolTime = false;
					}
				}
				break;
			case 2:
				if(StatesBuff.ENABLE_STATS) {
					isCoolTime = true;
				}
				break;
			}
			// isCoolTime is set only for ad items whose buff is already running in a way that
			// blocks another video.
			if (isCoolTime) {
				Singleton<Manager_Popup>.Instance.PopupOpen(207);
			}
			else {
				SingletonShop<AdsMananger>.InstanceAds.ShowRewardVideo(0, itemDicIndex, string.Empty);
			}
			break;
		case 1:
			switch(Shop.DIC_ITEM[itemDicIndex].GetCategory()) {
			case 1:
				if(StatesBuff.ENABLE_SPEED && StatesBuff.SPEED_GRADE > Shop.DIC_ITEM[itemDicIndex].GetMultiply()) {
					Singleton<Manager_Popup>.Instance.PopupOpen(207);
					isAlreadyEnable = true;
				}
				break;
			case 2:
				if(StatesBuff.ENABLE_STATS && StatesBuff.STATS_GRADE > Shop.DIC_ITEM[itemDicIndex].GetMultiply()) {
					Singleton<Manager_Popup>.Instance.PopupOpen(207);
					isAlreadyEnable = true;
				}
				break;
			}
			if(isAlreadyEnable == false) {
				if (StatesResources.EnoughRuby((ulong)Shop.DIC_ITEM[itemDicIndex].GetBuyPrice())) {
					// PopTypeA is told the tab (0), the item, and the price with currency kind 1
					// before it opens. Text 255 is the default explanation. It is replaced with
					// 317 when the active buff has the same grade, or with 256 when it has a lower
					// grade.
					Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().SetShopState(0,itemDicIndex);
					Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().SetPrice((ulong)Shop.DIC_ITEM[itemDicIndex].GetBuyPrice(),1);
					Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[255]);
					switch(Shop.DIC_ITEM[itemDicIndex].GetCategory()) {
					case 1:
						if(StatesBuff.ENABLE_SPEED) {
							if(StatesBuff.SPEED_GRADE == Shop.DIC_ITEM[itemDicIndex].GetMultiply()) {
								Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[317]);

							}
							else {
								Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[256]);
							}
						}
						break;
					case 2:
						if(StatesBuff.ENABLE_STATS) {
							if(StatesBuff.STATS_GRADE == Shop.DIC_ITEM[itemDicIndex].GetMultiply()) {
								Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[317]);
							}
							else {
								Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().SetExplain(LanguageData.NORMALGAME_TEXT[256]);
							}
						}
						break;
					}
					Singleton<Manager_Popup>.Instance.PopupOpen(20);
				}
				else {
					Singleton<Manager_Popup>.Instance.PopupOpen(101);
				}
			}
			break;
		case 2:
			break;
		}
	}

	/// <summary>
	/// Buy type 0 starts reward video kind 1 and type 2 starts cash purchase tab 1, each carrying
	/// the server's buy code. Type 1 does nothing.
	/// </summary>
	void RequestRubyTab (int itemDicIndex, string buyCode) {
		switch(Shop.DIC_RUBY[itemDicIndex].GetBuyType()) {
		case 0:
			SingletonShop<AdsMananger>.InstanceAds.ShowRewardVideo(1,itemDicIndex, buyCode);
			break;
		case 1:
			break;
		case 2:
			SingletonShop<PurchasingManager>.InstancePurchasing.RequestBuyCashItem(1, itemDicIndex, buyCode);
			break;
		}
	}

	/// <summary>
	/// Checks run in order and the first failure opens its popup: monster slot cap (106), relic
	/// slot cap (108), then monster (105) and relic (107) capacity including the package's new
	/// slots. For example, 18 monsters, a capacity of 20, and a package with 2 slots and 5 monsters
	/// gives 23 &gt; 22, so popup 105 opens.
	/// </summary>
	void RequestPackageTab (int itemDicIndex, string buyCode) {
		switch(Shop.DIC_PACKAGE[itemDicIndex].GetBuyType()) {
		case 0:
			break;
		case 1:
			break;
		case 2:
			if(Shop.DIC_PACKAGE[itemDicIndex].GetMonsterslotCount()+StatesCurrent.GetMaxMonsterList() > Monster.MAX_SLOT) {
				Singleton<Manager_Popup>.Instance.PopupOpen(106);
			}
			else if(Shop.DIC_PACKAGE[itemDicIndex].GetRelicsslotCount()+StatesCurrent.MAX_RELIC_LIST_COUNT > Relic.MAX_SLOT) {
				Singleton<Manager_Popup>.Instance.PopupOpen(108);
			}
			else if (Shop.DIC_PACKAGE[itemDicIndex].GetMonsterCount()+StatesCurrent.MONSTER_LIST.Count > StatesCurrent.GetMaxMonsterList()+Shop.DIC_PACKAGE[itemDicIndex].GetMonsterslotCount()) {
				Singleton<Manager_Popup>.Instance.PopupOpen(105);
			}
			else if (Shop.DIC_PACKAGE[itemDicIndex].GetRelicsCount()+StatesCurrent.RELIC_LIST.Count > StatesCurrent.GetMaxRelicList()+Shop.DIC_PACKAGE[itemDicIndex].GetRelicsslotCount()) {
				Singleton<Manager_Popup>.Instance.PopupOpen(107);
			}
			else {
				SingletonShop<PurchasingManager>.InstancePurchasing.RequestBuyCashItem(2, itemDicIndex, buyCode);
			}
			break;
		}
	}

	/// <summary>
	/// Period goods have no local checks and go straight to the cash purchase flow as tab 3.
	/// </summary>
	void RequestPeriodTab (int itemDicIndex, string buyCode) {
		SingletonShop<PurchasingManager>.InstancePurchasing.RequestBuyCashItem(3,itemDicIndex, buyCode);
	}

	/// <summary>
	/// Buy types 0 and 1 share one path. Ad buys fire an analytics event, restart that item's
	/// cooldown and refresh the cooldown UI. Ruby buys deduct the price. The middle UI is refreshed
	/// on every path.
	/// </summary>
	void ResultItemTab(int itemDicIndex) {		
		switch(Shop.DIC_ITEM[itemDicIndex].GetBuyType()) {
		case 0:
		case 1:
			switch (Shop.DIC_ITEM[itemDicIndex].GetCategory ()) {
			case 0:
				if(Shop.DIC_ITEM[itemDicIndex].GetBuyType() == 0) {
					Singleton<AppsflyerManager>.Instance.S_VideoGoldEvent("1");
					Singleton<DataManager>.Instance.LoadTimeCoolGold(string.Empty,false);
					Manager_Menu.Instance.UI_UpdateCoolTimeStateChange();
				}
				else if(Shop.DIC_ITEM[itemDicIndex].GetBuyType() == 1) {
					StatesResources.SpentRuby((ulong)Shop.DIC_ITEM[itemDicIndex].GetBuyPrice());
				}
				StatesResources.IncomeGold(Formula.GetGoldByShop((int)StatesCurrent.MAIN_STAGE, Shop.DIC_ITEM[itemDicIndex].GetRewardAmount(), Mine.GOLD_EARNING_PER_MINUTE));
				break;
			case 1:
				Singleton<DataManager>.Instance.LoadBuffSpeed(itemDicIndex,Shop.DIC_ITEM[itemDicIndex].GetMultiply().ToString(),string.Empty,"1",0,false);
				if(Shop.DIC_ITEM[itemDicIndex].GetBuyType() == 0) {
					Singleton<AppsflyerManager>.Instance.S_VideoSpeedEvent("1");
					Singleton<DataManager>.Instance.LoadTimeCoolSpeed(string.Empty,false);
					Manager_Menu.Instance.UI_UpdateCoolTimeStateChange();
				}
				else if(Shop.DIC_ITEM[itemDicIndex].GetBuyType() == 1) {
					StatesResources.SpentRuby((ulong)Shop.DIC_ITEM[itemDicIndex].GetBuyPrice());
				}
				Manager_Menu.Instance.UI_UpdateBuffStateChange();
				// Called only after a speed buff is loaded here, in ResultPeriodTab, and never
				// after a stats buff.
				Singleton<TimerManager>.Instance.SetTimeScale(-1);
				break;
			case 2:
				Singleton<DataManager>.Instance.LoadBuffStats(itemDicIndex,Shop.DIC_ITEM[itemDicIndex].GetMultiply().ToString(),string.Empty,"1",0,false);
				if(Shop.DIC_ITEM[itemDicIndex].GetBuyType() == 0) {
					Singleton<AppsflyerManager>.Instance.S_VideoStatEvent("1");
					Singleton<DataManager>.Instance.LoadTimeCoolStat(string.Empty,false);
					Manager_Menu.Instance.UI_UpdateCoolTimeStateChange();
				}
				else if(Shop.DIC_ITEM[itemDicIndex].GetBuyType() == 1) {
					StatesResources.SpentRuby((ulong)Shop.DIC_ITEM[itemDicIndex].GetBuyPrice());
				}
				Manager_Menu.Instance.UI_UpdateBuffStateChange();
				break;
			case 3:
				// The multiplier becomes a fraction; for example, 50 gives 0.5. It is applied to
				// skills 0, 5, 10, 15 and 20 of StatesCurrent.SKILL_LIST.
				float remainTimeRate = Shop.DIC_ITEM[itemDicIndex].GetMultiply()/100f;
				StatesCurrent.SKILL_LIST[0].SetRemainTimeRate(remainTimeRate);
				StatesCurrent.SKILL_LIST[5].SetRemainTimeRate(remainTimeRate);
				StatesCurrent.SKILL_LIST[10].SetRemainTimeRate(remainTimeRate);
				StatesCurrent.SKILL_LIST[15].SetRemainTimeRate(remainTimeRate);
				StatesCurrent.SKILL_LIST[20].SetRemainTimeRate(remainTimeRate);
				if(Shop.DIC_ITEM[itemDicIndex].GetBuyType() == 0) {
					Singleton<AppsflyerManager>.Instance.S_VideoSkillTimeEvent("1");
					Singleton<DataManager>.Instance.LoadTimeCoolSkill(string.Empty,false);
					Manager_Menu.Instance.UI_UpdateCoolTimeStateChange();
				}
				else if(Shop.DIC_ITEM[itemDicIndex].GetBuyType() == 1) {
					StatesResources.SpentRuby((ulong)Shop.DIC_ITEM[itemDicIndex].GetBuyPrice());
				}
				break;
			case 4:
				// Teleport deducts the price for any buy type. It then credits the warp gold,
				// changes to the target stage and starts the teleport cooldown.
				StatesResources.SpentRuby((ulong)Shop.DIC_ITEM[itemDicIndex].GetBuyPrice());
				int stageNum = (int) StatesCurrent.MAIN_STAGE;
				int arrivalStage = (int)((Shop.DIC_ITEM[itemDicIndex].GetMultiply()/100f)*StatesCurrent.MAX_ARRIVAL_STAGE);
				StatesResources.IncomeGold(Formula.GetGoldWarf((ulong)stageNum,(ulong)arrivalStage));
				Manager_Menu.Instance.StartStageChange((int)((Shop.DIC_ITEM[itemDicIndex].GetMultiply()/100f)*StatesCurrent.MAX_ARRIVAL_STAGE));
				Singleton<DataManager>.Instance.LoadTimeCoolTeleport(string.Empty,false);
				Manager_Menu.Instance.UI_UpdateCoolTimeStateChange();
				break;
			}
			break;
		case 2:
			break;
		}
		Manager_Menu.Instance.UpdateMiddleState();

	}

	/// <summary>
	/// Ad rubies credit the count and restart the ruby cooldown. Cash rubies credit both rubies and
	/// dice tickets, then show them in popup 1012.
	/// </summary>
	void ResultRubyTab(int itemDicIndex) {
		switch(Shop.DIC_RUBY[itemDicIndex].GetBuyType()) {
		case 0:
			Singleton<AppsflyerManager>.Instance.S_VideoRubyEvent("1");
			StatesResources.IncomeRuby((ulong)Shop.DIC_RUBY[itemDicIndex].GetRubyCount());
			Singleton<DataManager>.Instance.LoadTimeCoolRuby(string.Empty,false);
			Manager_Menu.Instance.UI_UpdateCoolTimeStateChange();
			break;
		case 1:
			break;
		case 2:
			StatesResources.IncomeRuby((ulong)Shop.DIC_RUBY[itemDicIndex].GetRubyCount());
			StatesResources.IncomeDiceTicket((ulong)Shop.DIC_RUBY[itemDicIndex].GetTicketCount());
			Singleton<Manager_Popup>.Instance.PopShopRuby.GetComponent<ResultRuby>().UI_SetInitResult(Shop.DIC_RUBY[itemDicIndex].GetRubyCount(),Shop.DIC_RUBY[itemDicIndex].GetTicketCount());
			Singleton<Manager_Popup>.Instance.PopupOpen(1012);
			break;
		}
		Manager_Menu.Instance.UpdateMiddleState();
	}

	/// <summary>
	/// Credits rubies and iron first, then adds the slots, then the monsters and relics they hold.
	/// The optimized lists are reset after each addition. The package's purchase count is
	/// increased, and result popup 1013 is used when five or more monsters or relics are granted,
	/// otherwise 1014.
	/// </summary>
	void ResultPackageTab(int itemDicIndex, int[] monsterIndex, int[] relicsIndex) {
		switch(Shop.DIC_PACKAGE[itemDicIndex].GetBuyType()) {
		case 0:
			break;
		case 1:
			break;
		case 2:
			ulong rubyHolder = (ulong)Shop.DIC_PACKAGE[itemDicIndex].GetRubyCount();
			ulong ironHolder = (ulong)Shop.DIC_PACKAGE[itemDicIndex].GetIronbarCount();
			int monsterHolder = Shop.DIC_PACKAGE[itemDicIndex].GetMonsterCount();
			int relicHolder = Shop.DIC_PACKAGE[itemDicIndex].GetRelicsCount();
			int monsterTier = Shop.DIC_PACKAGE[itemDicIndex].GetMonsterTier();
			int relicTier = Shop.DIC_PACKAGE[itemDicIndex].GetRelicsTier();
			int monsterSlot = Shop.DIC_PACKAGE[itemDicIndex].GetMonsterslotCount();
			int relicsSlot = Shop.DIC_PACKAGE[itemDicIndex].GetRelicsslotCount();
			StatesResources.IncomeRuby(rubyHolder);
			StatesResources.IncomeIron(ironHolder);
			for (int i = 0; i < monsterSlot; i++) {
				StatesCurrent.AddSlotMonster(0UL,false);
				Manager_Menu.Instance.ResetOptiMonster();
				Manager_Menu.Instance.ResetOptiGarage();
			}
			for (int i = 0; i < relicsSlot; i++) {
				StatesCurrent.AddSlotRelic(0UL,false);
				Manager_Menu.Instance.ResetOptiRelic();
			}
			for (int i = 0; i < monsterHolder; i++) {
				// monsterIndex has exactly GetMonsterCount entries because ItemBuyResult sized it
				// from the same package.
				StatesCurrent.AddMonster(monsterIndex[i],monsterTier,0,Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().GetSummonsListForBuy(-1),false);
				Manager_Menu.Instance.ResetOptiMonster();
				Manager_Menu.Instance.ResetOptiGarage();
			}
			for (int i = 0; i < relicHolder; i++) {
				StatesCurrent.AddRelic(relicsIndex[i],-1,0UL,Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().GetBuyListForBuy(-1),false);
				Manager_Menu.Instance.ResetOptiRelic();
				Manager_Menu.Instance.UpdateMiddleState();
				// After each relic is added, every monster's stats are recomputed before the
				// monster list is refreshed.
				for (int j = 0; j < StatesCurrent.MONSTER_LIST.Count; j++) {
					StatesCurrent.MONSTER_LIST[j].UpdateCurrentStat();
				}
				Manager_Menu.Instance.RefreshOptiMonster();
			}
			Shop.DIC_PACKAGE[itemDicIndex].SetPurchasesCount(Shop.DIC_PACKAGE[itemDicIndex].GetPurchasesCount()+1);

			if (Shop.DIC_PACKAGE[itemDicIndex].GetMonsterCount() >= 5 || Shop.DIC_PACKAGE[itemDicIndex].GetRelicsCount() >= 5){
				Singleton<Manager_Popup>.Instance.PopShopPackageA.GetComponent<ResultPackage>().UI_SetInitResult(string.Empty, (int)rubyHolder, (int)ironHolder, monsterIndex, monsterTier, relicsIndex,monsterSlot,relicsSlot);
				Singleton<Manager_Popup>.Instance.PopupOpen(1013);
			}
			else {
				Singleton<Manager_Popup>.Instance.PopShopPackageB.GetComponent<ResultPackage>().UI_SetInitResult(string.Empty, (int)rubyHolder, (int)ironHolder, monsterIndex, monsterTier, relicsIndex,monsterSlot,relicsSlot);
				Singleton<Manager_Popup>.Instance.PopupOpen(1014);
			}
			break;
		}
		// These saves and the refresh below run for every package buy type, including types that
		// grant nothing.
		Singleton<DummyServerDataForDebug>.Instance.SaveMonsterSlot();
		Singleton<DummyServerDataForDebug>.Instance.SaveRelicSlot();
		Singleton<DummyServerDataForDebug>.Instance.SaveAddMonster();
		Singleton<DummyServerDataForDebug>.Instance.SaveAddRelic();
		Manager_Menu.Instance.UpdateMiddleState();
		// Package indexes 0, 5, 7 and 10 each set their own one-time flag on Shop and rebuild the
		// shop's package list.
		if (itemDicIndex == 0) {
			Shop.ONCE_STARTER = true;
			Manager_Menu.Instance.MiddleBottom_Shop.GetComponent<Shop_GameObject>().InitShopPackage(true);
		}
		else if (itemDicIndex == 5) {
			Shop.ONCE_WEST = true;
			Manager_Menu.Instance.MiddleBottom_Shop.GetComponent<Shop_GameObject>().InitShopPackage(true);
		}
		if (itemDicIndex == 7) {
			Shop.ONCE_FACE1811 = true;
			Manager_Menu.Instance.MiddleBottom_Shop.GetComponent<Shop_GameObject>().InitShopPackage(true);
		}
		if (itemDicIndex == 10) {
			Shop.ONCE_FACE1902 = true;
			Manager_Menu.Instance.MiddleBottom_Shop.GetComponent<Shop_GameObject>().InitShopPackage(true);
		}
	}

	/// <summary>
	/// Switches on the item's seq, the same key ItemBuyResult used to pick the use case.
	/// </summary>
	void ResultPeriodTab(int itemDicIndex) {
		Debug.Log("ResultPeriodTab ["+Shop.DIC_PERIOD[itemDicIndex].GetSeq()+"]");
		switch(Shop.DIC_PERIOD[itemDicIndex].GetSeq()) {
		case 0:
			Singleton<DataManager>.Instance.LoadBuffSpeed(itemDicIndex,Shop.DIC_PERIOD[itemDicIndex].GetMultiply().ToString(),string.Empty,"1",3,false);
			StatesResources.IncomeRuby((ulong)Shop.DIC_PERIOD[itemDicIndex].GetRubyCount());
			Manager_Menu.Instance.UI_UpdateBuffStateChange();
			Singleton<TimerManager>.Instance.SetTimeScale(-1);
			break;
		case 1:
			Singleton<DataManager>.Instance.LoadBuffStats(itemDicIndex,Shop.DIC_PERIOD[itemDicIndex].GetMultiply().ToString(),string.Empty,"1",3,false);
			StatesResources.IncomeRuby((ulong)Shop.DIC_PERIOD[itemDicIndex].GetRubyCount());
			Manager_Menu.Instance.UI_UpdateBuffStateChange();
			break;
		case 2:
			// The trinity good loads speed, stats and warp together from fixed arguments instead
			// of the item's own values. It credits no rubies here, although its request logged a
			// ruby reward.
			Singleton<DataManager>.Instance.LoadBuffSpeed(5,"500",string.Empty,"1",3,false);
			Singleton<DataManager>.Instance.LoadBuffStats(7,"300",string.Empty,"1",3,false);
			Singleton<DataManager>.Instance.LoadBuffWarp(40+"",string.Empty,"1",false);
			Singleton<TimerManager>.Instance.SetTimeScale(-1);
			Manager_Menu.Instance.UI_UpdateBuffStateChange();
			break;
		case 3:
			Singleton<DataManager>.Instance.LoadBuffWarp(40+"",string.Empty,"1",false);
			StatesResources.IncomeRuby((ulong)Shop.DIC_PERIOD[itemDicIndex].GetRubyCount());
			Manager_Menu.Instance.UI_UpdateBuffStateChange();
			break;
		case 4:
			// Seq 4 applies nothing locally; its reward data was stored from the server reply in
			// CoPeriodBuyResult.
			Manager_Menu.Instance.SendMassageSubDaily();
			break;
		case 5:
			Singleton<DataManager>.Instance.LoadBuffSoul(Shop.DIC_PERIOD[itemDicIndex].GetMultiply().ToString(),string.Empty,"1",false);
			StatesResources.IncomeRuby((ulong)Shop.DIC_PERIOD[itemDicIndex].GetRubyCount());
			Manager_Menu.Instance.UI_UpdateBuffStateChange();
			Singleton<Manager_StagePlay>.Instance.UpdateObtainSoul();
			break;
		}
		Manager_Menu.Instance.UpdateMiddleState();
	}

	#region API
	/// <summary>
	/// Shows the loading overlay and polls once per frame until the server callback stores the
	/// reply. It then hides the overlay and passes the raw reply string on. Unlike the result
	/// coroutines, it neither waits on the pause flag nor sets Shop.IS_PROCESS_SERVER. The loop
	/// ends only when the callback runs.
	/// </summary>
	IEnumerator CoBuyRequest (string type, string id, Action<string> OnComplete) {
		Manager_Menu.Instance.Loading.SetActive (true);

		bool loadingAPI = true;
		string retValue = string.Empty;
		Singleton<ServerManager>.Instance.Start_Co_API_SHOP_BUY_REQUEST(type,id,(string complete)=>{
			retValue = complete;
			loadingAPI = false;
		});

		while (loadingAPI) {
			yield return null;
		}

		Manager_Menu.Instance.Loading.SetActive (false);

		OnComplete(retValue);
	}

	IEnumerator CoRubyBuyResult(string item_type, string item_id, string payment_info, string buy_code, string gem, string dice_ticket_count, string isAds, Action<bool> OnComplete) {
		// Waits while server processing is paused before claiming Shop.IS_PROCESS_SERVER. The
		// callback releases the flag, so it stays set for the whole round trip.
		while(StatesCurrent.IS_PROCESS_PAUSE_SERVER) {
			yield return null;
		}
		Shop.IS_PROCESS_SERVER = true;
		Manager_Menu.Instance.Loading.SetActive(true);
		bool loadingAPI = true;
		bool retValue = false;
		Singleton<ServerManager>.Instance.Start_Co_API_SHOP_RUBY_BUY(item_type,item_id,payment_info,buy_code,gem,dice_ticket_count,isAds,(bool ret)=>{
			retValue = ret;
			loadingAPI = false;
			Shop.IS_PROCESS_SERVER = false;
		});
		
		while (loadingAPI) {
			yield return null;
		}
		
		Manager_Menu.Instance.Loading.SetActive (false);
		OnComplete (retValue);
	}

	/// <summary>
	/// Success means the first '|' field of the reply equals "100". When a second field exists, it
	/// is parsed as a DateTime and becomes the start time for the cooldown or buff chosen by
	/// use_case and use_case_step2.
	/// </summary>
	IEnumerator CoItemBuyResult (string use_case, string use_case_step2, string use_gold_log, string use_gem_log, string use_soul_log, string use_iron_log, string reward_gold, string reward_gem, string reward_soul,
	                            string reward_iron, string buff_kind, string buff_kind_count, string current_stage, Action<bool> OnComplete) {
		
		while(StatesCurrent.IS_PROCESS_PAUSE_SERVER) {
			yield return null;
		}
		Shop.IS_PROCESS_SERVER = true;
		Manager_Menu.Instance.Loading.SetActive(true);
		bool loadingAPI = true;
		bool retValue   = false;
		Singleton<ServerManager>.Instance.Start_Co_API_ITEM_USE_CASE_PROCESS(use_case,use_case_step2,use_gold_log,use_gem_log,use_soul_log,use_iron_log,reward_gold,reward_gem,reward_soul,
		                                                                            reward_iron,"-1",buff_kind,buff_kind_count,current_stage,(string ret)=>{
			string[] tempArray = ret.Split('|');
			retValue = tempArray[0].Equals("100");
			if(tempArray.Length > 1) {
				// For speed and stats buffs, an ad purchase sets both the shop cooldown start and
				// the buff start; a ruby purchase sets only the buff start. Gold, ruby and skill
				// cooldowns are recorded only for ad purchases, and teleport always records one.
				if(use_case.Equals("buff_speed")) {
					if(use_case_step2.Equals("ads")) {
						Shop.SPEED_COOL_START_TIME = System.DateTime.Parse(tempArray[1]);
						StatesBuff.SPEED_START_TIME = System.DateTime.Parse(tempArray[1]);
					}
					else {
						StatesBuff.SPEED_START_TIME = System.DateTime.Parse(tempArray[1]);
					}
				}
				else if(use_case.Equals("buff_item")) {
					if(use_case_step2.Equals("ads")) {
						Shop.STATS_COOL_START_TIME = System.DateTime.Parse(tempArray[1]);
						StatesBuff.STATS_START_TIME = System.DateTime.Parse(tempArray[1]);
					}
					else {
						StatesBuff.STATS_START_TIME = System.DateTime.Parse(tempArray[1]);
					}
				}
				else if(use_case.Equals("buff_gold")) {
					if(use_case_step2.Equals("ads")) {
						Shop.GOLD_COOL_START_TIME = System.DateTime.Parse(tempArray[1]);
					}
				}
				else if(use_case.Equals("ruby_item")) {
					if(use_case_step2.Equals("ads")) {
						Shop.RUBY_COOL_START_TIME = System.DateTime.Parse(tempArray[1]);
					}
				}
				else if(use_case.Equals("buff_cooltime")) {
					if(use_case_step2.Equals("ads")) {
						Shop.SKILL_COOL_START_TIME = System.DateTime.Parse(tempArray[1]);
					}
				}
				else if(use_case.Equals("teleport")) {
					Shop.TELEPORT_COOL_START_TIME = System.DateTime.Parse(tempArray[1]);
				}
			}
			
			// The flag and Shop.IS_PROCESS_SERVER are cleared only after the start times are
			// stored, so OnComplete sees them already updated.
			loadingAPI = false;
			Shop.IS_PROCESS_SERVER = false;
		});
		
		while (loadingAPI) {
			yield return null;
		}
		
		Manager_Menu.Instance.Loading.SetActive(false);
		OnComplete (retValue);
	}

	/// <summary>
	/// Follows the same pause, flag and overlay order as CoRubyBuyResult, using the package API and
	/// its bool reply.
	/// </summary>
	IEnumerator CoPackageBuyResult(string item_type, string item_id, string payment_info, string buy_code, string iron, string gem, string slot_plus_monster, string w_slot_plus_monster,string slot_plus_relics, 
	                               string monsters_id, string monsters_grade, string monsters_slot_number, string relics_id, string relics_slot_number, Action<bool> OnComplete) {

		while(StatesCurrent.IS_PROCESS_PAUSE_SERVER) {
			yield return null;
		}
		Shop.IS_PROCESS_SERVER = true;
		Manager_Menu.Instance.Loading.SetActive(true);
		bool loadingAPI = true;
		bool retValue   = false;
		Singleton<ServerManager>.Instance.Start_Co_API_SHOP_PACKAGE_BUY(item_type,item_id,payment_info,buy_code,iron,gem,
		                                                                         slot_plus_monster,w_slot_plus_monster,slot_plus_relics,
		                                                                         monsters_id,monsters_grade,monsters_slot_number,
		                                                                         relics_id,relics_slot_number,(bool ret)=>{
			retValue = ret;
			loadingAPI = false;
			Shop.IS_PROCESS_SERVER = false;
		});
		
		while (loadingAPI) {
			yield return null;
		}
		
		Manager_Menu.Instance.Loading.SetActive (false);
		OnComplete (retValue);
	}

	/// <summary>
	/// Success means the first '|' field equals "100". Later fields hold start times: trinity reads
	/// speed from the second field, stats from the third and warp from the fourth, each only when
	/// present. term_ruby_iron_1000 passes the second and third fields to SetNeedPeriodReward only
	/// when both exist.
	/// </summary>
	IEnumerator CoPeriodBuyResult(string item_type, string item_id, string payment_info, string buy_code, string use_gem_log, string use_iron_log, string reward_gem, string reward_iron, 
	                             string use_case, string buff_kind, string buff_kind_count, Action<bool> OnComplete) {

		while(StatesCurrent.IS_PROCESS_PAUSE_SERVER) {
			yield return null;
		}
		Shop.IS_PROCESS_SERVER = true;
		Manager_Menu.Instance.Loading.SetActive(true);
		bool loadingAPI = true;
		bool retValue   = false;
		Singleton<ServerManager>.Instance.Start_Co_API_SHOP_PERIOD_BUY(item_type,item_id,payment_info,buy_code,use_gem_log,use_iron_log,reward_gem,reward_iron,
		                                                                use_case,buff_kind,buff_kind_count,(string ret)=>{
			string[] tempArray = ret.Split('|');
			retValue = tempArray[0].Equals("100");
			if(tempArray.Length > 1) {
				if(use_case.Equals("buff_speed_term")) {
					StatesBuff.SPEED_START_TIME = System.DateTime.Parse(tempArray[1]);
				}
				else if(use_case.Equals("buff_item_term")) {
					StatesBuff.STATS_START_TIME = System.DateTime.Parse(tempArray[1]);
				}
				else if(use_case.Equals("buff_warp_term")) {
					StatesBuff.WARP_START_TIME = System.DateTime.Parse(tempArray[1]);
				}
				else if(use_case.Equals("term_ruby_iron_1000")) {
					if(tempArray.Length > 2) {
						Singleton<DataManager>.Instance.SetNeedPeriodReward(tempArray[1],tempArray[2]);
					}
				}
				else if(use_case.Equals("buff_soul_term")) {
					StatesBuff.SOUL_START_TIME = System.DateTime.Parse(tempArray[1]);
				}
				else if(use_case.Equals("buff_trinity_term")) {
					StatesBuff.SPEED_START_TIME = System.DateTime.Parse(tempArray[1]);
					if(tempArray.Length > 2) {
						StatesBuff.STATS_START_TIME = System.DateTime.Parse(tempArray[2]);
					}
					if(tempArray.Length > 3) {
						StatesBuff.WARP_START_TIME = System.DateTime.Parse(tempArray[3]);
					}
				}
			}
			loadingAPI = false;
			Shop.IS_PROCESS_SERVER = false;
		});

		while (loadingAPI) {
			yield return null;
		}

		Manager_Menu.Instance.Loading.SetActive(false);
		OnComplete (retValue);
	}
	#endregion
}
