/*
 * Runs one round of the basket game. It keeps three basket objects whose roles rotate after each
 * successful shot, and places each new next basket first from scripted positions and then from
 * weighted random tables. It also moves the camera to follow the ball. InitGame resets the round,
 * and BuildBasketNet advances the baskets, the score and the score-based unlock thresholds.
 * LostTheBall chooses between re-placing the ball, a one-time relive offer, or GameOver. Camera
 * following is switched on by StartMoveCamera and runs in Update. Shared score state lives in
 * GameData, and obstacles are handed to ObstacleManager.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Player : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static Player _Ins;

    //开局
    public List<GameObject> StartTip = new List<GameObject>();

    //捡起篮子
    public Vector3 StartVec3 = new Vector3();
    //篮子每场出现位置
    public List<Vector3> BasketVec3 = new List<Vector3>();

    private float Box_y;
    bool IsCameraFollow;
    Vector3 NowCameraVec3;
    public Camera GameCamera;

    /// <summary>
    /// Counts the baskets scored this round. It indexes both BasketVec3 and StartTip.
    /// </summary>
    int BasketNetNum = 0;

    //移动摄像机
    public MoveCameraState CameraState = MoveCameraState.wait;

    //主角
    public Ball nBall;
    //当前篮子
    public BasketNet NowBasket;
    //下一个篮子
    public BasketNet NextBasket;
    //调换篮子
    public BasketNet WaitBasket;
    //瞄准线
    public AimLine nAimLine;
    //移动轨迹演示
    public MoveLine nMoveLine;
    //障碍物管理
    public ObstacleManager Obstacle;
    //烟花特效
    public GameObject Effect;
    public GameObject ErrorTouch;

    //特殊篮子显示随分数变化机制
    List<SpecialItem> NowSpecialItemList = new List<SpecialItem>();

    //控制特殊篮子概率
    int NextScore;
    /// <summary>
    /// Each Next* field is the GameData score at which its table is read again. The weights hold
    /// the minimum horizontal distance and the maximum vertical offset used by NewPosition.
    /// </summary>
    int NextScore_Spacing_X;
    float Spacing_X_Weight;
    int NextScore_Spacing_Y;
    float Spacing_Y_Weight;

    /// <summary>
    /// Set to 1 per round, so a relive can be offered once.
    /// </summary>
    int ReliveNum ;

    int RoundNum ;

    #region UnityApi
    private void Awake()
    {
        _Ins = this;
    }

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if(IsCameraFollow)
        {
            MoveCamera();
        }
	}
    #endregion

    public void StartMoveCamera(bool Istrue)
    {
        IsCameraFollow = Istrue;
        // The next basket's height is the trigger line: MoveCamera lifts the camera when the ball
        // rises above it and returns it when the ball falls back below it.
        Box_y = NextBasket.transform.localPosition.y;
        CameraState = MoveCameraState.wait;
    }

    void MoveCamera()
    {
        if (CameraState == MoveCameraState.wait)
        {
            if (nBall.transform.localPosition.y > Box_y)
            {
                CameraState = MoveCameraState.UP;
                Vector3 NowCarVec3 = GameCamera.transform.localPosition;
                // This predicts how far the ball will still rise from its vertical speed and
                // gravity scale. With velocity 12 and gravityScale 1 the camera rises 144/24 = 6
                // units over 12/6 = 2 s.
                NowCarVec3.y += Mathf.Pow(nBall.My_Rigid2D.velocity.y, 2) / (24f * nBall.My_Rigid2D.gravityScale);
                float Time = nBall.My_Rigid2D.velocity.y / (nBall.My_Rigid2D.gravityScale * 6);
                GameCamera.transform.DOLocalMove(NowCarVec3, Time);

            }
        }

        // Once the ball drops back below the line, the camera returns to the last resting position
        // and following stops until StartMoveCamera is called again.
        if (CameraState == MoveCameraState.UP)
        {
            if (nBall.transform.localPosition.y < Box_y)
            {
                CameraState = MoveCameraState.Down;
                GameCamera.transform.DOLocalMove(NowCameraVec3, 0.8f);
                IsCameraFollow = false;
            }
        }
    }

    public void InitGame()
    {
        RoundNum++;
        //分数初始化
        GameData.Perfect = 0;
        GameData.Bounce = 0;
        GameData.Score = 0;
        BasketNetNum = 0;
        GameData.SpecialRate = 0;
        // Allows the new-best effect to play once per round.
        IsBest = true;

        NextScore = 0;
        NextScore_Spacing_X = 0;
        NextScore_Spacing_Y = 0;

        ReliveNum = 1;

        //篮子位置初始化
        NowSpecialItemList.Clear();
        NowBasket.transform.localPosition = StartVec3;
        NowBasket.transform.localRotation = Quaternion.Euler(Vector3.zero);
        NowBasket.transform.DOKill();
        // The first target always comes from the scripted list, so BasketVec3 must not be empty.
        NextBasket.transform.localPosition = BasketVec3[BasketNetNum];
        NextBasket.transform.localRotation = Quaternion.Euler(Vector3.zero);
        NextBasket.transform.DOKill();
        // The spare basket starts at zero scale so that BuildBasketNet can grow it into view.
        WaitBasket.transform.localScale = Vector3.zero;
        WaitBasket.gameObject.SetActive(false);

        Vector3 PositionVec3 = NowBasket.transform.localPosition;
        PositionVec3.y += 1.5f;
        ErrorTouch.transform.localPosition = PositionVec3;

        //对象状态初始化
        nBall.InitGame();
        Vector3 _Vec3 = StartVec3;
        _Vec3.y += 1.5f;
        nBall.transform.localPosition = _Vec3;
        nBall.transform.localRotation = Quaternion.Euler(Vector3.zero);
        nAimLine.gameObject.SetActive(false);
        nMoveLine.gameObject.SetActive(false);
        nBall.gameObject.SetActive(false);
        NowBasket.gameObject.SetActive(false);
        NextBasket.gameObject.SetActive(false);
        ErrorTouch.SetActive(false);
        NowBasket.InitGame();
        NextBasket.InitGame();
        WaitBasket.InitGame();
        Obstacle.InitGame();
        Effect.SetActive(false);

        UI_Manager._Ins.SwitchScore();

        //镜头状态初始化
        NowCameraVec3 = new Vector3(0, 1, -10);
        // The objects stay hidden until the 0.2 s camera move completes. Then they appear, the
        // first tip shows, and ball physics starts.
        Tween _tween = GameCamera.transform.DOLocalMove(NowCameraVec3, 0.2f);
        _tween.onComplete = ()=>
        {
            nBall.gameObject.SetActive(true);
            NowBasket.gameObject.SetActive(true);
            NextBasket.gameObject.SetActive(true);

            for(int i=0  ;i   < StartTip.Count;i++)
            {
                if (i == BasketNetNum)
                {
                    StartTip[i].SetActive(true);
                }
                else
                {
                    StartTip[i].SetActive(false);
                }

            }

            nBall.My_Rigid2D.simulated = true;
            nBall.My_Rigid2D.WakeUp();
        };

       

    }

    /// <summary>
    /// 投篮成功下一个球框出现
    /// </summary>
    public bool BuildBasketNet(Transform Basket)    
    {
        // When the ball lands back in the current basket, nothing advances and false is returned.
        if(Basket.name == NowBasket.name)
        {
            return false;
        }

        BasketNetNum++;
        // Old obstacles are cleared before SetNextBasket can place the new one.
        Obstacle.InitGame();
        // The camera move takes 0.2 s per unit of height gained. A 4-unit climb takes 0.8 s.
        float MoveTime = (NextBasket.transform.localPosition.y - NowBasket.transform.localPosition.y) * 0.2f;
        // The roles rotate: next becomes current, the spare grows to 0.48 scale as the new next,
        // and the old current shrinks away as the spare.
        BasketNet _basket = NowBasket;
        NowBasket = NextBasket;
        NowBasket.transform.DOKill();
        NextBasket = WaitBasket;
        NextBasket.gameObject.SetActive(true);
        NextBasket.InitGame();
        NextBasket.transform.DOScale(Vector3.one * 0.48f, 0.5f);
        WaitBasket = _basket;
        Tween _tween1 = WaitBasket.transform.DOScale(Vector3.zero, 0.5f);
        _tween1.onComplete = () =>
        {
            WaitBasket.gameObject.SetActive(false);
        };
        nMoveLine.gameObject.SetActive(false);

        // Scripted positions are used while they last, and random placement takes over after that.
        if (BasketNetNum < BasketVec3.Count)
        {
            NextBasket.transform.localPosition = BasketVec3[BasketNetNum];
            NextBasket.transform.localRotation = Quaternion.Euler(Vector3.zero);
        }
        else
        {
            SetNextBasket();
        }
        NowCameraVec3 = GameCamera.transform.localPosition;
        // The camera rests 1 unit above the new current basket.
        NowCameraVec3.y = NowBasket.transform.localPosition.y + 1;

        Vector3 PositionVec3 = NowBasket.transform.localPosition;
        PositionVec3.y += 1.5f;
        ErrorTouch.transform.localPosition = PositionVec3;
        ErrorTouch.SetActive(false);


        // This cancels any follow tween still running, so the two moves cannot conflict.
        GameCamera.transform.DOKill();

        Tween tween = GameCamera.transform.DOLocalMove(NowCameraVec3, MoveTime);
        tween.onComplete = () =>
            {
                
                //分数相关UI处理

                if (GameData.Perfect > 0)
                {
                    // Every scored basket raises the chance of a special basket, by one of two
                    // GameData amounts depending on whether Perfect is above zero.
                    GameData.SpecialRate += GameData.Perfect_Add_Rate;
                }
                else
                {
                    GameData.SpecialRate += GameData.AddRate;
                }
                // With Perfect 2, Bounce 1 and HighBasket 0, the score is 3*2 = 6. With Perfect 4,
                // Bounce 2 and HighBasket 3, it is 15+15 = 30, which is also the cap.
                int _Score = (GameData.Perfect + 1) * (GameData.Bounce + 1) + GameData.HighBasket * 5;   
                if (_Score > 30)
                {
                    _Score = 30;
                }
                GameData.Score += _Score;
                if (GameData.Score > GameData.HighScore)
                {
                    ShowNewBest();
                }
                UI_Manager._Ins.SwitchScore();
                UI_Manager._Ins.ShowGetScore(NowBasket.transform.localPosition.x, _Score);

                //判断下一个篮子是否生成为特殊篮子
                AddSpecialBasket();

                // Tips are shown only while the count is within the tip list. At a count equal to
                // StartTip.Count, all of them are hidden.
                if(BasketNetNum <= StartTip.Count)
                {
                    
                    for (int i = 0; i < StartTip.Count; i++)
                    {
                        if (i == BasketNetNum)
                        {
                            StartTip[i].SetActive(true);
                        }
                        else
                        {
                            StartTip[i].SetActive(false);
                        }

                    }

                }
               
            };

        IsCameraFollow = false;
        return true;
    }

    /// <summary>
    /// Each block unlocks the table entries whose Score equals the current threshold, then moves
    /// the threshold to the smallest higher Score. If none is higher, it becomes 9999. Only one
    /// threshold is passed per call, even if the score jumped past several.
    /// </summary>
    void AddSpecialBasket()
    {
        //添加特殊篮子的出现机制
        if (GameData.Score >= NextScore)
        {
            // For example, with item scores 0, 10 and 25, a call at score 3 unlocks the score-0
            // items and sets NextScore to 10.
            int _Scores = 9999;
            for (int i = 0; i < GameData.SpecialItem_List.Count; i++)
            {
                if (GameData.SpecialItem_List[i].Score == NextScore)
                {
                    SpecialItem _s = new SpecialItem();
                    _s.ID = GameData.SpecialItem_List[i].ID;
                    _s.Score = GameData.SpecialItem_List[i].Score;
                    _s.weight = GameData.SpecialItem_List[i].weight;
                    _s.Point_X_List = GameData.SpecialItem_List[i].Point_X_List;
                    _s.Point_Y_List = GameData.SpecialItem_List[i].Point_Y_List;
                    NowSpecialItemList.Add(_s);
                }
                else if (GameData.SpecialItem_List[i].Score > NextScore)
                {
                    _Scores = GameData.SpecialItem_List[i].Score < _Scores ? GameData.SpecialItem_List[i].Score : _Scores;
                }
            }
            NextScore = _Scores;
        }

        if (GameData.Score >= NextScore_Spacing_X)
        {
            int _Scores = 9999;
            for (int i = 0; i < GameData.Spacing_X_List.Count; i++)
            {
                if (GameData.Spacing_X_List[i].Score == NextScore_Spacing_X)
                {
                    // The weight is replaced, not added, so only the latest reached entry applies.
                    Spacing_X_Weight = GameData.Spacing_X_List[i].weight;
                }
                else if (GameData.Spacing_X_List[i].Score > NextScore_Spacing_X)
                {
                    _Scores = GameData.Spacing_X_List[i].Score < _Scores ? GameData.Spacing_X_List[i].Score : _Scores;
                }
            }
            NextScore_Spacing_X = _Scores;
        }

        if (GameData.Score >= NextScore_Spacing_Y)
        {
            int _Scores = 9999;
            for (int i = 0; i < GameData.Spacing_Y_List.Count; i++)
            {
                if (GameData.Spacing_Y_List[i].Score == NextScore_Spacing_Y)
                {
                    Spacing_Y_Weight = GameData.Spacing_Y_List[i].weight;
                }
                else if (GameData.Spacing_Y_List[i].Score > NextScore_Spacing_Y)
                {
                    _Scores = GameData.Spacing_Y_List[i].Score < _Scores ? GameData.Spacing_Y_List[i].Score : _Scores;
                }
            }
            NextScore_Spacing_Y = _Scores;
        }
    
    }

    /// <summary>
    /// Places NextBasket, either as a special basket when a roll beats SpecialRate, or from the
    /// first table entry. It then tilts it 30% of the time.
    /// </summary>
    void SetNextBasket()
    {
        float RNum = Random.Range(0f, 1f);
        if (RNum < GameData.SpecialRate)
        {
            float Max = 0f;
            int Site = 0;
            for (int i = 0; i < NowSpecialItemList.Count; i++)
            {
                Max += NowSpecialItemList[i].weight;
            }

            // This is a weighted pick. With weights 1 and 3, Max is 4; a roll of 2.5 passes the
            // running sum 1 but not 4, so Site is 1.
            RNum = Random.Range(0, Max);
            Max = 0;
            for (int i = 0; i < NowSpecialItemList.Count; i++)
            {
                Max += NowSpecialItemList[i].weight;
                if (Max > RNum)
                {
                    Site = i;
                    break;
                }
            }


            NextBasket.transform.localPosition = NewPosition(NowSpecialItemList[Site]);
            int ID = NowSpecialItemList[Site].ID;
            // ID 2 moves the basket sideways, ID 3 moves it up and down, and IDs above 3 are
            // handed to SetObstacle as the obstacle type.
            switch (ID)
            {
                case 2:
                    Transverse_MoveNextBasket();
                    break;
                case 3:
                    Longitudinal_MoveNextBasket();
                    break;
                
                default:
                        if(ID >3)
                    {
                       Obstacle.SetObstacle(NowBasket.transform.localPosition, NextBasket.transform.localPosition, ID);
                    }
                    break;
            }
            // Any special basket beyond ID 1 resets the chance back to zero.
            if(ID > 1)
            {
                GameData.SpecialRate = 0;
            }
        }
        else
        {
            NextBasket.transform.localPosition = NewPosition(GameData.SpecialItem_List[0]);
        }

        //篮子旋转
        RNum = Random.Range(0f, 1f);

        // The tilt leans 15 degrees, negative when the next basket is left of the current one and
        // positive otherwise.
        if(RNum < 0.7f)
        {
            NextBasket.transform.localRotation = Quaternion.Euler(Vector3.zero);
            return;
        }
        else
        {
            if (NowBasket.transform.localPosition.x - NextBasket.transform.localPosition.x > 0)
            {
                NextBasket.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -15));
            }
            else
            {
                NextBasket.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 15));
            }
        }



    }

    /// <summary>
    /// Picks x from Point_X_List and y from Point_Y_List by weighted random choice. Only points
    /// that pass the spacing limits count, and y is an offset above the current basket.
    /// </summary>
    Vector3 NewPosition(SpecialItem now)
    {
        Vector3 Pos = Vector3.zero;

        float x = 0;
        float All = 0;
        float num = 0;
        if (now.ID != 6)
        {
            for (int i = 0; i < now.Point_X_List.Count; i++)
            {
                // Only x points farther from the current basket than Spacing_X_Weight count. If no
                // point qualifies, x stays 0.
                if (Mathf.Abs(NowBasket.transform.localPosition.x - now.Point_X_List[i].PointNum) > Spacing_X_Weight)
                {
                    All += now.Point_X_List[i].weight;
                }
            }
           
            num = Random.Range(0, All);
            All = 0;
            for (int i = 0; i < now.Point_X_List.Count; i++)
            {
                if (Mathf.Abs(NowBasket.transform.localPosition.x - now.Point_X_List[i].PointNum) > Spacing_X_Weight)
                {
                    All += now.Point_X_List[i].weight;
                }
                // Points that are skipped add nothing to All, so they can never be the first point
                // to exceed num.
                if (All > num)
                {
                    x = now.Point_X_List[i].PointNum;
                    break;
                }
            }

        }
        else
        {
            // ID 6 keeps the next basket straight above the current one.
            x = NowBasket.transform.localPosition.x;
        }

        float y = 0;

        All = 0;
        for (int i = 0; i < now.Point_Y_List.Count; i++)
        {
          // Only y offsets up to Spacing_Y_Weight count. If none does, y stays 0.
          if (now.Point_Y_List[i].PointNum <= Spacing_Y_Weight)
            {
                All += now.Point_Y_List[i].weight;
            }
        }

        num = Random.Range(0, All);
        All = 0;
        for (int i = 0; i < now.Point_Y_List.Count; i++)
        {
            if (now.Point_Y_List[i].PointNum <= Spacing_Y_Weight)
            {
                All += now.Point_Y_List[i].weight;
            }
            if (All > num)
            {
                y = now.Point_Y_List[i].PointNum + NowBasket.transform.localPosition.y;
                break;
            }
        }

        Pos.x = x;
        Pos.y = y;

        return Pos;
    }

    bool IsBest;
    /// <summary>
    /// Turning the effect off and on again restarts it even if it is still showing.
    /// </summary>
    void ShowNewBest()
    {
        if (IsBest)
        {
            Effect.SetActive(false);
            Effect.SetActive(true);
            UI_Manager._Ins.ShowNewBest();
            IsBest = false;
        }
    }

    /// <summary>
    /// At zero baskets the ball is simply re-placed. Otherwise the baskets hide, and a relive is
    /// offered only once per round and only from score 10.
    /// </summary>
    public void LostTheBall()
    {
        IsCameraFollow = false;
        if (BasketNetNum == 0)
        {
            RePlaceTheBall();
            return;
        }
        else
        {
            //隐藏游戏道具
            NowBasket.gameObject.SetActive(false);
            NextBasket.gameObject.SetActive(false);
            if( ReliveNum>0 &&   GameData.Score>=10)
            {
                ReliveNum--;
                // Random.Range with ints excludes 10, so both values from ShowAdInsice are equally
                // likely.
                int Rnum = Random.Range(0, 10);
                UI_Manager._Ins.ShowUI("UI_Relive", null);

                if (Rnum < 5)
                {
                    GameControl._Ins.ShowAdInsice(1);
                }
                else
                {
                    GameControl._Ins.ShowAdInsice(2);
                }
            }
            else
            {
               
                GameOver();
            }


        }
       
    }

    void ShowRelive()
    {
        UI_Manager._Ins.ShowUI("UI_Relive", null);
    }

    /// <summary>
    /// 复活
    /// </summary>
    public void RePlaceTheBall()
    {
        // The perfect streak is lost, but the score and the baskets stay.
        GameData.Perfect = 0;
        NowBasket.gameObject.SetActive(true);
        NextBasket.gameObject.SetActive(true);
        // The ball is detached from any parent, so the local position below is taken relative to
        // the scene root.
        nBall.transform.parent = null;
        nBall.InitGame();
        
        Vector3 _Vec3 = NowBasket.transform.localPosition;
        _Vec3.y += 1.5f;
        nBall.transform.localPosition = _Vec3;
        NowBasket.transform.localRotation = Quaternion.Euler(Vector3.zero);
     
        // Physics restarts only after the camera has returned to its resting position.
        Tween _tween = GameCamera.transform.DOLocalMove(NowCameraVec3, 0.2f);
        UI_Manager._Ins.HideUI("UI_Relive");
        _tween.onComplete = () =>
        {
            nBall.My_Rigid2D.simulated =true;
            nBall.My_Rigid2D.WakeUp();
        };
    }

    /// <summary>
    /// Hides the tips, records the high score, reports the score to UmengManager and saves GameData
    /// through ConfigLoad.
    /// </summary>
    void GameOver()
    {
        foreach (var item in StartTip)
        {
            item.SetActive(false);
        }
        UI_Manager._Ins.ShowXuan(false);
        GameData.HighScore = GameData.Score > GameData.HighScore ?  GameData.Score : GameData.HighScore;
        UmengManager._Ins.OnEventAllScore(GameData.Score);
        UI_Manager._Ins.ShowHighScore();
        ConfigLoad.WriteGameData();
    }


    /// <summary>
    /// 瞄准线显示对象操作
    /// </summary>
        //显示瞄准线
    public void ShowAimLine(bool IsShow)
    {
        if (IsShow)
        {
            nAimLine.gameObject.SetActive(true);
            nAimLine.transform.localPosition = NowBasket.transform.localPosition;
        }
        else
        {
            nAimLine.gameObject.SetActive(false);
        }
    }
    //绘制瞄准线
    public void DrawLine(Vector2 velocity,float Gravity)
    {
        nAimLine.DrawLine(velocity, Gravity);
    }
    public void ShowAllTransform(bool IsShow)
    {
        if (IsShow)
        {
            nBall.gameObject.SetActive(true);
            NowBasket.gameObject.SetActive(true);
            NextBasket.gameObject.SetActive(true);
        }
        else
        {
            nBall.gameObject.SetActive(false);
            NowBasket.gameObject.SetActive(false);
            NextBasket.gameObject.SetActive(false);
        }
    }
    
    //横向移动

    void Transverse_MoveNextBasket()
    {
        // The basket starts 1.5 left of its chosen spot and glides to 1.5 right over 3 s, back and
        // forth forever. Its track line sits 0.2 below the centre.
        float PointB = NextBasket.transform.localPosition.x + 1.5f;
        Vector3 PointB_Vec3 = NextBasket.transform.localPosition;
        PointB_Vec3.x -= 1.5f;
        Vector3 NowMoveLine_Vec3 = NextBasket.transform.localPosition;
        NowMoveLine_Vec3.y -= 0.2f;
        nMoveLine.transform.localPosition = NowMoveLine_Vec3;
        NextBasket.transform.localPosition = PointB_Vec3;
        
        NextBasket.transform.DOLocalMoveX(PointB, 3.0f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        nMoveLine.Transverse_MoveLine(-1.5f, 1.5f);
        nMoveLine.gameObject.SetActive(true);
    }
    
    //纵向移动
    void Longitudinal_MoveNextBasket()
    {

        float PointD = NextBasket.transform.localPosition.y + 1.5f;
        Vector3 PointD_Vec3 = NextBasket.transform.localPosition;
        PointD_Vec3.y -= 1.5f;

        // The track line stays centred on the chosen spot, while the basket moves 1.5 below and
        // 1.5 above it.
        nMoveLine.transform.localPosition = NextBasket.transform.localPosition;
        NextBasket.transform.localPosition = PointD_Vec3;

        
        NextBasket.transform.DOLocalMoveY(PointD, 3.0f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        nMoveLine.Longitudinal_MoveLine(-1.5f, 1.5f);
        nMoveLine.gameObject.SetActive(true);
    }

    public void ShootBall()
    {
        nBall.transform.localPosition = NowBasket.transform.localPosition;
    }
}
