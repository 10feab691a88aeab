/// <summary>
/// The pad's buttons and axes; Controler.getInput gives each one's input name.
/// </summary>
public enum BUTTON_CONTROLER
{
    A_Button,
    B_Button,
    X_Button,
    Y_Button,
    Start_Button,
    Left_Bumper,
    Right_Bumper,
    Left_Trigger,
    Right_Trigger,
    Left_Stick_X_Axis,
    Left_Stick_Y_Axis,
    Right_Stick_X_Axis,
    D_PAD_X_Axis,
    D_PAD_Y_Axis
}
