/*
 * Tracks one training slot: the assigned monster, seconds of training left, a formatted countdown
 * and a state. SetMonsterIndex looks the monster up in the monster or garage list, tags it with
 * this slot and starts the timer at the full duration for its grade. InitRemainTime and
 * SetRemainTime then adjust that timer and switch the state to complete at zero, refreshing reward
 * and menu state. Unless a load flag is set, assignment and completion changes are sent to the
 * server.
 */
using UnityEngine;
using System;

public class TrainingBase {

	public int 	Index;			// 몇번쨰 슬롯인가
	public bool IsLast;			// 새로운 슬롯 확장인가

	int     TrainningMonsterIndex;
	public	int	 	REMAIN_TIME_BASE;		// 저장된 시간에서 시간을 합산한 시간
	public  int     TRAINNING_TIME;
	public 	string  STR_REMAIN_TIME;			// 미완료일 경우 스트링으로 남은 시간 저장

	public  DateTime START_TIME;

	public float CURRENT_TIME_FOR_DETAIL;					// 상세 정보에서 보기 위한 .. 
	public int   BEFORE_TIME_FOR_DETAIL;

	public 	int IS_TRAINNING;

	public static TrainingBase Create(bool isLast = false, int index = -1)
	{
		TrainingBase info = new TrainingBase();

		info.Index = index;
		info.IsLast = isLast;
		info.TrainningMonsterIndex = -1;

		info.REMAIN_TIME_BASE = -1;
		info.TRAINNING_TIME = -1;

		info.STR_REMAIN_TIME = string.Empty;
		
		info.SetTrainingState(0);

		info.START_TIME = DateTime.Now;

		return info;
	}

	/// <summary>
	/// Used when restoring saved slots: isLoad=true assigns the monster without server calls or
	/// menu refreshes.
	/// </summary>
	public static TrainingBase CreateToLoad(int index, int mon0)
	{
		TrainingBase info = new TrainingBase();
		info.Index = index;
		info.IsLast = false;
		info.SetMonsterIndex(mon0, true);

		return info;
	}

	public TrainingBase Clone()
	{
		TrainingBase info = new TrainingBase();
		info.Index = this.Index;
		info.IsLast = this.IsLast;
		info.TrainningMonsterIndex = this.TrainningMonsterIndex;

		info.REMAIN_TIME_BASE = this.REMAIN_TIME_BASE;
		info.TRAINNING_TIME = this.TRAINNING_TIME;

		info.STR_REMAIN_TIME = this.STR_REMAIN_TIME;
		
		// The detail-view fields are not copied and keep their defaults in the clone.
		info.SetTrainingState(this.IS_TRAINNING);

		info.START_TIME = this.START_TIME;

		return info;
	}

    public void SetTrainingState(int state)
    {
		IS_TRAINNING = state;
	}

    public int GetTrainingStae()
    {
		return IS_TRAINNING;
    }

	/// <summary>
	/// Finishes the slot at once. Outside loading, it refreshes reward and menu state when a
	/// monster is set and sends the commit to the server with the slot index and the ruby resource
	/// id.
	/// </summary>
	public void TrainingCompletByRuby(bool isLoad = false)
	{
		SetTrainingState(StatesTraining.STATE_COMPLETE);
		REMAIN_TIME_BASE = 0;

		if (!isLoad)
		{
		    if(Manager_Menu.Instance != null && TrainningMonsterIndex != -1)
		    {
				Training.UpdateRewardState(-1);
                Manager_Menu.Instance.UpdateNewTraining();
		    }

			Singleton<ServerManager>.Instance.Start_Co_API_TRAINING_SLOT_UNIT_COMMIT (Index.ToString(), StatesResources.RUBY.ToString());
		}
	}

    /// <summary>
    /// Stores the index only, with no list lookup, timer reset or state change.
    /// </summary>
    public void SetMonsterIndexSimple(int monsIndexByMonsterList)
    {
        TrainningMonsterIndex = monsIndexByMonsterList;
    }
    

    public void SetMonsterIndex(int monsIndexByMonsterList, bool isLoad = false)
	{
        TrainningMonsterIndex = monsIndexByMonsterList;

        System.Collections.Generic.List<MonsterUser> currentMonsterList;
        
        // Indices above GARAGE_OFFSET are looked up in the garage list, the others in the main
        // monster list.
        if (TrainningMonsterIndex > Monster.GARAGE_OFFSET)
        {
            currentMonsterList =  StatesCurrent.GARAGE_LIST;
        }
        else
        {
			currentMonsterList = StatesCurrent.MONSTER_LIST;
        }
             

		if (TrainningMonsterIndex == -1 || StatesCurrent.GetMonsterListIndex(TrainningMonsterIndex) == -1)
		{
			REMAIN_TIME_BASE = 0;
			TRAINNING_TIME = 0;
			STR_REMAIN_TIME = string.Empty;
			SetTrainingState(StatesTraining.STATE_INIT);

			if (!isLoad)
			{
				Singleton<ServerManager>.Instance.Start_Co_API_TRAINING_SLOT_VS_MONSTER_SETTING_OFF(Index.ToString());
			}

		}
		else
		{
            currentMonsterList[StatesCurrent.GetMonsterListIndex(TrainningMonsterIndex)].SetBelongTrinningIndex(Index);

            UpdateRemainTIme();

			// The timer was just reset to the full grade duration, so this reads complete only if
			// that duration is zero or less.
			if (REMAIN_TIME_BASE > 0)
				SetTrainingState(StatesTraining.STATE_TRAINNING);
			else
				SetTrainingState(StatesTraining.STATE_COMPLETE);

            if (!isLoad && GetTrainingStae() == StatesTraining.STATE_COMPLETE && Manager_Menu.Instance != null && TrainningMonsterIndex != -1)
            {
                Training.UpdateRewardState(-1);
                Manager_Menu.Instance.UpdateNewTraining();
            }
				
		}
	}

