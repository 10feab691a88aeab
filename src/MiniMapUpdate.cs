/*
 * Configures and toggles a minimap made of two UI objects: a RawImage that shows a camera's render
 * texture, and a background Image. Awake picks the texture and sprite pair from the active scene's
 * name, starts in Global mode and applies it. ModeMiniMap can be changed from outside, but the
 * objects only show or hide once ChangeMiniMap is called afterwards.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MiniMapUpdate : MonoBehaviour
{
    #region ENUM
    /// <summary>
    /// Total has no case in ChangeMiniMap, so setting it leaves both objects in whatever state they
    /// already had.
    /// </summary>
    public enum MINIMAPMODE
    {
        Global, None,
        Total
    }
    #endregion

    #region Private m_variables
    [SerializeField]
    private GameObject goMiniMap;
    [SerializeField]
    private GameObject backgroundMiniMap;
    [SerializeField]
    private Camera camMiniMap;
    private MINIMAPMODE modeMiniMap;
    [SerializeField]
    private RenderTexture rtMapTest;
    [SerializeField]
    private RenderTexture rtMapStory;
    [SerializeField]
    private Sprite spriteMapTest;
    [SerializeField]
    private Sprite spriteMapStory;
    // Private Control
    private MainCharacterComponents Player;
    #endregion

    #region Accesseurs
    // accesseur
    public MINIMAPMODE ModeMiniMap { get { return modeMiniMap; } set { modeMiniMap = value; } }
    // accesseur
    
    public GameObject GoMiniMap { get { return goMiniMap; } set { goMiniMap = value; } }
    public GameObject BackgroundMiniMap { get { return backgroundMiniMap; } set { backgroundMiniMap = value; } }
    #endregion

    #region Implementations des fonctions utilitaires

    // le Awake permet le check quand le script est initialiser
    public void Awake()
    {
        // Trouver le personnage pricipal
        Player = GameObject.FindGameObjectWithTag("Player").GetComponent<MainCharacterComponents>();
        ModeMiniMap = MINIMAPMODE.Global;
        // Only scenes named LevelStory and InGame swap assets; in any other scene the RawImage and
        // Image keep what the inspector gave them.
        if(SceneManager.GetActiveScene().name == "LevelStory")
        {
            backgroundMiniMap.GetComponent<Image>().sprite = spriteMapStory;
            goMiniMap.GetComponent<RawImage>().texture = rtMapStory;            
        }
        else if (SceneManager.GetActiveScene().name == "InGame")
        {
            backgroundMiniMap.GetComponent<Image>().sprite = spriteMapTest;
            goMiniMap.GetComponent<RawImage>().texture = rtMapTest;
        }
        ChangeMiniMap();
    }
    /// <summary>
    /// Global shows and None hides both objects together, which keeps the background and the map
    /// image in step.
    /// </summary>
    public void ChangeMiniMap()
    {
        switch (ModeMiniMap)
        {
            case MINIMAPMODE.Global:
                goMiniMap.SetActive(true);
                backgroundMiniMap.SetActive(true);
                break;
            case MINIMAPMODE.None:
                goMiniMap.SetActive(false);
                backgroundMiniMap.SetActive(false);
                break;
        }
    }
    #endregion
}
