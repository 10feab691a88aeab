/*
 * Drives the player character: camera-relative movement and sprint, the spells combined with the
 * right trigger, the time-slow cast, dash tracking with camera follow, and low-life audio. Input
 * is read in Update, where Controls raises IsCasting and SpellType, and the next Update turns
 * these into the spell effect. FixedUpdate moves the Rigidbody unless a cast or attack is pending,
 * fades music and effects by remaining life, and ends a dash. Movement and spells act only while
 * the level is InGame, unpaused and the character is alive, and only while useSpell is clear.
 */
using UnityEngine;


[RequireComponent(typeof(AudioSource))]
public class PlayerControler : MonoBehaviour {
    /// <summary>
    /// The values index the BIsReady and BHasAtk arrays of MainCharacterComponents.
    /// </summary>
    public enum Color { Red = 0, Blue = 1, Purple = 2 } // specials: Red RT+B Amaterasu, Blue RT+Y attract sphere, Purple RT+X tornado
    /// <summary>
    /// Multiplied by the frame step in Move; with a fixed step of 0.02 s, 200 gives a speed of 4
    /// units per second.
    /// </summary>
    public float velocity = 200;
    /// <summary>
    /// Added to 1 while sprinting, so 1.3 makes sprint 2.3 times the walking speed: 9.2 instead of
    /// 4 units per second.
    /// </summary>
    public float sprintSpeed = 1.3f;
    const float camSpeed = 2; //Sert a rien normalement
    [SerializeField] private GameObject attack1;
    [SerializeField] private GameObject attack2;

    [SerializeField] private GameObject AttractSphere;

    [SerializeField] private GameObject MidleAttack;

    [SerializeField] private GameObject CollisionAttack;
    [SerializeField] private GameObject Tornado;

    GameObject goAmaterasu;
    GameObject goCollisionAttack;
    GameObject goTornado;

    private AudioSource Source_Music;

    [SerializeField] private Animator anim;
    public GameObject FXManager;
    private AudioSource FXSource;
    public AudioSource AudioRunning;
    public AudioSource AudioHeartBeat;
    public AudioClip[] FXSuffering;
    public AudioClip FXTimeStop;
    public AudioClip FXCastTornado;

    Rigidbody rb;
    LevelComponents lc;

    [SerializeField] private GameObject goIndicateurMiniMap;
    private MainCharacterComponents characterComponents;
    private CameraControl camCtrl;
    private Vector3 CameraBasePos = Vector3.zero;

    private bool inSprint = false;
    private bool defend = false;
    public float fVelocity = 1.0f;
    private bool IsCasting = false;
    private int SpellType = 0; // 0 == ralenti,; 1 == attract
    private bool leftStickPressed;
    float fFadingSound = 1.0f;

    // True If the tornado spell is used
    public static bool useSpell = false;

    /// <summary>
    /// Camera-to-player distance measured when a dash starts; FixedUpdate keeps the camera at this
    /// horizontal distance while the dash lasts.
    /// </summary>
    private float camDist;

    /*Determine if the player is a isDashing*/
    public bool isDashing = false;
    /// <summary>
    /// Distance the current dash may cover; Dash shortens it to the first obstacle.
    /// </summary>
    public float DashDistance = 0.0f;
    /*Determine if the player is a attaking*/
    public bool isAttaking = false;

    public bool InSprint
    {
        get { return inSprint; }
    }
    public bool Defend
    {
        get { return defend; }
    }

    private Vector3 dashStart = Vector3.zero;

    /*Determine if the player is a isBleeding*/
    private bool isBleeding = true;

    /// <summary>
    /// Life at or below which the heartbeat and volume fade start; Start sets it to two fifths of
    /// maximum life, which is 40 for a maximum of 100.
    /// </summary>
    float fActualLifeToHeartBeat;

    /// <summary>
    /// Static, so the two-second gate on the suffering sound is shared by all instances.
    /// </summary>
    private static bool bCanPlaySound = true;
    private float fTimerDamageSound;