	public int GetMonsterIndex()
	{
		return TrainningMonsterIndex;
	}

	/// <summary>
	/// Recomputes the timer from the monster's grade, then adds time: with a 30-minute grade and
	/// time=-600, 1800-600=1200 seconds remain, shown as 00:20:00.
	/// </summary>
	public void InitRemainTime(int time = -1)
	{
		if (StatesCurrent.GetMonsterListIndex(TrainningMonsterIndex) == -1)
		{
			SetTrainingState(StatesTraining.STATE_INIT);
		}
		else if (TrainningMonsterIndex != -1)
		{
			UpdateRemainTIme();

			REMAIN_TIME_BASE = REMAIN_TIME_BASE + time;

			if (REMAIN_TIME_BASE <= 0)
			{
				SetTrainingState(StatesTraining.STATE_COMPLETE);

				if(Manager_Menu.Instance != null && TrainningMonsterIndex != -1)
				{
					Training.UpdateRewardState(-1);
					Manager_Menu.Instance.UpdateNewTraining();
				}
			}
			else if (GetTrainingStae() != StatesTraining.STATE_COMPLETE)
			{
				SetTrainingState(StatesTraining.STATE_TRAINNING);

				var hour = REMAIN_TIME_BASE / 3600;
				var min = (REMAIN_TIME_BASE % 3600) / 60;
				var sec =  (REMAIN_TIME_BASE % 3600) % 60;

				STR_REMAIN_TIME = hour.ToString ("D2") + ":" + min.ToString ("D2") + ":" + sec.ToString ("D2");
			}
		}
	}

	/// <summary>
	/// Adjusts the current timer without resetting it first; 3725 seconds formats as 01:02:05
	/// (3725/3600=1 hour, 125/60=2 minutes, 5 seconds). A slot already complete stays complete even
	/// if the sum is positive.
	/// </summary>
	public void SetRemainTime(int time = -1)
	{
		if (TrainningMonsterIndex != -1)
		{
			REMAIN_TIME_BASE = REMAIN_TIME_BASE + time;

			if (REMAIN_TIME_BASE <= 0)
			{
				SetTrainingState(StatesTraining.STATE_COMPLETE);

				if(Manager_Menu.Instance != null && TrainningMonsterIndex != -1)
				{
					Training.UpdateRewardState(-1);
					Manager_Menu.Instance.UpdateNewTraining();
				}
			}
			else if (GetTrainingStae() != StatesTraining.STATE_COMPLETE)
			{
				SetTrainingState(StatesTraining.STATE_TRAINNING);

				var hour = REMAIN_TIME_BASE / 3600;
				var min = (REMAIN_TIME_BASE % 3600) / 60;
				var sec =  (REMAIN_TIME_BASE % 3600) % 60;

				STR_REMAIN_TIME = hour.ToString ("D2") + ":" + min.ToString ("D2") + ":" + sec.ToString ("D2");
			}
		}
	}

	public int GetRemainTime()
	{
		if (TrainningMonsterIndex != -1)
		{
			return REMAIN_TIME_BASE;
		}

		return 0;
	}

	/// <summary>
	/// Counts whole minutes only: 119 seconds left becomes 1 minute when the ruby cost is computed.
	/// </summary>
	public int GetCompletRuby()
	{
		int remainMinute = REMAIN_TIME_BASE / 60;
        
        return Formula.GetRubyTrainingImmediComplete(remainMinute);
	}

	/// <summary>
	/// Sets the timer to the full duration for the monster's grade. The grade is 1-based, so grade
	/// 1 reads _TRAINING_TIME_MIN[0], and the value is converted from minutes to seconds. Also
	/// resets the detail-view counters. Callers must have confirmed that the monster exists in its
	/// list.
	/// </summary>
	void UpdateRemainTIme()
	{  
        System.Collections.Generic.List<MonsterUser> currentMonsterList;
        
        if (TrainningMonsterIndex > Monster.GARAGE_OFFSET)
        {
            currentMonsterList =  StatesCurrent.GARAGE_LIST;
        }
        else
        {
			currentMonsterList = StatesCurrent.MONSTER_LIST;
        }
             

		var monsterGrade = currentMonsterList[StatesCurrent.GetMonsterListIndex(TrainningMonsterIndex)].GetMonsterGrade();
		
		REMAIN_TIME_BASE = Training._TRAINING_TIME_MIN[monsterGrade - 1] * 60;
		TRAINNING_TIME = REMAIN_TIME_BASE;
		
		CURRENT_TIME_FOR_DETAIL = REMAIN_TIME_BASE;
		BEFORE_TIME_FOR_DETAIL = 0;
	}
}
