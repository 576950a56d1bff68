using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// 게임 데이터 표 (Resources/Data/*.txt) 를 읽어 정적 표를 채운다: 한 줄에 한 행, 필드는 ',' 로 나누고 '#' 로 시작하는 줄은 설명.
// 다시 불러도 되도록 표를 먼저 비운다. 부팅 때 언어 데이터와 로그인보다 먼저 한 번 부른다.
public static class GameData
{
	public static void Load()
	{
		LoadMonster();
		LoadStage();
		LoadSkill();
		LoadRelic();
		LoadEquipment();
		LoadDungeon();
		LoadEndContent();
		LoadSlotCost("Data/slot_cost_monster", Monster._SLOT_ADD_COST);
		LoadSlotCost("Data/slot_cost_relic", Relic._SLOT_ADD_COST);
		LoadSlotCost("Data/slot_cost_mine", Mine._SLOT_ADD_COST);
		LoadSlotCost("Data/slot_cost_training", Training._SLOT_ADD_COST);
	}

	// 영웅 0~, 미니언 1000~, 보스 2000~ 이 한 사전(DIC_HERO)에 들어간다
	static void LoadMonster()
	{
		Monster.DIC_HERO.Clear();
		Monster.LIST_HERO.Clear();
		Monster.LIST_BOSS.Clear();
		Monster.LIST_MINION.Clear();

		foreach (string[] r in Read("Data/monster_hero"))
		{
			Monster.DIC_HERO.Add(I(r[0]), MonsterBase.CreateDicForUser(I(r[0]), I(r[1]), I(r[2]), I(r[3]), I(r[4]), I(r[5]), F(r[6]), F(r[7]),
				I(r[8]), I(r[9]), I(r[10]), I(r[11]), I(r[12]), F(r[13]), F(r[14]),
				I(r[15]), I(r[16]), F(r[17]), F(r[18]), F(r[19]), I(r[20]), I(r[21]), F(r[22]),
				I(r[23]), I(r[24]), I(r[25]), I(r[26]), I(r[27]), I(r[28]), I(r[29]), I(r[30])));
			Monster.LIST_HERO.Add(I(r[0]));
		}

		foreach (string[] r in Read("Data/monster_minion"))
		{
			Monster.DIC_HERO.Add(I(r[0]), MonsterBase.CreateDicForMinion(I(r[0]), I(r[1]), I(r[2]), I(r[3]), F(r[4]), F(r[5]),
				I(r[6]), I(r[7]), I(r[8]), I(r[9]), I(r[10])));
			Monster.LIST_MINION.Add(I(r[0]));
		}

		foreach (string[] r in Read("Data/monster_boss"))
		{
			Monster.DIC_HERO.Add(I(r[0]), MonsterBase.CreateDicForBoss(I(r[0]), I(r[1]), I(r[2]), I(r[3]), F(r[4]), F(r[5]),
				I(r[6]), I(r[7]), I(r[8]), I(r[9]), I(r[10]), F(r[11]),
				I(r[12]), I(r[13]), F(r[14]), F(r[15]), F(r[16]), I(r[17]), I(r[18]), F(r[19])));
			Monster.LIST_BOSS.Add(I(r[0]));
		}

		Monster.DIC_HERO_MAX = Monster.LIST_HERO.Count;
		Monster.DIC_MINION_MAX = Monster.LIST_MINION.Count;
		Monster.DIC_BOSS_MAX = Monster.LIST_BOSS.Count;
		Monster.DIC_MAX = Monster.DIC_HERO.Count;
	}

	// 표의 한 행은 스테이지 구간: 한 스테이지에 하나씩 펼친다 (STAGE_INFO[스테이지 - 1]).
	// 구간 안에서 환생 보너스와 적 강화가 step 만큼 오른다. 마지막 행 위의 스테이지는 마지막 행을 쓴다 (Stage.GetStageInfoIndex).
	static void LoadStage()
	{
		Stage.STAGE_INFO.Clear();

		foreach (string[] r in Read("Data/stage"))
		{
			for (int stage = I(r[0]); stage <= I(r[1]); stage++)
			{
				int step = stage - I(r[0]);
				Stage.STAGE_INFO.Add(StageInfo.Create(Stage.STAGE_INFO.Count, stage, stage, F(r[2]) + F(r[3]) * step, F(r[3]), I(r[4]) + I(r[5]) * step, I(r[5]),
					I(r[6]), I(r[7]), I(r[8]), I(r[9]), I(r[10]), I(r[11]), I(r[12]), I(r[13]), I(r[14]), I(r[15]),
					F(r[16]), F(r[17]), F(r[18]), F(r[19]), F(r[20])));
			}
		}
	}

	static void LoadSkill()
	{
		Skill.DIC_SKILL.Clear();

		foreach (string[] r in Read("Data/skill"))
		{
			Skill.DIC_SKILL.Add(I(r[0]), SkillBase.Create(I(r[0]), I(r[1]), r[2], I(r[3]), I(r[4]), I(r[5]),
				I(r[6]), I(r[7]), I(r[8]), I(r[9]), I(r[10]), I(r[11]), I(r[12]), I(r[13]), I(r[14]), I(r[15])));
		}
	}

