/*
 * Plays a summon reveal for one hero. On enable it spawns a creation particle and waits until it
 * stops, then swaps in a base effect. It then fills in the hero's name, tier, flag and looping
 * idle Spine animation, and grows the display from flat to full height. SetIndex must be called
 * before the popup is enabled, because UI_Init reads the stored index and tier once the particle
 * ends. OnDisable destroys the base effect and hides the overview.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PopupEffectSummon : MonoBehaviour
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
    /// These default to hero 0, tier 1 when SetIndex was not called.
    /// </summary>
    private int DIC_INDEX = 0;
    private int TIER = 1;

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

        while(true)
        {
            // Checked every frame; the loop ends on the first frame the particle system is no
            // longer playing.
            if (!effectSummonCreate.GetComponent<ParticleSystem>().isPlaying)
                break;

            yield return null;
        }

        effectSummonBase = Instantiate(EffectSummonBase, this.transform.position, Quaternion.identity, this.transform) as GameObject;
        UI_Init();

        // The creation effect is destroyed here, so only the base effect remains for OnDisable to
        // remove.
        Destroy(effectSummonCreate);
        
        while(true)
        {
            if (SPObj.transform.localScale.y < 1f)
            {
                // Grows by 0.05 per frame from the 0 set in UI_Init, so it takes about 20 frames.
                // It then snaps to exactly 1 to drop any float drift.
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

    public void SetIndex(int dicIndex, int tier)
    {
        DIC_INDEX = dicIndex;
        TIER = tier;
    }

    public void UI_Init()
    {
        SPObj.transform.localScale = new Vector3(1f, 0f, 1f);
        OverViewObject.SetActive(true);

        charName.text = LanguageData.MONSTER_HERO_NAME[DIC_INDEX];
        tierList.GetComponent<TierList>().SetTier(TIER);
        charNation.sprite = SpriteManager.Instance.CountryFlag[Monster.DIC_HERO[DIC_INDEX].BASE_NATION];

        // Swapping the skeleton data and re-initializing rebuilds the Spine component for this
        // hero before the animation is set.
        spineMonster.initialSkinName = "normal";
        spineMonster.skeletonDataAsset = SpriteManager.Instance.SkletonData[DIC_INDEX];
        spineMonster.Initialize(true);

        // Loops the idle animation on track 0.
        spineMonster.AnimationState.SetAnimation(0, Monster.ANI_KIND[(int)HeroAnimationType.eHeroIdle], true);
    }
}
