/*
 * Plays the same reveal sequence as the summon popup for one trained hero: particle, base effect,
 * hero details, then a height grow-in. UI_Init only stores the index and tier; UI_Update applies
 * them from inside the coroutine once the creation particle stops. So UI_Init must be called
 * before the popup is enabled. Higher tiers switch the Spine skin. OnDisable destroys the base
 * effect and hides the overview.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PopupEffectTraining : MonoBehaviour
{
    public GameObject SPObj;
    public GameObject OverViewObject;
    public GameObject EffectSummonCreate;
    public GameObject EffectSummonBase;
    public Spine.Unity.SkeletonAnimation spineMonster;

    public Text charName;
    public Image charNation;
    public TierList tierList;

    private GameObject effectSummonCreate;
    private GameObject effectSummonBase;

    /// <summary>
    /// Both stay 0 until UI_Init sets them.
    /// </summary>
    private int MonsterDicIndex;
    private int MonsterTier;

    void OnEnable()
    {
        if (OverViewObject)
            OverViewObject.SetActive(false);

        StartCoroutine(CoEffectSummon());
    }

    void OnDisable()
    {
        if (effectSummonBase)
            Destroy(effectSummonBase);

        if (OverViewObject)
            OverViewObject.SetActive(false);
    }

    IEnumerator CoEffectSummon()
    {
        effectSummonCreate = Instantiate(EffectSummonCreate, this.transform.position, Quaternion.identity, this.transform) as GameObject;

        while (true)
        {
            // Checked every frame; the loop ends on the first frame the particle system is no
            // longer playing.
            if (!effectSummonCreate.GetComponent<ParticleSystem>().isPlaying)
                break;

            yield return null;
        }

        effectSummonBase = Instantiate(EffectSummonBase, this.transform.position, Quaternion.identity, this.transform) as GameObject;
        UI_Update();

        // Only the base effect is left afterwards, and OnDisable removes it.
        Destroy(effectSummonCreate);

        while (true)
        {
            if (SPObj.transform.localScale.y < 1f)
            {
                // Grows by 0.05 per frame from 0, so about 20 frames, then snaps to exactly 1.
                SPObj.transform.localScale += new Vector3(0f, 0.05f, 0f);
            }
            else
            {
                SPObj.transform.localScale = new Vector3(1f, 1f, 1f);
                break;
            }
            yield return null;
        }
        yield return new WaitForSecondsRealtime(0.2f);
    }

    public void UI_Init(int monsterDicIndex, int monsterTier)
    {
        MonsterDicIndex = monsterDicIndex;
        MonsterTier = monsterTier;
    }

    public void UI_Update()
    {
        SPObj.transform.localScale = new Vector3(1f, 0f, 1f);
        OverViewObject.SetActive(true);

        charName.text = LanguageData.MONSTER_HERO_NAME[MonsterDicIndex];
        tierList.GetComponent<TierList>().SetTier(MonsterTier);
        charNation.sprite = SpriteManager.Instance.CountryFlag[Monster.DIC_HERO[MonsterDicIndex].BASE_NATION];

        // Tier 5 and above uses the "up" skin; tier 4 and below uses "normal".
        if (MonsterTier > 4)
        {
            spineMonster.initialSkinName = "up";
        }
        else
        {
            spineMonster.initialSkinName = "normal";
        }

        // The skin name must be set before Initialize(true), which rebuilds the skeleton with it.
        spineMonster.skeletonDataAsset = SpriteManager.Instance.SkletonData[MonsterDicIndex];
        spineMonster.Initialize(true);

        spineMonster.AnimationState.SetAnimation(0, Monster.ANI_KIND[(int)HeroAnimationType.eHeroIdle], true);
    }
}