	static void LoadRelic()
	{
		Relic.DIC_RELIC.Clear();
		Array.Clear(Relic._COUNT_BY_TIER, 0, Relic._COUNT_BY_TIER.Length);

		foreach (string[] r in Read("Data/relic"))
		{
			RelicBase relic = RelicBase.Create(I(r[0]), r[1], I(r[2]), I(r[3]), I(r[4]), I(r[5]), I(r[6]), I(r[7]), I(r[8]),
				I(r[9]), I(r[10]), I(r[11]), I(r[12]), I(r[13]), r[14]);
			Relic.DIC_RELIC.Add(relic.SEQ, relic);

			// 소환 등급(1~5)별 개수
			if (relic.TIER >= 1 && relic.TIER <= Relic._COUNT_BY_TIER.Length)
				Relic._COUNT_BY_TIER[relic.TIER - 1]++;
		}

		Relic.DIC_MAX = Relic.DIC_RELIC.Count;
	}

	// 키는 강화 레벨 (0 ~ Equipment.MAX_EQUIPMENT_LEVEL)
	static void LoadEquipment()
	{
		Equipment.DIC_EQUIPMENT.Clear();

		foreach (string[] r in Read("Data/equipment"))
		{
			Equipment.DIC_EQUIPMENT.Add(I(r[0]), EquipmentBase.Create(I(r[0]), I(r[1]), I(r[2]), I(r[3]), F(r[4]), F(r[5]), I(r[6]), F(r[7])));
		}
	}

	static void LoadDungeon()
	{
		Dungeon.DUNGEON_INFO.Clear();
		Dungeon.DUNGEON_ADVENTURE_INFO.Clear();

		foreach (string[] r in Read("Data/dungeon"))
		{
			Dungeon.DUNGEON_INFO.Add(DungeonInfo.Create(I(r[0]), I(r[1]), I(r[2]), I(r[3]), I(r[4]), I(r[5]), I(r[6]), I(r[7]), I(r[8]),
				I(r[9]), I(r[10]), I(r[11]), I(r[12]), I(r[13]), I(r[14]), I(r[15])));
		}

		foreach (string[] r in Read("Data/dungeon_adventure"))
		{
			Dungeon.DUNGEON_ADVENTURE_INFO.Add(DungeonAdventureInfo.Create(I(r[0]), I(r[1]), I(r[2]), I(r[3]), F(r[4]), F(r[5]), F(r[6])));
		}
	}

	static void LoadEndContent()
	{
		EndContent.CURSED_MINE_INFO.Clear();
		EndContent.DANTE_INFO.Clear();

		// 표는 등급별 확률, CursedMineInfo 는 누적값
		foreach (string[] r in Read("Data/cursed_mine"))
		{
			CursedMineInfo info = new CursedMineInfo();
			info.ENEMY_UPGRADE = I(r[0]);
			info.ENEMY_COUNT_WAVE = I(r[1]);
			info.WAVE_TIME = I(r[2]);
			info.R0 = I(r[3]);
			info.R1 = info.R0 + I(r[4]);
			info.R2 = info.R1 + I(r[5]);
			info.R3 = info.R2 + I(r[6]);
			info.R4 = info.R3 + I(r[7]);
			info.R5 = info.R4 + I(r[8]);
			EndContent.CURSED_MINE_INFO.Add(info);
		}

		foreach (string[] r in Read("Data/dante"))
		{
			EndContent.DANTE_INFO.Add(DanteInfo.Create(I(r[0]), I(r[1]), I(r[2]), I(r[3]), I(r[4]), I(r[5]), I(r[6]), I(r[7]), I(r[8]), I(r[9]), I(r[10]), I(r[11]),
				I(r[12]), I(r[13]), I(r[14]), I(r[15]), I(r[16]), I(r[17]), I(r[18]), I(r[19]), I(r[20]), I(r[21]),
				ulong.Parse(r[22], CultureInfo.InvariantCulture)));
		}
	}

	// 키는 지금 슬롯 수, 값은 다음 슬롯의 루비 비용
	static void LoadSlotCost(string path, Dictionary<int, int> slotCost)
	{
		slotCost.Clear();

		foreach (string[] r in Read(path))
		{
			slotCost.Add(I(r[0]), I(r[1]));
		}
	}

	static List<string[]> Read(string path)
	{
		List<string[]> rows = new List<string[]>();

		TextAsset textAsset = Resources.Load(path, typeof(TextAsset)) as TextAsset;
		if (textAsset != null && textAsset.text != null)
		{
			foreach (string line in textAsset.text.Split('\n'))
			{
				string row = line.Trim();
				if (row.Length > 0 && row[0] != '#')
					rows.Add(row.Split(','));
			}
		}

		if (rows.Count == 0)
			Debug.LogError("GameData: empty table " + path);

		return rows;
	}

	static int I(string value) { return int.Parse(value, CultureInfo.InvariantCulture); }

	static float F(string value) { return float.Parse(value, CultureInfo.InvariantCulture); }
}
