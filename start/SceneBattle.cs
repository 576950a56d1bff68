// The start: the battle field's prefabs as the game's prefab files would hold them (those files can't be had):
// a monster (CharacterBase with its spine, body, arms, hp bar and condition effect), its bullet, the effects and
// the digits that the pools make, the mimic.
using System;
using System.Linq;
using UnityEngine;
using Spine.Unity;

public static class SceneBattle
{
    static readonly string[] monsterPrefabs = { "PrefMonster", "PrefMonsterBoss", "PrefMonsterMinion" };

    public static void Define()
    {
        foreach (string f in monsterPrefabs) SceneWiring.Skip.Add("Manager_StagePlay." + f);
        SceneWiring.Skip.Add("CharacterBase.Bullet");
        SceneWiring.Skip.Add("CharacterBase.BulletSkill");
        SceneWiring.Skip.Add("CharacterBase.SkillCast");
        SceneWiring.Skip.Add("CharacterBase.Body");
        var parts = SceneWiring.Parts;
        parts["Manager_StagePlay.Effect_Transformation"] = new[] { typeof(EffectTrans), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.Effect_Dead_Boss"] = new[] { typeof(EffectDead), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.Effect_Miss"] = new[] { typeof(EffectMiss), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.Effect_Coin"] = new[] { typeof(EffectCoin), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.Effect_Dead"] = new[] { typeof(EffectDead), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.Effect_Critical"] = new[] { typeof(Effect_Critical), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.Effect_Heal"] = new[] { typeof(EffectHeal), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.Effect_HealMana"] = new[] { typeof(EffectHealMana), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.Effect_CreatePlayer"] = new[] { typeof(EffectCreatePlayer), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.Effect_CreateEnemy"] = new[] { typeof(EffectCreateEnemy), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.Effect_Hit"] = new[] { typeof(EffectHit), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.Effect_Comment"] = new[] { typeof(HeroMent), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.Effect_DeadSoul"] = new[] { typeof(EffectDeadSoul), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.Effect_SimpleBomb"] = new[] { typeof(EffectSimpleBomb), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.Digit_DrawWhite"] = new[] { typeof(DigitDraw), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.Digit_DrawYellow"] = new[] { typeof(DigitDraw), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.Digit_DrawRed"] = new[] { typeof(DigitDraw), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.PrefMimic"] = new[] { typeof(MimicBase), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.PrefSkillCast"] = new[] { typeof(EffectSimpleFinish), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.PrefSkillEffect"] = new[] { typeof(EffectSimpleFinish), typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.PrefPassive2Effect"] = new[] { typeof(Passive2BaseSantagoblin) };
        parts["Passive2BaseSantagoblin.colliderPassive2Santagoblin"] = new[] { typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D) };
        parts["Manager_StagePlay.mainCam"] = new[] { typeof(Camera) };
        parts["CharacterBase._Spine"] = new[] { typeof(MeshRenderer), typeof(ColliderBody), typeof(BoxCollider2D), typeof(Rigidbody2D) };
        parts["CharacterBase.Arms"] = new[] { typeof(ColliderArms), typeof(BoxCollider2D), typeof(Rigidbody2D) };
        parts["CharacterBase.HpBar"] = new[] { typeof(SpriteRenderer) };
        parts["CharacterBase.HpBaseBar"] = new[] { typeof(HpBar) };
        parts["BulletBaseVampire.Bat1"] = parts["BulletBaseVampire.Bat2"] = new[] { typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D) };
        SceneWiring.ArrayLength["Manager_StagePlay.PrefSkillBullet"] = 25;
        SceneWiring.ArrayLength["Manager_StagePlay.PrefSkillCast"] = 2;
        SceneWiring.ArrayLength["Manager_StagePlay.PrefSkillEffect"] = 1;    // the tengu's (CharacterBase.CoAniSkillLoop_16)
        SceneWiring.ArrayLength["Manager_StagePlay.PrefPassive2Effect"] = 1; // the santa goblin's (CharacterBase.CoAniPassive2_68)
    }

    public static void Prefabs(Manager_StagePlay stage)
    {
        stage.mainCam.gameObject.tag = "MainCamera";
        GameObject monster = Monster();
        for (int i = 0; i < stage.PrefMonster.Length; i++) stage.PrefMonster[i] = monster;
        for (int i = 0; i < stage.PrefMonsterBoss.Length; i++) stage.PrefMonsterBoss[i] = monster;
        for (int i = 0; i < stage.PrefMonsterMinion.Length; i++) stage.PrefMonsterMinion[i] = monster;
        for (int i = 0; i < skillBullets.Length; i++) SkillBullet(stage.PrefSkillBullet[i], skillBullets[i]);
        stage.PrefSkillBullet[16] = monster; // the doll that dic 37 sets down (Manager_StagePlay.AddDoll) is a monster
        foreach (int index in global::Monster.DIC_HERO.Keys) Bullet(index);
        // the effects end by their clip's animation events; the coin flies to the gold icon at the top of the screen
        Clip(stage.Effect_Coin, 0.55f, "Finish");
        stage.Effect_Coin.GetComponent<EffectCoin>()._Spine.AnimationName = "spread";
        Manager_Menu.Instance.GoldIcon.position = new Vector3(-2f, 4.5f, 0f);
        Clip(stage.Effect_Dead, 0.5f, "AniHandleEvent");
        Clip(stage.Effect_Dead_Boss, 0.5f, "AniHandleEventBoss");
        foreach (GameObject go in new[] { stage.Effect_Transformation, stage.Effect_Heal, stage.Effect_HealMana, stage.Effect_CreatePlayer,
                 stage.Effect_CreateEnemy, stage.Effect_SimpleBomb })
            Clip(go, 0.5f, "FinishEffect");
        foreach (GameObject go in stage.PrefSkillCast.Concat(stage.PrefSkillEffect)) Clip(go, 1f, "EffectFinish");
        stage.PrefPassive2Effect[0].GetComponent<Passive2BaseSantagoblin>()._Spine.AnimationName = "explosion"; // its events: the blast, then its end
        Mimic(stage.PrefMimic);
        Manager_Menu.Instance.gameObject.AddComponent<IdleReward>(); // the app's pause and return (the idle reward)
        foreach (GameObject go in new[] { stage.Effect_Transformation, stage.Effect_Miss, stage.Effect_Coin, stage.Effect_Dead,
                 stage.Effect_Dead_Boss, stage.Effect_Critical, stage.Effect_Heal, stage.Effect_HealMana, stage.Effect_CreatePlayer,
                 stage.Effect_CreateEnemy, stage.Effect_Hit, stage.Effect_Comment, stage.Effect_DeadSoul, stage.Effect_SimpleBomb,
                 stage.Digit_DrawWhite, stage.Digit_DrawYellow, stage.Digit_DrawRed, stage.PrefMimic })
            Resources.Register("Prefabs/Battle/" + go.name, go);
        foreach (GameObject[] list in new[] { stage.PrefSkillBullet, stage.PrefSkillCast, stage.PrefSkillEffect, stage.PrefPassive2Effect })
            foreach (GameObject go in list) Resources.Register("Prefabs/Battle/" + go.name, go);
    }

    // one monster prefab: the stage dresses it from the monster's table row
    static GameObject Monster()
    {
        var go = new GameObject("Monster");
        CharacterBase cb = go.AddComponent<CharacterBase>();
        SceneWiring.Wire(cb);
        GameObject spine = cb._Spine.gameObject;
        spine.GetComponent<SkeletonAnimation>().AnimationName = "idle";
        spine.GetComponent<SkeletonAnimation>().loop = true;
        new GameObject("Shadow").transform.SetParent(spine.transform);
        cb.Body = spine.GetComponent<ColliderBody>();
        cb.Body.bCollider = spine.GetComponent<BoxCollider2D>();
        // the active skill's area (ColliderSkill) that SkillActiveStart shows; its clip hides it (event 5)
        var cast = new GameObject("SkillCast");
        cast.transform.SetParent(go.transform);
        cast.AddComponent<SpriteRenderer>();
        cast.AddComponent<BoxCollider2D>();
        cast.AddComponent<Rigidbody2D>();
        cast.AddComponent<Animator>();
        SceneWiring.Wire(cast.AddComponent<ColliderSkill>());
        Clip(cast, 1f, "AniHandleEvent", 5);
        cast.SetActive(false);
        cb.SkillCast = cast;
        Resources.Register("Prefabs/Battle/Monster", go);
        return go;
    }

    // the stage's mimic chest: the part that takes the tap (MimicReward, on a child: it destroys its parent) and the drops it
    // makes: a tap effect, the gold/ruby/dice ticket that flies to its icon (AbsorbGoldRuby, on the spine event "spread")
    // and the number that shows what it gave (MimicRewardAni); these are prefabs of their own
    static void Mimic(GameObject mimic)
    {
        mimic.transform.SetParent(null); // a prefab, out of the scene (a tap finds only the stage's copy)
        var reward = new GameObject("MimicReward");
        reward.transform.SetParent(mimic.transform);
        reward.AddComponent<SpriteRenderer>();
        reward.AddComponent<BoxCollider2D>();
        MimicReward mr = reward.AddComponent<MimicReward>();
        SceneWiring.Wire(mr);
        mr.PrefEffect.AddComponent<EffectSimpleFinish>();
        Clip(mr.PrefEffect, 1f, "EffectFinish");
        GameObject[] drops = { mr.PrefGold, mr.PrefRuby, mr.PrefDiceTicket }, numbers = { mr.PrefGoldEffect, mr.PrefRubyEffect, mr.PrefDiceTicketEffect };
        for (int i = 0; i < 3; i++)
        {
            AbsorbGoldRuby drop = drops[i].AddComponent<AbsorbGoldRuby>();
            SceneWiring.Wire(drop);
            drop._objCase = i == 0 ? 0 : 1; // gold flies to the gold icon, the others to the soul icon
            drop._Spine.AnimationName = "spread";
            SceneWiring.Wire(numbers[i].AddComponent<MimicRewardAni>());
            Clip(numbers[i], 1f, "Finish");
        }
        foreach (GameObject go in new[] { mr.PrefEffect, mr.PrefGold, mr.PrefRuby, mr.PrefDiceTicket, mr.PrefGoldEffect, mr.PrefRubyEffect, mr.PrefDiceTicketEffect })
        {
            go.transform.SetParent(null);
            Resources.Register("Prefabs/Battle/Mimic/" + go.name, go);
        }
    }

    // PrefSkillBullet[slot] (Manager_StagePlay.InitPrefSkillIndex: dic index -> slot): the component CharacterBase asks of it
    static readonly Type[] skillBullets = { typeof(SkillBaseVampire), typeof(ColliderSkillWendigo), typeof(ColliderSkillBanshee),
        typeof(ColliderSkillMummy), typeof(SkillBaseSuccubus), typeof(SkillBaseQuetzalcoatl), typeof(SkillBaseBasilisk), typeof(SkillBaseBoogieman),
        typeof(SkillBaseWillothewisp), typeof(SkillBaseYukionna), typeof(ColliderSkillGoomeeho), typeof(SkillBaseZhubajie), typeof(SkillBaseShawujing),
        typeof(SkillBaseChangsanbum), typeof(ColliderSkillMephisto), typeof(SkillBaseSatan), null, typeof(SkillBaseCatsith), typeof(ColliderSkillSedna),
        typeof(SkillBaseMothman), typeof(SkillBaseSantagoblin), typeof(EffectSimpleFinish), typeof(SkillBaseGanesha), typeof(ColliderSkillBigeye),
        typeof(ColliderSkillYamatanoorochi) };

    // a skill's prefab: its script, wired; each part that hits (a ColliderSkill*) gets a sprite and a trigger box, and the
    // parts that end by an animation event (FinishEvent) get their clip
    static void SkillBullet(GameObject go, Type type)
    {
        if (type == null) return;
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Animator>();
        SceneWiring.Wire(go.AddComponent(type));
        if (type == typeof(EffectSimpleFinish)) Clip(go, 1f, "EffectFinish");
        foreach (MonoBehaviour m in go.GetComponentsInChildren<MonoBehaviour>(true))
        {
            if (!m.GetType().Name.StartsWith("ColliderSkill")) continue;
            if (m.GetComponent<SpriteRenderer>() == null) m.gameObject.AddComponent<SpriteRenderer>();
            if (m.GetComponent<BoxCollider2D>() == null) { m.gameObject.AddComponent<BoxCollider2D>(); m.gameObject.AddComponent<Rigidbody2D>(); }
            if (m.GetType().GetMethod("FinishEvent") != null) Clip(m.gameObject, 0.5f, "FinishEvent");
        }
    }

    // the object's animation clip: one event calling the function at that time
    static void Clip(GameObject go, float time, string function, int arg = 0)
    {
        Animator animator = go.GetComponent<Animator>() ?? go.AddComponent<Animator>();
        var clip = new AnimationClip { name = go.name, events = new[] { new AnimationEvent { time = time, functionName = function, intParameter = arg } } };
        animator.runtimeAnimatorController = new RuntimeAnimatorController { name = go.name, animationClips = new[] { clip } };
    }

    // the ranged attack's projectile, one a monster index, as PoolBulletBase asks for it
    static void Bullet(int index)
    {
        var go = new GameObject("Bullet_" + index);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<Rigidbody2D>();
        SceneWiring.Wire(go.AddComponent(index == 0 ? typeof(BulletBaseVampire) : index == 38 ? typeof(BulletBaseCatsith) : typeof(ColliderBullet)));
        Resources.Register("Prefabs/Bullet/" + index, go);
    }
}
