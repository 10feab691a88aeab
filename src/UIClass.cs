using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Drives the life gauge, hit slash and blood border, the kill counter and the combo counter.
/// </summary>
public class UIClass : MonoBehaviour {

    #region Private Variables
    [SerializeField]
    private Image barLife;
    [SerializeField]
    private Image LifeSlash;
    [SerializeField]
    private Sprite[] slashes;
    [SerializeField]
    private Sprite[] bloodBorder;
    private bool bIsUI;
    private bool bIsLifeGauge;
    private bool bIsManaGauge;
    [SerializeField]
    private Image playerLife;
    [SerializeField]
    private Image playerLifeBackground;
    private bool bIsMinimap = true;
    [SerializeField]
    private Text countDeath;
    [SerializeField]
    private Text comboKill;

    //Controle Joueur
    private MainCharacterComponents PlayerUI;
    private Color changeAlpha;
    private bool bRembobinage;
    private int valueExtremum;
    private int iNbCoupRecu; 
    #endregion

    #region Accesseurs
    public bool BIsUI { get { return bIsUI; } set { bIsUI = value; } }
    public bool BIsMinimap { get { return bIsMinimap; } set { bIsMinimap = value; } }
    public bool BIsLifeGauge { get { return bIsLifeGauge; } set { bIsLifeGauge = value; } }
    public bool BIsManaGauge { get { return bIsManaGauge; } set { bIsManaGauge = value; } }
    #endregion

    #region Implementations des fonctions utilitaires
    private void ComboKillDisplay()
    {
        // Combo text is only shown from 2 kills in a chain up.
        if (PlayerUI.UiNbEnemyKillCombo > 1)
        {
            comboKill.gameObject.SetActive(true);
            comboKill.text = PlayerUI.UiNbEnemyKillCombo.ToString() + " combos";
        }
        else
        {
            comboKill.gameObject.SetActive(false);
        }
    }

