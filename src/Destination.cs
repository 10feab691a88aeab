/*
 * Drives an on-screen marker for a target transform. While the marker is on, it projects the
 * target into screen space. When the target is visible, the marker sits on it with the distance to
 * the "Player" object. Otherwise it becomes a smaller arrow pinned near the screen edge and
 * rotated toward the target. T toggles the marker, and a null target switches it off.
 */
using UnityEngine;
using UnityEngine.UI;

public class Destination : MonoBehaviour {

    GameObject perso;

    [SerializeField]
    private Transform tDestination;

    float angle;
    Vector3 screenCenter;

    float fDistance;

    [SerializeField]
    Sprite OnScreen;

    [SerializeField]
    Sprite OffScreen;

    [SerializeField]
    Text Distance;

    public bool destinationOn = true;
    private bool stopKeyT = false;

    public Transform TDestination
    {
        get
        {
            return tDestination;
        }

        set
        {
            tDestination = value;
        }
    }

    // Use this for initialization
    public void Start () {
        // Update reads perso for the distance text, so this lookup must have found the object
        // first.
        perso = GameObject.Find("Player");
    }
	
	// Update is called once per frame
	void Update () {

        if (destinationOn && TDestination == null) 
            destinationOn = false;

        if (destinationOn == true)
        {
            if(!gameObject.GetComponent<Image>().enabled)
                gameObject.GetComponent<Image>().enabled = true;

            if (!Distance.enabled)
                Distance.enabled = true;

            Vector3 destinationScreenPos = Camera.main.WorldToScreenPoint(TDestination.position);
            screenCenter = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);

            // A point behind the camera projects with a negative z; negating the whole vector
            // makes z positive and mirrors x and y, so the target is handled as off-screen.
            if (destinationScreenPos.z < 0)
                destinationScreenPos *= -1;

            //Si Objectif visible
            if (destinationScreenPos.x > 0 && destinationScreenPos.x < Screen.width && destinationScreenPos.y > 0 && destinationScreenPos.y < Screen.height)
            {
                Distance.enabled = true;

                fDistance = Vector3.Distance(perso.transform.position, TDestination.position);

                // The custom format rounds to a whole number, so 12.6 units shows as "13m".
                Distance.text = fDistance.ToString("####.") + "m";

                transform.rotation = Quaternion.identity;
                gameObject.GetComponent<Image>().sprite = OnScreen;
                gameObject.transform.localScale = new Vector3(1, 1, 0);

                transform.position = destinationScreenPos;
            }
            //Si objectif hors champs
            else
            {
                Distance.enabled = false;

                gameObject.GetComponent<Image>().sprite = OffScreen;
                gameObject.transform.localScale = new Vector3(.5f, .5f, 0);

                // From here on, the point is relative to the screen center.
                destinationScreenPos -= screenCenter;

                angle = Mathf.Atan2(destinationScreenPos.y, destinationScreenPos.x);
                // Subtracting 90 degrees makes cos follow the vertical offset and sin the
                // horizontal one, so m below is the slope dy/dx of the line from the center to the
                // target.
                angle -= 90 * Mathf.Deg2Rad;

                float cos = Mathf.Cos(angle);
                float sin = -Mathf.Sin(angle);

                float m = cos / sin;

                destinationScreenPos = screenCenter + new Vector3(sin * 150, cos * 150, 0);

                // The arrow is kept within 90% of the half-screen on each axis.
                Vector3 screenBounds = screenCenter * 0.9f;

                // The line is first intersected with the top or bottom bound, then clamped to a
                // side bound if that x falls outside. On 1920x1080 with an offset of (1000, 200),
                // m is 0.2 and the top gives x 2430, which exceeds 864. The point becomes (864,
                // 172.8), then (1824, 712.8) once the center is added back.
                if (cos > 0)
                {
                    destinationScreenPos = new Vector3(screenBounds.y / m, screenBounds.y, 0);
                }
                else
                {
                    destinationScreenPos = new Vector3(-screenBounds.y / m, -screenBounds.y, 0);
                }

                if (destinationScreenPos.x > screenBounds.x)
                {
                    destinationScreenPos = new Vector3(screenBounds.x, screenBounds.x * m, 0);
                }
                else if (destinationScreenPos.x < -screenBounds.x)
                {
                    destinationScreenPos = new Vector3(-screenBounds.x, -screenBounds.x * m, 0);
                }
                destinationScreenPos += screenCenter;

                transform.position = destinationScreenPos;
                // The same shifted angle is used, so the sprite's up direction points at the
                // target.
                transform.rotation = Quaternion.Euler(0, 0, angle * Mathf.Rad2Deg);
            }
        }
        else
        {
            if (gameObject.GetComponent<Image>().enabled)
                gameObject.GetComponent<Image>().enabled = false;

            if (Distance.enabled)
                Distance.enabled = false;
        }

        // stopKeyT blocks another toggle until T is released.
        if(Input.GetKeyDown(KeyCode.T) && !stopKeyT)
        {
            if (!destinationOn)
                destinationOn = true;
            else
                destinationOn = false;

            stopKeyT = true;
        }

        if (Input.GetKeyUp(KeyCode.T) && stopKeyT)
        {
            stopKeyT = false;
        }
}
}
