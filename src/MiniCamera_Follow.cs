/*
 * Follow camera that keeps a fixed height and z-offset from the object tagged Player. It eases its
 * field of view by the player's state and the UI's win zoom. Start looks up the Player and the
 * GameManager's UI_Controller, and Update relies on both every frame.
 */
using UnityEngine;

public class MiniCamera_Follow : MonoBehaviour
{
    public Transform Target;
    Vector3 Pos;
    Player_Controller player;
    UI_Controller UI;

    public float Distance = 5f;
    public float Height = 8f;

    public float Speed = 0.5f;

    public float CloseDistance = 1.3f;
    public float CloseHeight = 1.3f;

    // Use this for initialization

    void Start()
    {
        Target = GameObject.FindGameObjectWithTag("Player").transform;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_Controller>();
        UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();
    }

    /// <summary>
    /// Repeats the lookups Start performs and logs a marker line.
    /// </summary>
    void TargetGet()
    {
        Debug.Log("AAA");
        Target = GameObject.FindGameObjectWithTag("Player").transform;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_Controller>();
        UI = GameObject.Find("GameManager").GetComponent<UI_Controller>();
    }

    void Update()
    {
        CameraControl();
    }

    /// <summary>
    /// Eases the field of view toward 30 on armor break, death or the win zoom, toward 40 in an
    /// attack, and toward 48 otherwise.
    /// </summary>
    void CameraControl()
    {
        if (player.PS == PlayerState.Attack1 || player.PS == PlayerState.Attack2 || player.PS == PlayerState.Attack3)
        {
            float fov = GetComponent<Camera>().fieldOfView;

            GetComponent<Camera>().fieldOfView = Mathf.Lerp(fov,
                40, 3 * Time.deltaTime);
        }

        // This check runs after the attack check. During an attack with armor break, both lerps
        // apply in the same frame and the faster pull toward 30 dominates.
        if (player.PS == PlayerState.ArmorBreak || player.isDie || UI.winZoominCheck || player.isArmorBreak)
        {
            float fov = GetComponent<Camera>().fieldOfView;

            GetComponent<Camera>().fieldOfView = Mathf.Lerp(fov,
                30, 10 * Time.deltaTime);
        }

        else if (player.PS != PlayerState.Attack1 && player.PS != PlayerState.Attack2 && player.PS != PlayerState.Attack3)
        {
            float fov = GetComponent<Camera>().fieldOfView;

            GetComponent<Camera>().fieldOfView = Mathf.Lerp(fov,
                48, 3 * Time.deltaTime);
        }

        // Height is absolute, not relative to the player: a player at (2, 0, 10) gives a target of
        // (2, 8, 5) with the defaults. Easing by Speed × deltaTime closes about 0.8 percent of the
        // gap per frame at 60 fps.
        Pos = new Vector3(Target.transform.position.x, Height, Target.transform.position.z - Distance);

        gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, Pos, Speed * Time.deltaTime);
    }
}
