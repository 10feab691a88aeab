/*
 * Shows dialogue in a shared on-screen box, revealing it one character at a time. All box state is
 * static, so any code can call SetText without a reference. An instance in the scene drives the
 * reveal in Update, handles the B button in Controls and retries queued requests in LateUpdate.
 * SetText sizes the font for the whole message, then empties the text so Update can rebuild it.
 */
using UnityEngine;
using UnityEngine.UI;
public class TextBox : MonoBehaviour
{
    #region ENUM
    public enum DefilSpeed
    {
        SLOW,
        MEDIUM,
        HIGH
    }
    #endregion

    #region Static Variables
    private static float[] speed = new float[3];
    private static bool textComplete = false;
    private static string entireText;
    private static GameObject textbox;
    private static Text text;
    private static float currentSpeed;
    private float timer;
    private static float timerNextBox= 0.0f;
    private static int index = 0;
    private static string failedText = string.Empty;
    private static DefilSpeed failedDefilSpeed = DefilSpeed.MEDIUM;
    private static bool tbCallFailed = false;
    private static int line;
    private static RectTransform rectTrans;
    // Private control
    private LevelPauseMenu lvlPause;
    #endregion

    #region Implementations des fonctions utilitaires

    /// <summary>
    /// Scans from startIndex + 2 for token and returns its index; if it is not found, it returns
    /// startIndex + 1, which is never itself checked. Example: in "ab c" from 0 with ' ' it returns
    /// 2.
    /// </summary>
    private int stringContains(string phrase, int startIndex, char token)
    {
        int val = startIndex + 1;

        for (int i = val + 1; i < phrase.Length; ++i)
        {
            if (phrase[i] == token)
                return i;
        }

        return val;
    }
    // permet de calculer le message
    private int CalculateLengthOfMessage(string message, Font font, int _FontSize)
    {
        int totalLength = 0;

        CharacterInfo characterInfo = new CharacterInfo();

        foreach (char c in message)
        {
            font.GetCharacterInfo(c, out characterInfo, _FontSize);
            totalLength += characterInfo.advance;
        }

        return totalLength;
    }
    // Use this for initialization
    void Start()
    {
        speed[(int)DefilSpeed.SLOW] = 5;
        speed[(int)DefilSpeed.MEDIUM] = 15;
        speed[(int)DefilSpeed.HIGH] = 25;
        // trouver le pricipal control
        lvlPause = FindObjectOfType<LevelPauseMenu>();

        textComplete = false;
        textbox = GameObject.Find("TextBox");
        if (textbox != null)
        {
            text = textbox.GetComponentInChildren<Text>();
            rectTrans = text.GetComponent<RectTransform>();
            textbox.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (textbox != null)
        {
            if (textbox.activeSelf && !tbCallFailed)
            {
                Controls();
                // Speeds from Start are 5, 15 and 25. At 60 fps MEDIUM adds 15 × 0.0167 ≈ 0.25 per
                // frame, so the timer passes 0.5 on the third frame and one character appears
                // every three frames.
                timer += Time.deltaTime * currentSpeed;
                timerNextBox += Time.deltaTime;

                //Timer
                if (!textComplete)
                {
                    // Spaces are appended at once without waiting for the timer, so gaps between
                    // words cost no delay.
                    if (string.Compare(entireText[index].ToString(), " ") == 0 || timer > 0.5f)
                    {
                        text.text += entireText[index];
                        index++;
                        timer = 0;
                        line++;
                    }
                }

                if (index == entireText.Length)
                {
                    textComplete = true;
                }
            }
        }
        
    }


    // Where I change the mechanic of this textbox
    void Controls()
    {
        // Ignored while the pause menu is open. The first press shows the whole text and the next
        // one closes the box.
        if (Input.GetButtonDown(Controler.getInput(BUTTON_CONTROLER.B_Button)) && lvlPause.PauseState == LevelPauseMenu.PauseOptions.None)
        {
            if (!textComplete)
            {
                text.text = entireText;
                textComplete = true;
            }
            else
            {
                textbox.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns false in every case. A new text is accepted only when the box is hidden or finished;
    /// otherwise the request is stored and retried.
    /// </summary>
    public static bool SetText(string newText, DefilSpeed _Speed)
    {
        if (textbox == null)
        {
            textbox = GameObject.Find("TextBox");
            textbox.SetActive(true);
            text = textbox.GetComponentInChildren<Text>();
            rectTrans = text.GetComponent<RectTransform>();
        }

        if (!textbox.activeSelf || textComplete)
        {
            if (textbox != null && text != null)
            {
                textbox.SetActive(true);
                currentSpeed = speed[(int)_Speed];
                entireText = newText;
                textComplete = false;
                index = 0;

                text.text = newText;

                //Find the best fit size
                text.resizeTextForBestFit = true;
                // The generator is filled with the full text to learn its best-fit size. The font
                // is then fixed one point below that and best fit is turned off, so the size stays
                // put as characters are added.
                text.cachedTextGenerator.Invalidate();

                var settings = text.GetGenerationSettings(rectTrans.rect.size);
                settings.scaleFactor = 1;

                if (!text.cachedTextGenerator.Populate(newText, settings))
                {
                    Debug.LogError("Failed to generate fit size");
                }

                text.fontSize = text.cachedTextGenerator.fontSizeUsedForBestFit - 1;
                text.resizeTextForBestFit = false;
                text.text = string.Empty;
                timerNextBox = 0;
                line = 0;
                tbCallFailed = false;
                return false;
            }
        }

        // When the box is busy, it is hidden and the request is saved. Hiding it lets the retry in
        // LateUpdate pass the activeSelf check and replace the unfinished text.
        textbox.SetActive(false);
        failedDefilSpeed = _Speed;
        failedText = newText;
        tbCallFailed = true;

        return false;

    }

    void LateUpdate()
    {
        if (tbCallFailed)
        {
            SetText(failedText, failedDefilSpeed);
        }
    }
    #endregion
}
