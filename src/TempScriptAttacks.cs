/*
 * Methods named like the attack clips. Each one turns the parent toward the left stick direction
 * relative to the camera. All but y_Attack_3 then dash the player forward with their own force and
 * duration, and x_Attack_2 and x_Attack_3 also set the PlayerAttack hit direction up or down.
 */
using UnityEngine;

public class TempScriptAttacks : MonoBehaviour
{
    PlayerControler pc;
    public PlayerAttack pa;

    // Use this for initialization
    void Start()
    {
        pc = GetComponentInParent<PlayerControler>();
    }

    void x_Attack_1()
    {
		choseDir();
		pc.Dash(transform.forward, 100, 0.5f, ForceMode.Acceleration);
    }

    void x_Attack_2()
	{
		choseDir();
		pc.Dash(transform.forward, 200, 0.8f, ForceMode.Acceleration);
		pa.setDir(Vector3.up);
    }

    void x_Attack_3()
	{
		choseDir();
		pc.Dash(transform.forward, 400, 3, ForceMode.Acceleration);
		pa.setDir(Vector3.down);
    }

    void y_Attack_1()
	{
		choseDir();
		pc.Dash(transform.forward, 200, 0.8f, ForceMode.Acceleration);
    }

    void y_Attack_2()
    {
		choseDir();
		pc.Dash(transform.forward, 200, 0.8f, ForceMode.Acceleration);
    }

    void y_Attack_3() { choseDir(); }

    void choseDir()
    {
		float X = Input.GetAxis(Controler.getInput(BUTTON_CONTROLER.Left_Stick_X_Axis));
		float Y = Input.GetAxis(Controler.getInput(BUTTON_CONTROLER.Left_Stick_Y_Axis));

		// Atan2(X, Y) measures the stick angle from forward. With the stick centred it is 0, so
		// the parent faces the camera's WayFollow heading.
		transform.parent.localEulerAngles = new Vector3(transform.parent.localEulerAngles.x,
			Mathf.Atan2(X, Y) * Mathf.Rad2Deg + Camera.main.GetComponent<CameraControl>().WayFollow,
			transform.parent.localEulerAngles.z);
    }
}
