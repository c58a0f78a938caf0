/*
 * Runs one basket: it catches the ball, takes touch input while holding it, stretches the net and
 * aims while the player drags, and launches the ball on release. OnTriggerEnter2D catches a ball
 * only while IsShoot is false, parents it into nBallRoom, and hooks StartTouch, moveKuang and
 * DumpBall into GameTouch's static delegates. DumpBall unhooks them after a real shot. The
 * delegates are assigned rather than added, so only the basket that caught the ball most recently
 * receives input. GameData.TouchPower and TouchAngle drive every drag effect.
 */
using UnityEngine;
using DG.Tweening;
public class BasketNet : MonoBehaviour {
    /// <summary>
    /// 向上的力量
    /// </summary>
    public float nForce;
    /// <summary>
    /// 最小力量才投射
    /// </summary>
    public float minPower = 0.5f;
    /// <summary>
    /// Set by InitGame and cleared on this basket's first real shot, so one basket adds to the
    /// perfect streak at most once.
    /// </summary>
    bool IsFirstShoot;
    /// <summary>
    /// 投射络
    /// </summary>
    public SpriteRenderer nNet;
    /// <summary>
    /// 球框
    /// </summary>
    public Transform nBallRoom;
    /// <summary>
    /// 动画组件
    /// </summary>
    public Animator m_ObjAni;

