/*
 * Each physics step moves the player from the raw input axes, turns the sprite and any child
 * Weapon toward the mouse, clamps HP and ends the game at zero, and fires with equipment stats
 * while the left button is held. HP and slow state are static, so other code shares them and they
 * persist across scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    public float speed;
    public float EquipmentSpeed;
    public float basicspeed = 4f;
    public float rotateSpeed;
    public int projectileID;
    public float shootSpeed;
    private float timeStamp;
    /// <summary>
    /// Static, so HP survives scene loads; Start only resets it when sceneNumber is 1.
    /// </summary>
    public static float curHP = 100;
    public static float maxHP = 100;
    public static float basicMaxHP = 100;
    public static bool beSlow;
    public static float speedPercentage;
    public static float Slowtime;
    private Rigidbody2D myRigidbody;

    private void Start()
    {
        myRigidbody = GetComponent<Rigidbody2D>();
        beSlow = false;
        speedPercentage = 1;
        speed = basicspeed + EquipmentSpeed;
        shootSpeed = 0;
        // Only these three exact difficulties recompute the base HP, e.g. 0.2 gives 500 and 3
        // gives about 33.3.
        if(GameManager.difficult == 0.2f || GameManager.difficult == 1f || GameManager.difficult == 3f)
        {
            basicMaxHP = 100/GameManager.difficult;
        }
        if(GameManager.sceneNumber==1){
            maxHP = basicMaxHP;
            curHP = maxHP;
        }
        // Puts the last shot in the past, so any cooldown under 100 seconds is already over at
        // start.
        timeStamp = -100;
    }

    void FixedUpdate()
    {
        UpdateMove();
        SetLookAt();
        HealthCheck();
        if(Input.GetMouseButton(0))
        {
            // Cooldown is 5 / shootSpeed seconds, e.g. shootSpeed 10 allows a shot every 0.5 s.
            if (Time.time > timeStamp + 5 / shootSpeed) 
            {
                timeStamp = Time.time;// 刷新射击时间记录
				Item[] equipments=GameObject.Find("Canvas").GetComponent<InventoryManager>().GetEquipment();
                Vector3 target = Camera.main.ScreenToWorldPoint (Input.mousePosition);
                Weapon.Fire(gameObject, target, Weapon.Calculate(equipments[0],equipments[1],equipments[2]));
            }
        }
        InventoryManager.UpdateStatus();
    }

    void HealthCheck()
    {
        if(curHP>maxHP)
        {
            curHP = maxHP;
        }

        if(curHP <= 0)
        {
            curHP = 0;
            Debug.Log("玩家死亡");
            GameObject.Find("GameManager").GetComponent<GameManager>().GameOver.SetActive(true);
            Destroy(gameObject);
        }
    }

    public static void updateDiff()
    {
        // The HP fraction is taken first and maxHP is read after UpdateStatus, so if that call
        // changes maxHP the player keeps the same fraction, e.g. 50/100 with a new max of 200
        // gives 100.
        float t = curHP/maxHP;
        basicMaxHP = 100/GameManager.difficult;
        InventoryManager.UpdateStatus();
        curHP = maxHP*t;
        InventoryManager.UpdateStatus();

        Debug.Log(curHP.ToString() + " " + basicMaxHP.ToString());
    }
    void UpdateMove()
    {
        // Slowtime counts down by the physics step; beSlow stays true until it drops to about
        // zero.
        if(Slowtime>0.0001f)
        {
            beSlow = true;
            Slowtime -= Time.fixedDeltaTime;
        }
        else
        {
            beSlow = false;
        }
        speed = (basicspeed + EquipmentSpeed)*speedPercentage;
        // Only a raw axis value of exactly 1 or -1 moves; anything else zeroes that axis. E.g.
        // base 4, equipment 1, percentage 0.5 gives speed 2.5.
        if(Input.GetAxisRaw("Horizontal") == 1 || Input.GetAxisRaw("Horizontal") == -1)
        {
            myRigidbody.velocity = new Vector2(speed * Input.GetAxisRaw("Horizontal"), myRigidbody.velocity.y);
        }
        else
        {
            myRigidbody.velocity = new Vector2(0f, myRigidbody.velocity.y);
        }
        
        if(Input.GetAxisRaw("Vertical") == 1 || Input.GetAxisRaw("Vertical") == -1)
        {
            myRigidbody.velocity = new Vector2(myRigidbody.velocity.x, speed *  Input.GetAxisRaw("Vertical"));
        }
        else
        {
            myRigidbody.velocity = new Vector2(myRigidbody.velocity.x, 0f);
        }
    }
    
    void SetLookAt()
    {
        Vector3 target = Camera.main.ScreenToWorldPoint (Input.mousePosition);
        if (myRigidbody.position.x > target.x)
        {
            GetComponent<SpriteRenderer>().flipX = false;
        }
        else if (myRigidbody.position.x < target.x)
        {
            GetComponent<SpriteRenderer>().flipX = true;
        }
        // 如果有枪才修改角度
        if (GetComponentInChildren<Weapon>() != null) 
        {
            UpdateLookAt();
        }
    }

    void UpdateLookAt()
    {
        Vector3 target = Camera.main.ScreenToWorldPoint (Input.mousePosition);
        Weapon weapon = GetComponentInChildren<Weapon>();
		// 枪口向量：偏移量=当前目标-当前位置
		Vector3 offset = target - weapon.transform.position;
		// Dropping z keeps the aim direction in the 2D plane.
		offset.z = 0;
        weapon.transform.right = offset.normalized;

        if (weapon.transform.position.x > target.x){
            // Flipping Y when aiming left keeps the rotated gun sprite upright.
            weapon.GetComponent<SpriteRenderer>().flipY=true;
        }else if (weapon.transform.position.x < target.x){
            weapon.GetComponent<SpriteRenderer>().flipY=false;
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
    }
}
