/*
 * Lets a gamepad D-pad move the UI selection between Buttons, Toggles and Sliders, and change a
 * selected Slider's value. Each frame it reads both D-pad axes and follows the selected control's
 * own navigation links, up or down, left or right. A latch allows one step per push. It is cleared
 * only once both axes are back at 0, so holding the pad does not repeat the move.
 */
using UnityEngine;
using UnityEngine.UI;

public class D_Pad_Select : MonoBehaviour {

    /// <summary>
    /// The latch: set by the first direction handled and cleared in Update only when both axes read
    /// exactly 0.
    /// </summary>
    bool stopInput;

    /// <summary>
    /// The four directions are checked in the order up, down, right, left; once one sets the latch,
    /// the rest are skipped in that frame, so a diagonal push acts on its first match only.
    /// </summary>
    void Update()
    {
        // With nothing selected, the pad has nothing to move.
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == null)
            return;
        // si le joystick va vers le haut
        if (Input.GetAxis(Controler.getInput(BUTTON_CONTROLER.D_PAD_Y_Axis)) == 1 && !stopInput)
        {
            // The latch is set even if the selected object has no Button, Toggle or Slider, so the
            // push is used up with no effect.
            stopInput = true;
            // Only a full push of exactly 1 counts. A Button with no up link falls through to the
            // Toggle and Slider checks below.
            if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Button>() && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Button>().navigation.selectOnUp)
            {
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Button>().navigation.selectOnUp.gameObject);
            }
            else if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Toggle>() && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Toggle>().navigation.selectOnUp)
            {
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Toggle>().navigation.selectOnUp.gameObject);
            }
            else if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Slider>())
            {
                // A Slider moves the selection up or down only when it has a link that way;
                // otherwise the push does nothing.
                if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Slider>().navigation.selectOnUp)
                    UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Slider>().navigation.selectOnUp.gameObject);
            }
        }
        // si le joystick va vers le bas
        if (Input.GetAxis(Controler.getInput(BUTTON_CONTROLER.D_PAD_Y_Axis)) == -1 && !stopInput)
        {
            stopInput = true;
            if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Button>() && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Button>().navigation.selectOnDown)
            {
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Button>().navigation.selectOnDown.gameObject);
            }
            else if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Toggle>() && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Toggle>().navigation.selectOnDown)
            {
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Toggle>().navigation.selectOnDown.gameObject);
            }
            else if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Slider>())
            {
                if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Slider>().navigation.selectOnDown)
                    UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Slider>().navigation.selectOnDown.gameObject);
            }
        }
        // si le joystick va vers la droite
        if (Input.GetAxis(Controler.getInput(BUTTON_CONTROLER.D_PAD_X_Axis)) == 1 && !stopInput)
        {
            stopInput = true;
            if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Button>() && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Button>().navigation.selectOnRight)
            {
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Button>().navigation.selectOnRight.gameObject);
            }
            else if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Toggle>() && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Toggle>().navigation.selectOnRight)
            {
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Toggle>().navigation.selectOnRight.gameObject);
            }
            else if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Slider>())
            {
                // On a Slider, right raises the value by 0.1 instead of moving the selection;
                // Unity's Slider clamps it, so on a 0 to 1 slider 0.95 becomes 1, not 1.05.
                UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Slider>().value += 0.1f;
            }
        }
        // si le joystick va vers la gauche
        if (Input.GetAxis(Controler.getInput(BUTTON_CONTROLER.D_PAD_X_Axis)) == -1 && !stopInput)
        {
            stopInput = true;
            if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Button>() && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Button>().navigation.selectOnLeft)
            {
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Button>().navigation.selectOnLeft.gameObject);
            }
            else if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Toggle>() && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Toggle>().navigation.selectOnLeft)
            {
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Toggle>().navigation.selectOnLeft.gameObject);
            }
            else if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Slider>())
            {
                // Left lowers it by 0.1, and the clamp holds it at the minimum, so 0.05 becomes 0
                // on a 0 to 1 slider.
                UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Slider>().value -= 0.1f;
            }
        }
        // Both axes must read exactly 0 before the next push counts.
        if (Input.GetAxis(Controler.getInput(BUTTON_CONTROLER.D_PAD_Y_Axis)) == 0 && Input.GetAxis(Controler.getInput(BUTTON_CONTROLER.D_PAD_X_Axis)) == 0 && stopInput)
        {
            stopInput = false;
        }
    }
}
