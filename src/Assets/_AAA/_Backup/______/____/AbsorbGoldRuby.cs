using UnityEngine;
using Spine.Unity;
using Spine;

public class AbsorbGoldRuby : MonoBehaviour
{
    public SkeletonAnimation _Spine;
    public int _objCase; //0 태양5, 1 토성6, 2 목성7, 3 화성8, 4 수성9
    public int ani_control_counter;
    public bool absorb_go;
    public int move_type;
    public int check_frame;

    Transform targetTrans;

    float step = 1.0f;
    public float speed = 1.0f;

    int rewardType;
    ulong rewardValue;

    private static System.Action<bool> resultCallback1;
    private static System.Action<bool> resultCallback2;
    private static System.Action<bool> resultCallback3;

    // Start is called before the first frame update
    void Start()
    {
        ani_control_counter = 0;
        absorb_go = false;
        step = 1.0f;
        speed = 10.0f;

        if (_objCase == 0)
        {
            targetTrans = Manager_Menu.Instance.GoldIcon;
        }
        else
        {
            targetTrans = Manager_Menu.Instance.SoulIcon;
        }

        _Spine.state.Event += HandleEvent;
    }

    // Update is called once per frame
    void Update()
    {
        if (absorb_go == true)
        {
                step = speed * Time.deltaTime;
                transform.position = Vector2.MoveTowards(transform.position, targetTrans.position, step);

                if (UnityEngine.Vector2.Distance(transform.position, targetTrans.position) < 0.001)
                {
                    SoundManager.Instance.FxGainGoldByMimic();

                    if (rewardType == 0)
                    {
                        StatesResources.IncomeGold(rewardValue);
                        Singleton<ServerManager>.Instance.Start_Co_API_ITEM_GET_CASE_PROCESS(
                            "mimic",
                            "-1",
                            "-1",
                            "-1",
                            "-1",
                            "-1",
                            StatesResources.GOLD.ToString(),
                            "-1",
                            "-1",
                            "-1",
                            string.Empty,
                            string.Empty,
                            "-1",
                            "-1",
                            "-1",
                            (System.Action<bool>)((bool ret) =>
                            {

                            }));
                    }
                    else if (rewardType == 1)
                    {
                        StatesResources.IncomeRuby(rewardValue);
                        Singleton<ServerManager>.Instance.Start_Co_API_ITEM_GET_CASE_PROCESS(
                            "mimic",
                            "-1",
                            "-1",
                            "-1",
                            "-1",
                            "-1",
                            "-1",
                            StatesResources.RUBY.ToString(),
                            "-1",
                            "-1",
                            string.Empty,
                            string.Empty,
                            "-1",
                            "-1",
                            "-1",
                        (System.Action<bool>)((bool ret) =>
                        {

                        }));
                    }
                    else if (rewardType == 6)
                    {
                        StatesResources.IncomeDiceTicket(rewardValue);
                        Singleton<ServerManager>.Instance.Start_Co_API_ITEM_GET_CASE_PROCESS(
                            "mimic",
                            "-1",
                            "-1",
                            "-1",
                            "-1",
                            "-1",
                            "-1",
                            "-1",
                            "-1",
                            "-1",
                            string.Empty,
                            string.Empty,
                            "-1",
                            StatesResources.DICE_TICKET.ToString(),
                            "-1",
                            (System.Action<bool>)((bool ret) =>
                            {

                            }));
                    }

                    Destroy(this.gameObject);
                }
        }
    }

    void HandleEvent(TrackEntry entry, Spine.Event e)
    {
        Debug.Log("[" + e.Data.Name + "]");

        if (e.Data.Name.Equals("spread"))
        {
            absorb_go = true;
        }
    }

    public void SetInit(int type, ulong value, int frame)
    {
        rewardType = type;
        rewardValue = value;
        check_frame = frame;

        switch (StatesBuff.SPEED_GRADE)
        {
            case 100:
                check_frame = 80;
                speed = 10.0f;
                _Spine.timeScale = 1.0f;
                break;
            case 150:
                check_frame = 40;
                speed = 20.0f;
                _Spine.timeScale = 2.0f;
                break;
            case 250:
                check_frame = 27;
                speed = 30.0f;
                _Spine.timeScale = 3.0f;
                break;
            case 500:
                check_frame = 20;
                speed = 40.0f;
                _Spine.timeScale = 4.0f;
                break;
            default:
                check_frame = 80;
                speed = 10.0f;
                _Spine.timeScale = 1.0f;
                break;
        }
    }}
