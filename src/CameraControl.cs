using UnityEngine;

/// <summary>
/// Main camera: travels behind the player when the level starts, then follows it along WayFollow,
/// which the right stick turns.
/// </summary>
public class CameraControl : MonoBehaviour
{
    public float vitSuiviCam = 5.0f;
    public float baseSpeed = 5.0f;
    // Heading of the camera around the player, in degrees
    public float WayFollow;
    // Degrees per second at full stick
    public float vitTurn = 100.0f;
    [SerializeField]
    private float fDistance = 10.0f;
    [SerializeField]
    private float fHeight = 5.0f;
    private Transform player;
    private LevelComponents lc;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        lc = FindObjectOfType<LevelComponents>();
    }

    // Place derriere le joueur selon WayFollow
    private Vector3 PlaceBehind()
    {
        return player.position + Quaternion.Euler(0, WayFollow, 0) * new Vector3(0, fHeight, -fDistance);
    }

    void LateUpdate()
    {
        if (lc.StateofCurrentLevel == LevelComponents.CurrentStateLevel.CameraTravel)
        {
            transform.position = Vector3.Lerp(transform.position, PlaceBehind(), vitSuiviCam * Time.deltaTime);
            transform.LookAt(player);
            // Arrived: the children MenuToGame hid come back and the level starts
            if (Vector3.Distance(transform.position, PlaceBehind()) < 0.1f)
            {
                for (int i = 0; i < lc.transform.childCount; i++)
                {
                    lc.transform.GetChild(i).gameObject.SetActive(true);
                }
                lc.StateofCurrentLevel = LevelComponents.CurrentStateLevel.InGame;
            }
        }
        else if (lc.StateofCurrentLevel == LevelComponents.CurrentStateLevel.InGame)
        {
            WayFollow += Input.GetAxis(Controler.getInput(BUTTON_CONTROLER.Right_Stick_X_Axis)) * vitTurn * Time.deltaTime;
            transform.position = Vector3.Lerp(transform.position, PlaceBehind(), vitSuiviCam * Time.deltaTime);
            transform.LookAt(player);
        }
    }
}