    /// <summary>
    /// Counts regardless of input; every 15 s the idle animation trigger fires and the count
    /// restarts.
    /// </summary>
    float timerWait = 0f;
    float waitTime = 15f;

    // Use this for initialization
    void Start()
    {
        FXSource = FXManager.GetComponent<AudioSource>();
        FXSource.clip = FXSuffering[Random.Range(0, FXSuffering.Length)];
        rb = GetComponent<Rigidbody>();
        anim = GetComponentInChildren<Animator>();
        lc = FindObjectOfType<LevelComponents>();
        camCtrl = Camera.main.GetComponent<CameraControl>();
        characterComponents = GetComponent<MainCharacterComponents>();

        fActualLifeToHeartBeat = characterComponents.ILifeMaximum * 2 / 5;

    }
    float TimeDuration = 0;
    [SerializeField] private float MidleAttackspeed;
    // FixedUpdate is called at a fixed time
    void FixedUpdate()
    {
        // Movement stops while a cast is pending or the attack flag is set, and the Rigidbody
        // keeps the velocity it had.
        if (!IsCasting && !isAttaking)
        {
            Move();
        }

        /* ---------------------- Playing some sound --------------------- */
        fTimerDamageSound += Time.deltaTime;
        if (fTimerDamageSound >= 2.0f)
        {
            bCanPlaySound = true;
        }

        // While the character is flagged as suffering, a random clip plays at most once every two
        // seconds: each play restarts the timer, and bCanPlaySound reopens when the timer reaches
        // 2.
        if (characterComponents.BIsSuffering && bCanPlaySound)
        {
            fTimerDamageSound = 0.0f;
            FXSource.PlayOneShot(FXSuffering[Random.Range(0, FXSuffering.Length)], 1f);
            bCanPlaySound = false;
        }

        if (characterComponents.ILifeActual <= fActualLifeToHeartBeat && characterComponents.ILifeActual > 0)
        {
            if (PlayerPrefs.GetFloat("MusicVolumePref") >= 0.2f)
            {
                // For life between 0 and the threshold, life % (-threshold - 5) equals life,
                // because C# keeps the dividend's sign and life is smaller than the divisor's
                // size. The value is therefore (preference + life) / threshold: preference 1, life
                // 20 and threshold 40 give 0.525, so music is 0.125 and effects 0.325.
                fFadingSound = PlayerPrefs.GetFloat("MusicVolumePref") + characterComponents.ILifeActual % (-fActualLifeToHeartBeat - 5);
                fFadingSound = fFadingSound / fActualLifeToHeartBeat;
                AudioManager.Instance.VolumeMusic = fFadingSound - 0.4f;
            }

            // When the music preference is below 0.2, fFadingSound keeps its last value, which is
            // 1.0 at first, so effects are set to 0.8.
            AudioManager.Instance.VolumeFXs = fFadingSound - 0.2f;
            if (!AudioHeartBeat.isPlaying && !(characterComponents.BIsDead)) { AudioHeartBeat.Play(); }
            isBleeding = true;

        }
        else if (characterComponents.ILifeActual > 40 && isBleeding)
        {
            // Reached when life is above 40 after a low-life stretch, or on the first such frame,
            // since isBleeding starts true; volumes return to the saved preferences. If the
            // threshold is below 40, life between the two leaves the volumes as they were set.
            AudioHeartBeat.Stop();
            AudioManager.Instance.VolumeMusic = PlayerPrefs.GetFloat("MusicVolumePref");
            AudioManager.Instance.VolumeFXs = PlayerPrefs.GetFloat("FXVolumePref");
            isBleeding = false;
        }

        /* -------------------------------------------Cancel A Dash and make the camera lerp ------------------------- */
        if (isDashing)
        {
            // The dash ends when the body has stopped or has covered DashDistance from dashStart;
            // its velocity is then cleared.
            if (Vector3.zero == rb.velocity || (transform.position - dashStart).magnitude >= DashDistance)
            {
                rb.velocity = Vector3.zero;
                isDashing = false;
            }

            // Camera height is kept while its horizontal position is pulled toward camDist from
            // the player, along the current camera-to-player direction; the 3 * deltaTime factor
            // closes part of the gap each step.
            Vector3 cameraPosXZ = Camera.main.transform.position;
            cameraPosXZ.y = 0;
            Vector3 PlayerPosXZ = transform.position;
            PlayerPosXZ.y = 0;
            Vector3 targetPos = new Vector3(transform.position.x, Camera.main.transform.position.y, transform.position.z)
                + (cameraPosXZ - PlayerPosXZ).normalized * camDist;
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, targetPos, 3 * Time.deltaTime);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Music pitch is restored every frame outside a cast and a time slow, and the tagged music
        // source is looked up each time.
        if (!IsCasting && !TimeSlow.IsTimeSlowed)
        {
            Source_Music = GameObject.FindGameObjectWithTag("SourceMusic").GetComponent<AudioSource>();
            Source_Music.pitch = 1.0f;
        }

        // A cast raised by Controls is acted on at the start of the following Update and cleared
        // in the same frame, so each effect starts once per cast.
        if (IsCasting)
        {
            if (SpellType == 0)
            {
                TimeSlow.SlowTime(0f, 15, true);

                Source_Music = GameObject.FindGameObjectWithTag("SourceMusic").GetComponent<AudioSource>();
                Source_Music.pitch = 0.4f;
            }
            else if (SpellType == 1)
            {
                Camera.main.GetComponent<BlacknWhite>().AttractSphere = 1f;
                GameObject attractSphere = Instantiate(AttractSphere);
                // The sphere is placed 10 units in front of the player, and the camera's
                // BlacknWhite effect is given its transform to follow.
                attractSphere.transform.position = transform.position + transform.forward * 10f;
                Camera.main.GetComponent<BlacknWhite>().SpherePos = attractSphere.transform;
            }
            IsCasting = false;
        }

        // Read in Update: a press seen only in FixedUpdate is lost on frames without a physics step.
        /* ----------------------- Screenshot -------------------- */
        if (Input.GetButtonDown(Controler.getInput(BUTTON_CONTROLER.Left_Bumper)))
        {
            characterComponents.ScreenShot();
        }

        Controls();

        if (timerWait < waitTime)
        {
            timerWait += Time.deltaTime;
        }
        else
        {
            anim.SetTrigger("IdleWait");
            timerWait = 0;
        }
    }

