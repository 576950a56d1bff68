/*
 * Shows the gold, ruby, soul and iron counts in the top bar and pulses an icon when a resource is
 * gained. At Start the component adds itself to the four StatesResources listener lists. Callbacks
 * arrive through the explicit interface methods, which route Update calls to text refreshes and
 * Income calls to the pulse. Gold and soul are formatted by CommonUtil.GetDigitToAlphabetic, ruby
 * and iron as plain numbers. A per-resource flag lets only one pulse coroutine run per icon at a
 * time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Middle_Top_GameObject : MonoBehaviour, StatesResources.IGoldUpdate, StatesResources.ISoulUpdate, StatesResources.IRubyUpdate, StatesResources.IIronUpdate
{
    public Text gold_value;
    public Text ruby_value;
    public Text soul_value;
    public Text iron_value;
    
    public Transform gold_trans;
    public Transform ruby_trans;
    public Transform soul_trans;
    public Transform iron_trans;

    public GameObject gold_obj;
    public GameObject ruby_obj;
    public GameObject soul_obj;
    public GameObject iron_obj;

    public GameObject goldBar;
    public GameObject rubyBar;
    public GameObject soulBar;
    public GameObject ironBar;

    /// <summary>
    /// True while no pulse runs for that resource; cleared when a pulse starts and set again only
    /// by the coroutine's completion callback.
    /// </summary>
    private bool isCoGold = true;
    private bool isCoRuby = true;
    private bool isCoSoul = true;
    private bool isCoIron = true;
    
    private void Start()
    {
        // Registration happens in Start, so resource updates raised before this object's first
        // frame do not reach it.
        StatesResources.iGoldUpdateList.Add(this);
        StatesResources.iSoulUpdateList.Add(this);
        StatesResources.iIronUpdateList.Add(this);
        StatesResources.iRubyUpdateList.Add(this);
    }

    /// <summary>
    /// Soul and iron bars are toggled together.
    /// </summary>
    public void AcitveSoulAndIronBar(bool isActive)
    {
        soulBar.SetActive(isActive);
        ironBar.SetActive(isActive);
    }

    public void UpdateStatValue()
    {
        gold_value.text = CommonUtil.GetDigitToAlphabetic((ulong)StatesResources.GOLD, false);
        ruby_value.text = StatesResources.RUBY.ToString();
        soul_value.text = CommonUtil.GetDigitToAlphabetic((ulong)StatesResources.SOUL, false);
        iron_value.text = StatesResources.IRON.ToString();
    }
    public void UpdateGoldValue()
    {
        gold_value.text = CommonUtil.GetDigitToAlphabetic((ulong)StatesResources.GOLD, false);
    }
    public void UpdateRubyValue()
    {
        ruby_value.text = StatesResources.RUBY.ToString();
    }
    public void UpdateSoulValue()
    {
        soul_value.text = CommonUtil.GetDigitToAlphabetic((ulong)StatesResources.SOUL, false);
    }
    public void UpdateIronValue()
    {
        iron_value.text = StatesResources.IRON.ToString();
    }

    /// <summary>
    /// Unlike IncomeGoldValue, this also rewrites the gold text before pulsing.
    /// </summary>
    public void UpdateStatGold()
    {
        gold_value.text = CommonUtil.GetDigitToAlphabetic((ulong)StatesResources.GOLD, false);
        if (!gold_obj.activeInHierarchy) gold_obj.SetActive(true);

        // A gain during a running pulse only keeps the icon visible; no second coroutine starts,
        // so pulses never stack on the same transform.
        if(isCoGold == true)
        {
            isCoGold = false;
            StartCoroutine(CoEffect(gold_trans, delegate (bool onComplete)
            {
                if (onComplete) isCoGold = true;
            }));
        }
    }
    public void IncomeGoldValue()
    {
        if (!gold_obj.activeInHierarchy) gold_obj.SetActive(true);
        
        if(isCoGold == true)
        {        
            isCoGold = false;      
            StartCoroutine(CoEffect(gold_trans, delegate (bool onComplete)
            {
                if (onComplete) isCoGold = true;
            }));
        }
    }

    public void IncomeRubyValue()
    {
        if (!ruby_obj.activeInHierarchy) ruby_obj.SetActive(true);

        if(isCoRuby == true)
        {
            isCoRuby = false;
            StartCoroutine(CoEffect(ruby_trans, delegate (bool onComplete)
            {
                if (onComplete) isCoRuby = true;
            }));
        }
    }

    public void IncomeSoulValue()
    {
        if (!soul_obj.activeInHierarchy) soul_obj.SetActive(true);
        
        if(isCoSoul == true)
        {
            isCoSoul = false;
            StartCoroutine(CoEffect(soul_trans, delegate (bool onComplete)
            {
                if (onComplete) isCoSoul = true;
            }));
        }
    }    
    
    public void IncomeIronValue()
    {
        if (!iron_obj.activeInHierarchy) iron_obj.SetActive(true);
        
        if(isCoIron == true)
        {
            isCoIron = false;
            StartCoroutine(CoEffect(iron_trans, delegate (bool onComplete)
            {
                if (onComplete) isCoIron = true;
            }));
        }
    }

    /// <summary>
    /// Scales the target from 1 up to 1.15, then down to 0.9, then back to 1, moving by
    /// StatesSpeed.RESOURCE_EFFECT per second each frame, and reports completion through
    /// onComplete.
    /// </summary>
    private System.Collections.IEnumerator CoEffect(Transform target, System.Action<bool> onComplete)
    {
        target.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        while (true)
        {
            // Only x is tested, and a frame's step may overshoot the bound, so the scale is
            // snapped to exact values after each loop.
            if (target.localScale.x < 1.15f)
                target.localScale += StatesSpeed.RESOURCE_EFFECT * Time.deltaTime;
            else
                break;

            yield return null;
        }

        target.localScale = new Vector3(1.15f, 1.15f, 1.0f);
        
        while (true)
        {
            if (target.localScale.x > 0.9f)
                target.localScale -= StatesSpeed.RESOURCE_EFFECT * Time.deltaTime;
            else
                break;

            yield return null;
        }

        target.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        // Runs only when the coroutine reaches its end; this call is what re-arms the per-resource
        // flag.
        onComplete(true);
    }

    /// <summary>
    /// These explicit implementations are reachable only through the interfaces, which is how
    /// StatesResources calls this component.
    /// </summary>
    void StatesResources.IGoldUpdate.UpdateGoldResources()
    {
        UpdateGoldValue();
    }    
    
    void StatesResources.ISoulUpdate.UpdateSoulResources()
    {
        UpdateSoulValue();
    }   
    
    void StatesResources.IRubyUpdate.UpdateRubyResources()
    {
        UpdateRubyValue();
    }
    
    void StatesResources.IIronUpdate.UpdateIronResources()
    {
        UpdateIronValue();
    }

    void StatesResources.IGoldUpdate.IncomeGoldResources()
    {
        IncomeGoldValue();
    }    
    void StatesResources.ISoulUpdate.IncomeSoulResources()
    {
        IncomeSoulValue();
    }    
    void StatesResources.IRubyUpdate.IncomeRubyResources()
    {
        IncomeRubyValue();
    }    
    void StatesResources.IIronUpdate.IncomeIronResources()
    {
        IncomeIronValue();
    }
}
