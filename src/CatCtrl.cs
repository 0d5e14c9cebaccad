/*
 * Runs a single persistent cat with a double jump. The first instance to wake survives scene
 * loads, and duplicates destroy themselves. In the "game" scene, a pending GM.isClick is consumed
 * in FixedUpdate: a grounded click gives an impulse of 4.2, one airborne click gives 5, and
 * nothing more is allowed until contact. Collision callbacks drive isGround, isJump and the
 * animator STATE. Update forces per-scene animation states and mirrors the sound-effect setting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CatCtrl : MonoBehaviour
{
    /// <summary>
    /// Static so CatHDcrushCtl can set the crash animation directly. It refers to the instance that
    /// last ran Start.
    /// </summary>
    public static Animator Catanimator;
    Rigidbody2D rigidbody2d;
    private AudioSource Catmeow;
    public static int isCatState;
    bool fallpt;
    bool isGround;
    bool isJump;
    float catx;
    float caty;

    public static bool catinstance = false;
    public static bool shadowinstance = false;
    private void Awake()
    {
        // The static flag persists across scenes, so any later copy of the cat destroys itself and
        // returns before registering.
        if (catinstance)
        {
            // 두번째로 초기화가 진행된다면 생성된 오브젝트를 자신을 파괴한다.
            Destroy(gameObject);
            return;
        }

        // 첫번째로 초기화가 진행된다면 
        catinstance = true;
        DontDestroyOnLoad(this);
    }
    void Start()
    {
        Catanimator = GetComponent<Animator>();
        rigidbody2d = GetComponent<Rigidbody2D>();
        Catmeow = GetComponent<AudioSource>();

        // Scenes home and itemB use state 4. Other scenes start isCatState at 0.
        if (SceneManager.GetActiveScene().name == "home" || SceneManager.GetActiveScene().name == "itemB")
        {
            isCatState = 4;
            Catanimator.SetInteger("STATE", 4);
        }
        else
        {
            isCatState = 0;
        }

        isGround = false;
        isJump = false;
    }

    private void FixedUpdate()
    {
        Jump();
    }

    private void Jump()
    {
        // The guards return before the flag is cleared, so a click outside "game" or after game
        // over remains pending.
        if (!GM.isClick) return;      // 클릭시 점프

        if (GM.isGameOver) return;

        if (SceneManager.GetActiveScene().name != "game") return; 
        // isGround wins over isJump. A click while touching anything always performs the 4.2
        // ground jump.
        if (isGround)                 // 땅에 닿아있다면
        {
            Catanimator.SetInteger("STATE", 1);
            // The velocity reset keeps both jump heights the same no matter what the motion was
            // before.
            rigidbody2d.velocity = Vector2.zero;    // 점프 중일 수 있으니 속도 초기화 후 점프
            rigidbody2d.AddForce(Vector2.up * 4.2f, ForceMode2D.Impulse);  // 위로 힘 추가
            Catmeow.Play();

        }

        else if (isJump)                     // 점프 중이라면
        {
            Catanimator.SetInteger("STATE", 2);
            rigidbody2d.velocity = Vector2.zero;    // 점프 중일 수 있으니 속도 초기화 후 2단 점프
            rigidbody2d.AddForce(Vector2.up * 5f, ForceMode2D.Impulse);  // 위로 힘 추가
            Catmeow.Play();
            // After the 5-impulse air jump, isJump stays false until OnCollisionExit2D runs again,
            // which limits the cat to one air jump.
            isJump = false;                   // 1회 점프 체크 비활성화      
        }

        // Reached only when every guard passed, so each tap yields at most one jump.
        GM.isClick = false;
    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        // Any contact at all marks the cat grounded.
        isGround = true;

        if (SceneManager.GetActiveScene().name == "game") 
        {
            if (!GM.isGameOver)
            {
                Catanimator.SetInteger("STATE", 0);
                isJump = false;
            }
            else if(GM.isGameOver)
            {
                // Landing after game over shows state 4.
                Catanimator.SetInteger("STATE", 4);
            }
        }

        // Set in every scene on each collision; collgCtl resets it in its Start.
        GM.isCollg = true;
    }

    private void OnCollisionStay2D(Collision2D coll)
    {
        isGround = true;

       // Re-applies idle state 0 every physics step of contact while the game is running.
       if (SceneManager.GetActiveScene().name == "game" && !GM.isGameOver)
         {
             Catanimator.SetInteger("STATE", 0);

             isJump = false;
         }
    }
    private void OnCollisionExit2D(Collision2D coll)
    {

        // Losing contact marks the cat airborne; in "game" it also enables one air jump.
        isGround = false;
        
        if (SceneManager.GetActiveScene().name == "game" && !GM.isGameOver)
         {
             Catanimator.SetInteger("STATE", 1);

             isJump = true;
         }
    }

    private void Update()
    {
        // Resetting catinstance lets a newly created cat become the kept instance.
        if (SceneManager.GetActiveScene().name == "itemB" && IBM.isCatBtClick)
        {
            Destroy(gameObject);
            catinstance = false;
        }
        // GM.isGameStart overrides any state set earlier this frame.
        if (GM.isGameStart)
        {

            Catanimator.SetInteger("STATE", 0);
        }
        if (SceneManager.GetActiveScene().name == "menu")
        {
            Catanimator.SetInteger("STATE", 0);
        }
        else if (SceneManager.GetActiveScene().name == "home")
             {
                 Catanimator.SetInteger("STATE", 4);
             }
        // Volume follows the global effect setting every frame.
        if (!MNM.Soundeffect)
        {
            Catmeow.volume = 0f;
        }
        else
        {
            Catmeow.volume = 1f;
        }
    }
       
}