    /// <summary>
    /// The dash covers the requested distance, or stops at the first obstacle in front. camDist is
    /// measured here to guide the camera while dashing.
    /// </summary>
    public void Dash(Vector3 dir, float force, float distance, ForceMode mode)
    {
        isDashing = true;
        dashStart = transform.position;
        DashDistance = distance;
        RaycastHit hit;
        // The ray follows the facing direction, not dir, so only an obstacle straight ahead
        // shortens the dash.
        if (Physics.Raycast(transform.position, transform.forward, out hit, distance))
            DashDistance = (hit.point - transform.position).magnitude;
        if (DashDistance > distance)
            DashDistance = distance;
        rb.AddForce(dir * force, mode);
        CameraBasePos = Camera.main.transform.position;
        // Full 3D distance, which the camera follow in FixedUpdate later applies horizontally.
        camDist = (CameraBasePos - transform.position).magnitude;
    }

    private void Controls()
    {
        int pad = 0;
        // Later checks overwrite earlier ones, so when several buttons are pressed in one frame B
        // wins over Y, Y over X and X over A. A has no spell case and ends in default.
        if (Input.GetButtonDown(Controler.getInput(BUTTON_CONTROLER.A_Button)))                        { pad = 1; /*HIT A*/ }
        if (Input.GetButtonDown(Controler.getInput(BUTTON_CONTROLER.X_Button)))                        { pad = 2; /*HIT X*/ }
        if (Input.GetButtonDown(Controler.getInput(BUTTON_CONTROLER.Y_Button)))                        { pad = 3; /*HIT Y*/ }
        if (Input.GetButtonDown(Controler.getInput(BUTTON_CONTROLER.B_Button)))                        { pad = 4; /*HIT B*/ }
        if (lc.StateofCurrentLevel == LevelComponents.CurrentStateLevel.InGame && !lc.BLevelIsPausing && !(useSpell) && !characterComponents.BIsDead)
        {
            // Called every frame of normal play, before any spell input is handled.
            characterComponents.ComboKillCount();

            // Spells need the right trigger fully pressed; the left-trigger branch below is
            // reached only when it is not.
            if (Input.GetAxisRaw(Controler.getInput(BUTTON_CONTROLER.Right_Trigger)) == 1.0f)
            {

                switch (pad)
                {
                    case 2:
                        if (characterComponents.BIsReady[(int)Color.Purple])
                        {
                            goTornado = Instantiate(Tornado);
                            goTornado.transform.rotation = transform.rotation;
                            // Spawned one unit below and five units ahead of the player, facing
                            // the same way.
                            goTornado.transform.position = new Vector3
                                (transform.position.x,
                                 transform.position.y - 1.0f,
                                 transform.position.z) + transform.forward * 5f;
                            Destroy(goTornado, TornadeAttract.TimeToDestroy);

                            FXSource.PlayOneShot(FXCastTornado, 1);
                            characterComponents.BHasAtk[(int)Color.Purple] = true;
                        }
                        break;
                    case 3:
                        if (characterComponents.BIsReady[(int)Color.Blue])
                        {
                            SpellType = 1;
                            IsCasting = true;
                            characterComponents.BHasAtk[(int)Color.Blue] = true;
                        }
                        break;
                    case 4: // Amaterasu
                        if (characterComponents.BIsReady[(int)Color.Red])
                        {
                            goAmaterasu = Instantiate(MidleAttack);
                            goAmaterasu.transform.rotation = transform.rotation;
                            goAmaterasu.transform.position = new Vector3
                                (transform.position.x,
                                 transform.position.y - 1.0f,
                                 transform.position.z);
                            goAmaterasu.GetComponentInChildren<Amaterasu>().IsActive = true;

                            // The collision part starts one unit ahead and is moved forward each
                            // frame below, while the visual part stays at the player's feet.
                            goCollisionAttack = Instantiate(CollisionAttack);
                            goCollisionAttack.transform.rotation = transform.rotation;
                            goCollisionAttack.transform.position = new Vector3
                                (transform.position.x,
                                 transform.position.y - 1.0f,
                                 transform.position.z);
                            goCollisionAttack.transform.position = goCollisionAttack.transform.position + transform.forward;
                            // Restarts the 2.6 s travel window for the new collision object.
                            TimeDuration = 0;

                            // The visual part lives two seconds longer than its particle system's
                            // duration.
                            Destroy(goAmaterasu, goAmaterasu.GetComponentInChildren<Amaterasu>().GetComponent<ParticleSystem>().duration + 2f);

                            characterComponents.BHasAtk[(int)Color.Red] = true;
                        }

                        break;
                    default:
                        pad = 0;
                        break;
                }
            }
            else if (Input.GetKeyDown(KeyCode.Keypad2) || Input.GetAxisRaw(Controler.getInput(BUTTON_CONTROLER.Left_Trigger)) == 1.0f)
            {
                // Costs 100 mana, and with less the press does nothing. TimeSlow is started on the
                // next Update through SpellType 0.
                if (characterComponents.IManaActual >= 100)
                { // Temps ralenti
                    characterComponents.IManaActual -= 100;
                    SpellType = 0;
                    IsCasting = true;
                    characterComponents.BIsStopingTime = true;
                    FXSource.PlayOneShot(FXTimeStop, 1);
                }
            }

            // goCollisionAttack travels forward for 2.6 s after it is cast and is then destroyed.
            // The timer keeps counting even when goCollisionAttack is null.
            TimeDuration += Time.deltaTime;
            if (goCollisionAttack != null)
            {
                if (TimeDuration <= 2.6f)
                {
                    // TimeDuration and this motion advance only inside the in-game check above, so
                    // a pause holds the object in place.
                    goCollisionAttack.transform.position += goCollisionAttack.transform.forward * Time.deltaTime * MidleAttackspeed;
                }
                else
                {
                    Destroy(goCollisionAttack);
                }
            }
        }
    }