    /// <summary>
    /// 篮筐力量
    /// </summary>
    public float NetPowerNum = 1;
    public Sprite RimSprite_UP_S;
    public Sprite RimSprite_Down_S;
    public Sprite RimSprite_UP;
    public Sprite RimSprite_Down;
    /// <summary>
    /// 是否为使用过
    /// </summary>
    bool IsUse;
    /// <summary>
    /// StartVec3 and StartScale hold the net pose captured in InitGame, and BallStartVec3 holds the
    /// ball holder's rest position. Every drag offset is measured from these.
    /// </summary>
    Vector3 StartVec3;
    Vector3 BallStartVec3;
    Vector3 StartScale;
    /// <summary>
    /// Set while the ball leaves, so this basket's trigger does not catch the ball it just shot.
    /// ResetGame clears it 0.05 s later.
    /// </summary>
    bool IsShoot;
    Animation FasheAni;
    GameObject FitEffect;
    GameObject PerfectEffect;
    /// <summary>
    /// 投出方向向量
    /// </summary>
    Vector3 ShootVec3;
    Ball nBall;
    // Use this for initialization
    void Start()
    {
        // Effects are looked up by child path, so Effect/Fashe, Effect/fit and
        // Effect/effects_perfect must exist under this basket.
        FasheAni = transform.Find("Effect/Fashe").GetComponent<Animation>();
        FasheAni.gameObject.SetActive(false);
        FitEffect = transform.Find("Effect/fit").gameObject;
        FitEffect.SetActive(false);
        PerfectEffect = transform.Find("Effect/effects_perfect").gameObject;
        PerfectEffect.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// 添加事件委托
    /// </summary>
    void AddHandle()
    {
        // Assignment replaces any handlers that another basket had set.
        GameTouch._InputStartEvent = StartTouch;
        GameTouch._InputMoveEvent = moveKuang;
        GameTouch._InputEndEvent = DumpBall;
        GameTouch._InputMoveErrorEvent = ResetNet;
    }
    /// <summary>
    /// 移除事件委托
    /// </summary>
    void DelHandle()
    {
        GameTouch._InputStartEvent = null;
        GameTouch._InputMoveEvent = null;
        GameTouch._InputEndEvent = null;
        GameTouch._InputMoveErrorEvent = null;
    }
    public void InitGame()
    {
        IsFirstShoot = true;
        // The net pose is captured before the lines below move the net to fixed rest values.
        // moveKuang therefore offsets from the pose the net had when InitGame was called.
        StartVec3 = nNet.transform.localPosition;
        StartScale = nNet.transform.localScale;
        m_ObjAni.enabled = false;
        nNet.transform.localPosition = new Vector3(0, -0.7f, 0);
        nNet.transform.localScale = Vector3.one;
        nBallRoom.localPosition = new Vector3(0, -0.55f, 0);
        BallStartVec3 = nBallRoom.localPosition;
        if (PerfectEffect != null)
        {
            PerfectEffect.SetActive(false);
        }
        if (FitEffect != null)
        {
            FitEffect.SetActive(false);
        }
        if (FasheAni != null)
        {
            FasheAni.gameObject.SetActive(false);
        }
        // The rims show the _S sprites until a ball lands here. OnTriggerEnter2D then swaps in the
        // other pair.
        transform.Find("Rim_UP").GetComponent<SpriteRenderer>().sprite = RimSprite_UP_S;
        transform.Find("Rim_Down").GetComponent<SpriteRenderer>().sprite = RimSprite_Down_S;
    }
    /// <summary>
    /// 开始点击
    /// </summary>
    void StartTouch()
    {
        // Undoes the scale and holder offset left by an earlier drag. It also stops the shake
        // animation so that the animation does not override the manual pose.
        nNet.transform.localScale = StartScale;
        nBallRoom.localPosition = BallStartVec3;
        m_ObjAni.enabled = false;
    }
    /// <summary>
    /// 移动篮筐
    /// </summary>
    void moveKuang()
    {
        //移动圆圈
        //计算投射力度
        transform.localRotation = Quaternion.AngleAxis(-GameData.TouchAngle, Vector3.forward);
        //移动网子
        Vector3 NetVec3 = StartVec3;
        // Offsets grow linearly with TouchPower. At power 1 and NetPowerNum 1, the net drops 0.55,
        // the holder drops 0.9 and the net grows 1.1 taller.
        NetVec3.y = NetVec3.y - 0.55f * GameData.TouchPower * NetPowerNum;
        nNet.transform.localPosition = NetVec3;

        Vector3 BallRoomVec3 = BallStartVec3;
        BallRoomVec3.y = BallRoomVec3.y - 0.9f * GameData.TouchPower * NetPowerNum;
        nBallRoom.transform.localPosition = BallRoomVec3;

        Vector3 NetScale = StartScale;
        NetScale.y = NetScale.y + 1.1f * GameData.TouchPower * NetPowerNum;
        nNet.transform.localScale = NetScale;

        Vector3 nRotaVec = transform.rotation.eulerAngles;

        // Turns the basket's z rotation into its local up direction. TouchAngle 30 gives rotation
        // −30, which reads back as 330°, so the direction is (0.5, 0.866). With nForce 10 and
        // power 1, the launch velocity is (5, 8.66).
        float Dir_x = -Mathf.Sin(Mathf.PI * nRotaVec.z / 180);
        float Dir_y = Mathf.Cos(Mathf.PI * nRotaVec.z / 180);

        ShootVec3 = nForce * GameData.TouchPower * new Vector3(Dir_x, Dir_y, 0);
        // A drag at or below minPower counts as no shot, so the aim line is hidden.
        if (GameData.TouchPower > minPower)
        {
            Player._Ins.ShowAimLine(true);
            Player._Ins.DrawLine(ShootVec3, nBall.My_Rigid2D.gravityScale);
        }
        else
        {
            Player._Ins.ShowAimLine(false);
        }
    }
    /// <summary>
    /// 放球
    /// </summary>
    void DumpBall()
    {
        Player._Ins.ShowAimLine(false);
        m_ObjAni.enabled = true;
        m_ObjAni.Play("ShakeNet");
        m_ObjAni.Update(0);
        m_ObjAni.speed = 1;

        // A weak release is cancelled: the basket tweens back upright and the input handlers stay
        // attached, so the player can drag again.
        if (GameData.TouchPower <= minPower)
        {
            transform.DOLocalRotate(Vector3.zero, 0.25f);
           
            Player._Ins.ErrorTouch.SetActive(false);
        }
        else
        {
            GameData.Bounce = 0;
            if (IsFirstShoot)
            {
                // The streak wraps from 11 back to 0, which keeps the perfect sound suffix between
                // 1 and 10.
                GameData.Perfect++;
                if (GameData.Perfect > 10)
                {
                    GameData.Perfect = 0;
                }
                IsFirstShoot = false;
            }

            FasheAni.gameObject.SetActive(true);
            FasheAni.Play("effects_fashe");
            // Handlers are removed before the ball leaves, so further drags no longer move this
            // basket.
            DelHandle();
            IsShoot = true;
            nBall.Shoot(ShootVec3);
            nBall = null;
            Player._Ins.ShootBall();
            Player._Ins.StartMoveCamera(true);
            // Runs before TouchPower is zeroed, because the choice of sound reads the release
            // power.
            PlayShootBallSound();
            GameData.TouchPower = 0;
            GameData.TouchAngle = 0;
            Invoke("ResetGame", 0.05f);
        }
    }
    /// <summary>
    /// 回复网子
    /// </summary>
    void ResetNet()
    {

    }
    /// <summary>
    /// 回复投射筐
    /// </summary>
    void ResetGame()
    {
        nBall = null;
        IsShoot = false;
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.tag == "Ball" && !IsShoot)
        {
            Player._Ins.StartMoveCamera(false);
            nBall = other.transform.GetComponent<Ball>();
            nBall.transform.parent = nBallRoom;
            nBall.transform.localPosition = Vector3.zero;
            nBall.Dunk();
            // Stops any tween still running on this basket, such as the upright rotation started
            // by a cancelled release.
            transform.DOKill(false);
            //投中篮筐
            GameSoundManager._Ins.PlaySound("ev_collision_net_0");
            // The score sound, rotation reset, rim sprite swap and effect happen only when
            // Player's BuildBasketNet returns true for this basket.
            if (Player._Ins.BuildBasketNet(transform))
            {
                PlayInBasketSound();

                transform.localRotation =Quaternion.Euler(Vector3.zero);
                transform.Find("Rim_UP").GetComponent<SpriteRenderer>().sprite = RimSprite_UP;
                transform.Find("Rim_Down").GetComponent<SpriteRenderer>().sprite = RimSprite_Down;
                if (GameData.Perfect > 0)
                {
                    // Turning the effect off first restarts it even if it is still active from an
                    // earlier catch.
                    PerfectEffect.SetActive(false);
                    PerfectEffect.SetActive(true);

                }
                else
                {
                    FitEffect.SetActive(false);
                    FitEffect.SetActive(true);
                }
                // Streaks above 3 also flash the UI and vibrate.
                if (GameData.Perfect > 3)
                {
                    UI_Manager._Ins.Twinkle();
                    GameSoundManager._Ins.HandVibrate();
                }
                FasheAni.gameObject.SetActive(false);
            }
            AddHandle();
            m_ObjAni.enabled =true;
            m_ObjAni.Play("ShakeNet");
            m_ObjAni.Update(0);
            m_ObjAni.speed = 1;
        }
    }
    /// <summary>
    /// 进球声音
    /// </summary>
    void PlayInBasketSound()
    {
        if (GameData.Perfect == 0)
        {
            GameSoundManager._Ins.PlaySound("ev_score_simple");
        }
        else
        {
            // The streak count becomes the clip suffix, so Perfect 3 plays ev_score_perfect_3.
            GameSoundManager._Ins.PlaySound("ev_score_perfect_" + GameData.Perfect);
        }
    }
    void PlayShootBallSound()
    {
        // Streaks of 3, 4, and 5 or more pick fireball clips 1, 2 and 3. Otherwise the release
        // power picks the clip. DumpBall only shoots above minPower, so the low clip plays only
        // when minPower is below 0.5.
        if (GameData.Perfect > 4)
        {
            GameSoundManager._Ins.PlaySound("ev_fireball_release_3");
        }
        else if (GameData.Perfect > 3)
        {
            GameSoundManager._Ins.PlaySound("ev_fireball_release_2");
        }
        else if (GameData.Perfect > 2)
        {
            GameSoundManager._Ins.PlaySound("ev_fireball_release_1");
        }
        else
        {
            if (GameData.TouchPower > 0.8f)
            {
                GameSoundManager._Ins.PlaySound("ev_release_high");
            }
            else if (GameData.TouchPower > 0.5f)
            {
                GameSoundManager._Ins.PlaySound("ev_release_mid");
            }
            else
            {
                GameSoundManager._Ins.PlaySound("ev_release_low");
            }
        }

    }
}
