/*
 * Keeps a single persistent ground layer. It is upright in home, itemC and itemB, and destroyed in
 * itemB on the background button. It is the fastest layer in "game" at 30 + GM.speed degrees per
 * second, times GameoverSpeed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class bg5ground : MonoBehaviour
{
    public static bool instance = false;
    void Awake()
    {
        // Only the first ground object survives, because later ones see the static flag and
        // destroy themselves.
        if (instance)
        {
            // 두번째로 초기화가 진행된다면 생성된 오브젝트를 자신을 파괴한다.
            Destroy(gameObject);
            print("bg5재생성");
            return;
        }

        // 첫번째로 초기화가 진행된다면 
        instance = true;
        DontDestroyOnLoad(this);
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // Reset to upright every frame in these scenes.
        if (SceneManager.GetActiveScene().name == "home" || SceneManager.GetActiveScene().name == "itemC" || SceneManager.GetActiveScene().name == "itemB")
        {

            transform.rotation = Quaternion.identity;

            // Clearing instance lets the next ground object register.
            if (SceneManager.GetActiveScene().name == "itemB" && IBM.isBgBtClick)
            {
                Destroy(gameObject);
                instance = false;
            }
        }
        else if (SceneManager.GetActiveScene().name == "game")
        {
            // Example: GM.speed 10 gives -(30 + 10) = -40 degrees per second. This is the same
            // rate hdCtrl uses, so both turn together.
            transform.Rotate(new Vector3(0, 0, -(30f + GM.speed) * GM.GameoverSpeed * Time.smoothDeltaTime));
        }
        else
        {
            // 15 degrees per second outside the listed scenes.
            transform.Rotate(new Vector3(0, 0, -15 * Time.smoothDeltaTime));
        }
    }
}
