using UnityEngine;
using XInputDotNetPure;

/// <summary>
/// The pad: the player index that vibrates, and the input name of each button and axis.
/// </summary>
public class Controler : MonoBehaviour
{
    public PlayerIndex playerIndex = PlayerIndex.One;

    /// <summary>
    /// The input name of a button or axis is the member's own name.
    /// </summary>
    public static string getInput(BUTTON_CONTROLER button)
    {
        return button.ToString();
    }
}
