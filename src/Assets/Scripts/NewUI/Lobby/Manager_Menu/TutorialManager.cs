using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// 튜토리얼 진행: 단계별 안내 화면(Steps), 손가락 표시, 단계 저장 (StatesCurrent 의 튜토리얼 단계)
public class TutorialManager : MonoBehaviour
{
    // 일반 튜토리얼 마지막 단계, 특수 튜토리얼 단계 수 (StatesCurrent.IsTutorialAllComplete 기준)
    private const int LAST_STEP_NORMAL = 38;
    private const int LAST_STEP_SPECIAL = 2;

    public GameObject[] Steps;
    public GameObject BaseBg;
    public GameObject TextBgMini;
    public GameObject Finger;
    public Text TextMsg;
    public Text TextSkip;

    // 대장간 제작 안내
    public GameObject SmithyMakeExp;
    public GameObject SmithyMakeOk;

    // 단계마다 복제해서 쓰는 버튼
    [HideInInspector]
    public GameObject PrefClone0;

    public float BASE_FINGER_OFFSET_X = 0.4f;
    public float BASE_FINGER_OFFSET_Y = -0.4f;

    void Start()
    {
        for (int i = 0; i < Steps.Length; i++)
            Steps[i].SetActive(false);
        SetInactiveBaseBg();
    }

    public void LoadTutorialState()
    {
        if (StatesCurrent.IsTutorialAllComplete())
            return;

        // 이미 보이는 단계는 다시 그리지 않음 (스테이지마다 호출됨)
        int step = StatesCurrent.GetTutorialStep();
        if (step >= LAST_STEP_NORMAL || (BaseBg.activeSelf && StatesCurrent.GetTutorialStepLoaded() == step))
            return;

        StatesCurrent.SetTutorialEnable(true);
        ShowStep(step);
    }

    // 특수 튜토리얼(전투 안내)을 마친 뒤 다음 단계로
    public void LoadTutorialSpecial()
    {
        if (StatesCurrent.GetTutorialStepSpecial() < LAST_STEP_SPECIAL)
            StatesCurrent.SetTutorialStepSpecial(StatesCurrent.GetTutorialStepSpecial() + 1);

        if (StatesCurrent.IsTutorialAllComplete())
            EndTutorial();
        else
            LoadTutorialState();
    }

    // 현재 단계 완료 후 다음 단계 표시
    public void ClickTutorialSkip()
    {
        int step = StatesCurrent.GetTutorialStep();
        if (PrefClone0 != null)
        {
            Destroy(PrefClone0);
            PrefClone0 = null;
        }

        StatesCurrent.SetTutorialComplete(step);
        StatesCurrent.SetTutorialStep(step + 1);

        if (step + 1 < LAST_STEP_NORMAL)
            ShowStep(step + 1);
        else
            EndTutorial();
    }

    void ShowStep(int step)
    {
        StatesCurrent.SetTutorialStepLoaded(step);
        for (int i = 0; i < Steps.Length; i++)
            Steps[i].SetActive(i == step);

        BaseBg.SetActive(true);
        TextBgMini.SetActive(true);
        Finger.SetActive(false);
        SetText();
    }

    void EndTutorial()
    {
        for (int i = 0; i < Steps.Length; i++)
            Steps[i].SetActive(false);

        StatesCurrent.SetTutorialEnable(false);
        SetInactiveBaseBg();

        if (StatesCurrent.IsTutorialAllComplete())
            StatesCurrent.SetTutorialAllComplete();
    }

    public void SetInactiveBaseBg()
    {
        BaseBg.SetActive(false);
        TextBgMini.SetActive(false);
        Finger.SetActive(false);
    }

    public void SetFinger(Vector3 target, float offsetX, float offsetY, bool isFlip, bool isActive)
    {
        Finger.transform.position = new Vector3(target.x + offsetX, target.y + offsetY, target.z);
        Finger.transform.localScale = new Vector3(isFlip ? -1f : 1f, 1f, 1f);
        Finger.SetActive(isActive);
    }

    // 현재 단계의 안내문 (LanguageData.TUTORIAL_STEP{n}_EXPLAIN{k})
    public void SetText()
    {
        int step = StatesCurrent.GetTutorialStep();
        string msg = string.Empty;
        for (int k = 1; ; k++)
        {
            FieldInfo f = typeof(LanguageData).GetField("TUTORIAL_STEP" + step + "_EXPLAIN" + k);
            if (f == null)
                break;
            string line = LanguageData.TUTORIAL_TEXT[(int)f.GetValue(null)];
            msg += (msg.Length > 0 ? "\n" : string.Empty) + (line ?? string.Empty).Replace('|', '\n');
        }

        TextMsg.text = msg;
        TextSkip.text = LanguageData.TUTORIAL_TEXT[LanguageData.TUTORIAL_COMMON_BTN_SKIP];
    }

    public IEnumerator CoWaitLoad(float waitTime, Action<bool> onComplete)
    {
        yield return new WaitForSeconds(waitTime);
        onComplete(true);
    }
}
