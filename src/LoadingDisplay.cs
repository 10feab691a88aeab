/*
 * Runs the loading screen while MenuToGame reports it is not yet loading. The right bumper pages
 * through the tip texts in place of the controller image. A bar fills from MenuToGame's elapsed
 * and total loading times until a press-button prompt replaces it. When BLoading turns true, the
 * object deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingDisplay : MonoBehaviour
{
    [SerializeField]
    private MenuToGame menuToGame;
    [SerializeField]
    private Image buttonToPress,progressLoading;

    [SerializeField]
    private GameObject Controller;

    [SerializeField]
    private GameObject TipsContenair;
    [SerializeField]
    private Text[] tips;
    private int iNumberTips;
    private bool bIsTips;

    // Use this for initialization
    void Start()
    {
        bIsTips = false;
        iNumberTips = 0;
        TipsContenair.gameObject.SetActive(false);
        for (int i = 0; i < tips.Length; i++)
        {
            tips[i].enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!menuToGame.BLoading)
        {
            // With three tips, presses show tip 0, tip 1, then tip 2. The next press hides the
            // tips, shows the controller again and resets the index to 0.
            if (Input.GetButtonDown(Controler.getInput(BUTTON_CONTROLER.Right_Bumper)))
            {
                if (bIsTips)
                {
                    tips[iNumberTips].enabled = false;
                    if (iNumberTips < tips.Length-1)
                    {
                        iNumberTips++;
                        tips[iNumberTips].enabled = true;
                    }
                    else
                    {
                        iNumberTips = 0;
                        bIsTips = false;
                        TipsContenair.gameObject.SetActive(false);
                        Controller.gameObject.SetActive(true);
                    }
                }
                else
                {
                    Controller.gameObject.SetActive(false);
                    TipsContenair.gameObject.SetActive(true);
                    // The first press shows index 0, so tips needs at least one entry.
                    tips[iNumberTips].enabled = true;
                    bIsTips = true;
                }
            }

            //Barre de chargement
            if (menuToGame.FTimeTotalLoading > menuToGame.FTimeLoading)
            {
                // For example, 3 of 6 seconds gives a half-filled bar.
                progressLoading.fillAmount = menuToGame.FTimeLoading / menuToGame.FTimeTotalLoading;
            }
            else
            {
                buttonToPress.gameObject.SetActive(true);
                progressLoading.gameObject.SetActive(false);
            }
        }
        else
        {
            // Deactivating the object stops further Update calls.
            this.gameObject.SetActive(false);
        }
    }
}
