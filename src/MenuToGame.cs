/*
 * Holds the level in a menu state at scene start and hides every child of the LevelComponents
 * object. After a five-second wait, an A press starts the camera travel. Once that press is seen,
 * bLoading stops any further polling.
 */
using UnityEngine;

public class MenuToGame : MonoBehaviour
{
    private LevelComponents lc;
    private bool bLoading;
    private float fTimeLoading;
    private float fTimeTotalLoading;

    public bool BLoading
    {
        get { return bLoading; }
        set { bLoading = value; }
    }
    public float FTimeLoading
    {
        get { return fTimeLoading; }
        set { fTimeLoading = value; }
    }
    public float FTimeTotalLoading
    {
        get { return fTimeTotalLoading; }
        set { fTimeTotalLoading = value; }
    }
    // Use this for initialization
    void Start()
    {
        lc = FindObjectOfType<LevelComponents>();
        lc.StateofCurrentLevel = LevelComponents.CurrentStateLevel.InMenu;

        bLoading = false;
        fTimeLoading = 0.0f;
        fTimeTotalLoading = 5.0f;

        for (int i=0; i<lc.transform.childCount; i++)
        {
            lc.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!bLoading)
        {
            // Time accumulates only until it passes the total, and then the A button is checked;
            // with a 5 s total, a press counts from just over 5 s on.
            if(fTimeTotalLoading < fTimeLoading)
            {
                if (Input.GetButtonDown(Controler.getInput(BUTTON_CONTROLER.A_Button)))
                {
                    lc.StateofCurrentLevel = LevelComponents.CurrentStateLevel.CameraTravel;
                    bLoading = true;
                }
            }
            else
            {
                fTimeLoading += Time.deltaTime;
            }
        }
    }
}
