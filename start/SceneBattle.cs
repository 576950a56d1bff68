// The start: the battle field's prefabs as the game's prefab files would hold them (those files can't be had):
// a monster (CharacterBase with its spine, body, arms, hp bar and condition effect), its bullet, the effects and
// the digits that the pools make, the mimic.
using System;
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
        parts["Manager_StagePlay.Effect_Transformation"] = new[] { typeof(SpriteRenderer), typeof(Animator) };
        parts["Manager_StagePlay.Effect_Dead_Boss"] = new[] { typeof(SpriteRenderer), typeof(Animator) };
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
        parts["Manager_StagePlay.PrefSkillCast"] = new[] { typeof(SpriteRenderer) };
        parts["Manager_StagePlay.mainCam"] = new[] { typeof(Camera) };
        parts["CharacterBase._Spine"] = new[] { typeof(MeshRenderer), typeof(ColliderBody), typeof(BoxCollider2D), typeof(Rigidbody2D) };
        parts["CharacterBase.Arms"] = new[] { typeof(ColliderArms), typeof(BoxCollider2D), typeof(Rigidbody2D) };
        parts["CharacterBase.HpBar"] = new[] { typeof(SpriteRenderer) };
        parts["CharacterBase.HpBaseBar"] = new[] { typeof(HpBar) };
        parts["BulletBaseVampire.Bat1"] = parts["BulletBaseVampire.Bat2"] = new[] { typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D) };
        SceneWiring.ArrayLength["Manager_StagePlay.PrefSkillBullet"] = 25;
        SceneWiring.ArrayLength["Manager_StagePlay.PrefSkillCast"] = 2;
    }

    public static void Prefabs(Manager_StagePlay stage)
    {
        stage.mainCam.gameObject.tag = "MainCamera";
        GameObject monster = Monster();
        for (int i = 0; i < stage.PrefMonster.Length; i++) stage.PrefMonster[i] = monster;
        for (int i = 0; i < stage.PrefMonsterBoss.Length; i++) stage.PrefMonsterBoss[i] = monster;
        for (int i = 0; i < stage.PrefMonsterMinion.Length; i++) stage.PrefMonsterMinion[i] = monster;
        foreach (int index in global::Monster.DIC_HERO.Keys) Bullet(index);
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
        Resources.Register("Prefabs/Battle/Monster", go);
        return go;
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
