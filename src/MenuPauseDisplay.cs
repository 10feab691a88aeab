using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a copy of the in-game minimap only while the level pause menu is in its PauseMenu state.
/// </summary>
public class MenuPauseDisplay : MonoBehaviour
{
    [SerializeField]
    private Image backgroundMiniMap;
    [SerializeField]
    private RawImage miniMapImage;
    [SerializeField]
    private LevelPauseMenu pause;
    private MiniMapUpdate minimapUpdate;

    // Use this for initialization
    void Start()
    {
        backgroundMiniMap.gameObject.SetActive(false);
        minimapUpdate = FindObjectOfType<MiniMapUpdate>();
        // Shares the live minimap texture and background sprite, so the pause view needs a
        // MiniMapUpdate in the scene.
        miniMapImage.texture = minimapUpdate.GoMiniMap.GetComponent<RawImage>().texture;
        miniMapImage.gameObject.SetActive(false);
        backgroundMiniMap.sprite = minimapUpdate.BackgroundMiniMap.GetComponent<Image>().sprite;
        backgroundMiniMap.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (pause.PauseState == LevelPauseMenu.PauseOptions.PauseMenu)
        {
            backgroundMiniMap.gameObject.SetActive(true);
            miniMapImage.gameObject.SetActive(true);
        }
        else
        {
            miniMapImage.gameObject.SetActive(false);
            backgroundMiniMap.gameObject.SetActive(false);
        }
    }
}