    private void Move()
    {

        if (lc.StateofCurrentLevel == LevelComponents.CurrentStateLevel.InGame)
        {
            if (!lc.BLevelIsPausing && !(useSpell))
            {

                if (!GetComponent<MainCharacterComponents>().BIsDead)
                { // On se fatigue pas tant qu'on n'est pas en vie !

                    if (Input.GetButton(Controler.getInput(BUTTON_CONTROLER.A_Button)))
                    {
                        if (!inSprint)
                        {
                            // Sprint starts on the first step that A is held; the guard stops the
                            // animation and camera values from being set again on every step.
                            inSprint = true;
                            anim.SetFloat("SpeedMultiplier", 1.2f);
                            camCtrl.vitSuiviCam = 12.0f;
                        }
                    }
                    else
                    {
                        inSprint = false;
                        camCtrl.vitSuiviCam = camCtrl.baseSpeed;
                        anim.SetFloat("SpeedMultiplier", 0.9f);
                    }


                    float horizontal = Input.GetAxis(Controler.getInput(BUTTON_CONTROLER.Left_Stick_X_Axis));
                    float vertical = Input.GetAxis(Controler.getInput(BUTTON_CONTROLER.Left_Stick_Y_Axis));

                    // Input is mapped onto the camera's axes and normalized, so any nonzero stick
                    // input moves at full speed in that direction and diagonals are no faster.
                    Vector3 mvt = vertical * Camera.main.transform.forward + horizontal * Camera.main.transform.right;
                    mvt.Normalize();
                    mvt *= velocity * Time.deltaTime * ((sprintSpeed * (inSprint ? 1 : 0)) + 1);
                    if (horizontal != 0 || vertical != 0)
                    {
                        // Yaw is the stick angle plus the camera's WayFollow angle: stick right
                        // (1, 0) gives 90 degrees plus WayFollow.
                        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,
                            Mathf.Atan2(horizontal, vertical) * Mathf.Rad2Deg
                            + Camera.main.GetComponent<CameraControl>().WayFollow, transform.localEulerAngles.z);
                        if (!AudioRunning.isPlaying)
                        {
                            AudioRunning.Play();
                        }
                        if (InSprint) { AudioRunning.pitch = 1.4f; }
                        else if (!(InSprint)) { AudioRunning.pitch = 1.0f; }
                    }
                    // The vertical component is taken from the current velocity, so gravity and
                    // falls are kept.
                    mvt.y = rb.velocity.y;
                    rb.velocity = mvt;
                    // Exact zero is reached only with no stick input and no vertical motion;
                    // sprint, camera speed and the running sound are then reset.
                    if (rb.velocity == Vector3.zero)
                    {
                        if (camCtrl.vitSuiviCam != camCtrl.baseSpeed)
                        {
                            camCtrl.vitSuiviCam = camCtrl.baseSpeed;
                        }

                        inSprint = false;
                        anim.SetFloat("SpeedMultiplier", 0.9f);
                        AudioRunning.Stop();

                    }
                    anim.SetFloat("Velocity", rb.velocity.magnitude);
                }
            }
            else if (!(useSpell))
            {
                // Reached when the level is paused and no spell is running, and the body is
                // halted; while useSpell is set, the velocity is left alone.
                rb.velocity = Vector3.zero;
                anim.SetFloat("Velocity", rb.velocity.magnitude);
            }
        }
    }

}