    // permet de trouver le personnage principal
    public void Start()
    {
        PlayerUI = GameObject.FindGameObjectWithTag("Player").GetComponent<MainCharacterComponents>();
        comboKill.gameObject.SetActive(false);
        LifeSlash.enabled = false;
        bRembobinage = false;
        valueExtremum = 0;
        iNbCoupRecu = 0;
    }
    // Permet le fade out pour l'affichage du slash sur l'écran
    IEnumerator FadeImage(Image _image, bool fadeAway)
    {
        // fade from opaque to transparent
        if (fadeAway)
        {
            // boucle pour permettre le fade
            for (float i = 1; i > 0.75f; i -= Time.deltaTime)
            {
                // set le color a la fin pour etre transparent
                _image.color = new Color(_image.color.r, _image.color.g, _image.color.b, i);
                yield return null;
            }
            _image.enabled = false;
        }
        // fade from transparent to opaque
        else
        {
            // boucle pour permettre le fade
            for (float i = 0.5f; i < 1; i += Time.deltaTime)
            {
                // set le color a la fin pour etre opaque
                _image.color = new Color(_image.color.r, _image.color.g, _image.color.b, i);
                yield return null;
            }
        }
    }
    // fonction permettant de faire un fade progressif de l'opacité a une valeur fixe
    IEnumerator Fade1ToWhatever(Image _image, float _whatever)
    {
            // boucle pour permettre le fade
            for (float i = 1; i > _whatever; i -= Time.deltaTime)
            {
                // set l'opacité a chaque frame
                _image.color = new Color(_image.color.r, _image.color.g, _image.color.b, i);
                yield return null;
            }
    }
    // Fonction permettant a partir de l'opacité actuelle d'augmenter l'opacité en fonction de la valeur choisi ( fade progressif)
    public IEnumerator FadeActualToBiggerInBarlife(float _bigger)
    {
        // la valeur de depart de la boucle sera la valeur actuelle de l'opacité
        for (float i = barLife.color.a; i < _bigger; i += Time.deltaTime)
        {
            // set a chaque fois la nouvelle opacité en fonction du delta
            barLife.color = new Color(barLife.color.r, barLife.color.g, barLife.color.b, i);
            yield return null;
        }
    }
    // ienumerator changeant l'intensité de la bordure du Hud
    IEnumerator ChangeBorderSprite(int valueExtrem)
    {
        // check pour savoir si la vie n'est pas au maximum
        if (PlayerUI.ILifeActual < PlayerUI.ILifeMaximum)
        {
            // check pour savoir l'intensité a choisir
            ChangeBorderIntensity();
            // Si la valeur choisi sa valeur maximum
            if (bRembobinage)
            {
                // Decroissement de l'intensité a partir de la valeur maximum
                for (int i = valueExtrem; i >= 0; i--)
                {
                    // set la texture a chaque frame
                    barLife.sprite = bloodBorder[i];
                    yield return null;
                }
                bRembobinage = false;
            }
            // Si la valeur choisi n'est pas la valeur maximum
            else
            {
                // Croissance de l'intensité jusqu'a la valeur maximum
                for (int i = 0; i < valueExtrem; i++)
                {
                    // set la texture a chaque frame
                    barLife.sprite = bloodBorder[i];
                    yield return null;
                }
                bRembobinage = true;
            }
        }
    }
    // fonction permettant de changer l'intensité pour avoir le sprite adapter au niveau d'hp actuel
    public void ChangeBorderIntensity()
    {
        // check pour savoir si l'hp est superieur a 60%
        if (PlayerUI.ILifeActual > PlayerUI.ILifeMaximum * 3 / 5)
        {
            valueExtremum = 1;
            barLife.sprite = bloodBorder[1];
        }
        // check pour savoir si l'hp est bewteen a 60% et 40%
        else if (PlayerUI.ILifeActual <= PlayerUI.ILifeMaximum * 3 / 5 && PlayerUI.ILifeActual > PlayerUI.ILifeMaximum * 2 / 5)
        {
            valueExtremum = 2;
            barLife.sprite = bloodBorder[2];
        }
        // check pour savoir si l'hp est bewteen a 40% et 20%
        else if (PlayerUI.ILifeActual <= PlayerUI.ILifeMaximum * 2 / 5 && PlayerUI.ILifeActual > PlayerUI.ILifeMaximum / 5)
        {
            valueExtremum = 3;
            barLife.sprite = bloodBorder[3];
        }
        // check pour savoir si l'hp est inferieur a 20%
        else if (PlayerUI.ILifeActual <= PlayerUI.ILifeMaximum / 5)
        {
            valueExtremum = 4;
            barLife.sprite = bloodBorder[4];
        }
    }
    // fonction permettant de changer sur l'image l'alpha de l'image actuelle ( ne change pas la couleur que l'opacité)
    public void ChangeAlphaColor(float _alphaValue)
    {
        changeAlpha = barLife.color;
        changeAlpha.a = _alphaValue;
        barLife.color = changeAlpha;
    } 
    // Fonction permettant de gerer les affichages des gauges et du propre affichage de la vie
    private void RenderGauges()
    {
        // quand le personnage principal se fait toucher on affiche l'effet
        if (PlayerUI.BIsSuffering)
        {
            // Set l'effet a l'état false pour eviter les problemes de checking
            PlayerUI.BIsSuffering = false;
            // Bon placement du slash sur l'écran pour éviter d'avoir le slash a l'infini
            LifeSlash.transform.position = new Vector2(Random.Range(100, Screen.width-100), Random.Range(100, Screen.height - 100));
            // Changement de la texture a chaque reception de coup
            LifeSlash.sprite = slashes[Random.Range(0, slashes.Length)];
            // Set le slider UI (nouvelle itération du code)
            PlayerUI.SetUI();
            // Augmentation du nombre de coups recu
            iNbCoupRecu += 1;
            ChangeBorderIntensity();
            // Si le personnage se fais toucher 3 fois on affiche le slash
            if (iNbCoupRecu > 2)
            {
                LifeSlash.enabled = true;
                iNbCoupRecu = 0;
            }

            // Activation de l'image a l'ecran 
            barLife.enabled = true;

            // Set le fade pour avoir un fade out progressif
            StartCoroutine(FadeImage(LifeSlash, true));

            // check pour savoir l'intensité actuelle du sprite
            switch (valueExtremum)
            {
                // Case 0 only occurs before any intensity was chosen; the fade then stops at the
                // life ratio, e.g. 30/100 gives 0.3.
                case 0:
                    StartCoroutine(Fade1ToWhatever(barLife, (float)PlayerUI.ILifeActual / (float)PlayerUI.ILifeMaximum));
                    break;
                case 1: // fade la texture entre 1 et 75% + currentLife/MaxLife
                    // ILifeActual / ILifeMaximum is used as written here; with life 50 of 100 the
                    // target is 0.75 + 0.5 = 1.25 if divided as floats, which is above the start
                    // alpha of 1.
                    StartCoroutine(Fade1ToWhatever(barLife, (0.75f + PlayerUI.ILifeActual / PlayerUI.ILifeMaximum)));
                    break;
                case 2: // fade la texture entre 1 et 75% + currentLife/MaxLife
                    StartCoroutine(Fade1ToWhatever(barLife, (0.75f + PlayerUI.ILifeActual / PlayerUI.ILifeMaximum)));
                    break;
                case 3: // fade la texture entre 1 et 75% + currentLife/MaxLife
                    StartCoroutine(Fade1ToWhatever(barLife, (0.75f + PlayerUI.ILifeActual / PlayerUI.ILifeMaximum)));
                    break;
                case 4:
                    StartCoroutine(Fade1ToWhatever(barLife, (0.75f + PlayerUI.ILifeActual / PlayerUI.ILifeMaximum)));
                    break;
                default:
                    break;
            }
        }
        // check si la vie est identique a la vie submaximum pour desactiver le sprite 
        if(PlayerUI.ILifeActual == PlayerUI.ILifeMaximum)
        {
            barLife.enabled = false;
        }
    }
    #endregion

    #region Implementation des fonctions utilitaires/ Unity

    // Update is called once per frame
    public void Update()
    {
        // Display number of death
        countDeath.text = GetComponent<LevelComponents>().UiNumberEnemyKO + " K.O.";
        // permet la mise a jour de la jauge a fillAmount
        playerLife.fillAmount = (float)PlayerUI.ILifeActual / (float)PlayerUI.ILifeMaximum;
        // Permet la mise a jour des gauges a chaque Update
        RenderGauges();
        // fonction de combo kill
        ComboKillDisplay();
    }
    #endregion
}
