/*
 * Drives the ball's physics and effects through one throw. InitGame and Dunk freeze the rigidbody,
 * and Shoot launches it with the given velocity. The collision and trigger callbacks update shared
 * counters in GameData, play sounds, or report a lost ball to Player.
 */
using UnityEngine;

public class Ball : MonoBehaviour {
    /// <summary>
    /// 小球刚体
    /// </summary>
    public Rigidbody2D My_Rigid2D;
    public GameObject My_Effect1;
    public GameObject My_Effect2;
    public float Torque = 10;
    float TmpTime;
    bool AddTIME;
    
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (AddTIME)
        {
            TmpTime += Time.deltaTime;
        }

    }
    /// <summary>
    /// 初始化小球
    /// </summary>
    public void InitGame()
    {
        transform.parent = Player._Ins.transform;
        // With simulation off, the ball does not fall while it rests in a basket. Shoot turns
        // simulation back on.
        My_Rigid2D.simulated = false;
        My_Rigid2D.Sleep();
        SwitchEffect(0);
    }
    /// <summary>
    /// 投中小球，停止运动
    /// </summary>
    public void Dunk()
    {
        My_Rigid2D.simulated = false;
        My_Rigid2D.Sleep();
        // Streak levels: Perfect above 2 shows the second effect, exactly 2 shows the first, and 0
        // or 1 shows neither.
        if (GameData.Perfect > 2)
        {
            
            SwitchEffect(2);
        }
        else if (GameData.Perfect > 1)
        {
            SwitchEffect(1);
        }
        else
        {
            SwitchEffect(0);
        }
       
    }
    /// <summary>
    /// 投出小球
    /// </summary>
    public void Shoot(Vector3 ShootDirection)
    {
        My_Rigid2D.simulated = true;
        My_Rigid2D.velocity = ShootDirection;
        // Spin grows with how far the player dragged, which is read from the shared TouchPower.
        My_Rigid2D.AddTorque(Torque * GameData.TouchPower);
        transform.parent = Player._Ins.transform;
        GameData.HighBasket = 0;
        TmpTime = 0;
        AddTIME = true;
    }
    void SwitchEffect(int Type)
    {
        switch (Type)
        {
            case 0:
                My_Effect1.SetActive(false);
                My_Effect2.SetActive(false);
                break;
            case 1:
                My_Effect1.SetActive(true);
                My_Effect2.SetActive(false);
                break;
            case 2:
                My_Effect1.SetActive(false);
                My_Effect2.SetActive(true);
                break;
            default:
                break;
        }
    }
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.tag == "Wall")
        {
            GameSoundManager._Ins.PlaySound("ev_score_bounce");
            GameSoundManager._Ins.PlaySound("ev_border_ball_0");
            GameData.Bounce++;
            // Bounce counts wall hits since the last shot and is held at 10 or below.
            if (GameData.Bounce > 10)
            {
                GameData.Bounce = 10;
            }
        }
        else if (other.transform.tag == "Rim")
        {
            GameSoundManager._Ins.PlaySound("ev_hoop_ball_0");
            // Touching the rim breaks the perfect streak, which BasketNet reads when the ball
            // lands.
            GameData.Perfect = 0;
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.tag == "Dead")
        {
            // Any Dead-tagged trigger ends the throw through Player.
            Player._Ins.LostTheBall();
        }
        else if(other.transform.tag == "HighBasket")
        {
            GameData.HighBasket = 1;
        }
    }
}
