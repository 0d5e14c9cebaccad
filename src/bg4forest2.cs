/*
 * Keeps a single persistent second forest layer. It is upright and removable in the item and home
 * scenes. In "game" it rotates clockwise at 25 + GM.speed degrees per second, times GameoverSpeed,
 * and at 10 degrees per second elsewhere.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class bg4forest2 : MonoBehaviour
{
    public static bool instance = false;
    void Awake()
    {
        // The static flag persists between scenes, so duplicates destroy themselves.
        if (instance)
        {
            // 두번째로 초기화가 진행된다면 생성된 오브젝트를 자신을 파괴한다.
            Destroy(gameObject);
            print("bg4재생성");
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

        // Rotation is snapped back to identity each frame here.
        if (SceneManager.GetActiveScene().name == "home" || SceneManager.GetActiveScene().name == "itemC" || SceneManager.GetActiveScene().name == "itemB")
        {
            transform.rotation = Quaternion.identity;

            // Resetting instance permits a new layer to take over.
            if (SceneManager.GetActiveScene().name == "itemB" && IBM.isBgBtClick)
            {
                Destroy(gameObject);
                instance = false;
            }
        }
        else if (SceneManager.GetActiveScene().name == "game")
        {
            // Example: GM.speed 10 gives -(25 + 10) = -35 degrees per second, before the
            // GameoverSpeed factor.
            transform.Rotate(new Vector3(0, 0, -(25f + GM.speed) * GM.GameoverSpeed * Time.smoothDeltaTime));
        }
        else
        {
            // A slower, fixed rate outside the listed scenes.
            transform.Rotate(new Vector3(0, 0, -10 * Time.smoothDeltaTime));
        }
    }
}
