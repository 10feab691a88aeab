// The start: builds the game's scenes with the stand-in of Unity and plays them with the player's
// input typed on standard input, one command a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        SavedSettings();
        Engine.Load(args.Length > 0 ? args[0] : SceneEnum.MenuAcces.ToString());
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) continue;
            string reply = Command(w);
            if (reply != null) Console.Write(reply);
        }
    }

    /// <summary>The player's saved settings, which Unity keeps between runs: sounds and music at full volume.</summary>
    public static void SavedSettings()
    {
        PlayerPrefs.SetFloat("FXVolumePref", 1);
        PlayerPrefs.SetFloat("MusicVolumePref", 1);
    }

    /// <summary>Carries out one typed command; returns what it prints, if anything.</summary>
    public static string Command(params string[] w)
    {
        switch (w[0])
        {
            case "press": Input.Press(w[1]); Engine.Frame(); break;
            case "hold": Input.Hold(w[1]); break;
            case "release": Input.Release(w[1]); break;
            case "axis": Input.SetAxis(w[1], float.Parse(w[2], CultureInfo.InvariantCulture)); break;
            case "key": Input.Press(((KeyCode)Enum.Parse(typeof(KeyCode), w[1])).ToString()); Engine.Frame(); break;
            case "mouse": Input.Press("mouse" + w[1]); Engine.Frame(); break;
            case "click":
                Button button = Active<Button>().FirstOrDefault(b => b.name == w[1]);
                Toggle toggle = Active<Toggle>().FirstOrDefault(t => t.name == w[1]);
                if (button == null && toggle == null) return "no button " + w[1] + "\n";
                Engine.Frame(() => { if (button != null) button.onClick.Invoke(); else toggle.isOn = !toggle.isOn; });
                break;
            case "wait": Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
            case "show": return Show();
            case "state": return State();
            case "where": return Where(w[1]);
            default: return "unknown command " + w[0] + "\n";
        }
        return null;
    }

    static T[] Active<T>() where T : Behaviour
    {
        return UnityEngine.Object.FindObjectsOfType<T>().Where(c => c.enabled).ToArray();
    }

    /// <summary>What the screen shows: texts, images' sprites and fills, raw images, sliders, toggles, GUI labels and the selection.</summary>
    public static string Show()
    {
        StringBuilder s = new StringBuilder("scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "\n");
        foreach (Text t in Active<Text>()) s.Append("text " + t.name + ": " + t.text + "\n");
        foreach (Image i in Active<Image>().Where(i => i.sprite != null || i.fillAmount < 1))
            s.Append("image " + i.name + ":" + (i.sprite != null ? " " + i.sprite.name : "") + (i.fillAmount < 1 ? " " + i.fillAmount.ToString("0.00") : "") + "\n");
        foreach (RawImage i in Active<RawImage>()) s.Append("rawimage " + i.name + ": " + (i.texture != null ? i.texture.name : "none") + "\n");
        foreach (Slider i in Active<Slider>()) s.Append("slider " + i.name + ": " + i.value.ToString("0.##") + "\n");
        foreach (Toggle i in Active<Toggle>()) s.Append("toggle " + i.name + ": " + (i.isOn ? "on" : "off") + "\n");
        foreach (string l in GUI.labels) s.Append("label " + l + "\n");
        GameObject selected = EventSystem.current != null ? EventSystem.current.currentSelectedGameObject : null;
        s.Append("selected " + (selected != null ? selected.name : "none") + "\n");
        return s.ToString();
    }

    /// <summary>Each object of that name in the scene, active or not: its position.</summary>
    public static string Where(string name)
    {
        StringBuilder s = new StringBuilder();
        foreach (GameObject root in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects())
            foreach (Transform t in root.GetComponentsInChildren<Transform>(true).Where(t => t.name == name))
                s.Append(string.Format(CultureInfo.InvariantCulture, "where {0} {1:0.00} {2:0.00} {3:0.00} {4}\n", name, t.position.x, t.position.y, t.position.z, t.gameObject.activeInHierarchy ? "active" : "inactive"));
        return s.ToString();
    }

    /// <summary>A level's figures.</summary>
    public static string State()
    {
        LevelComponents lc = UnityEngine.Object.FindObjectOfType<LevelComponents>();
        if (lc == null) return "no level\n";
        Quest q = lc.GetComponent<Quest>();
        MainCharacterComponents p = GameObject.FindGameObjectWithTag("Player").GetComponent<MainCharacterComponents>();
        LevelPauseMenu pause = UnityEngine.Object.FindObjectOfType<LevelPauseMenu>();
        int alive = GameObject.FindGameObjectsWithTag("Enemy").Concat(GameObject.FindGameObjectsWithTag("Elite")).Count(e => !e.GetComponent<Enemy_Script>().IsDead);
        return "level " + lc.StateofCurrentLevel + "\nquest " + q.PrimaryQActual + " " + q.INumberEnnemyToDefeatPQ + "\nlife " + p.ILifeActual + "\nmana " + p.IManaActual
            + "\ndead " + p.BIsDead + "\nenemies " + alive + " alive, " + lc.UiNumberEnemyKO + " K.O.\nkill combo " + p.UiNbEnemyKillCombo + " best " + p.UiNbEnemyKillComboMax
            + "\nscore " + lc.UiScore + "\nrank " + lc.LevelRank + "\ntime scale " + Time.timeScale.ToString("0.##") + "\npause " + (pause != null ? pause.PauseState.ToString() : "none") + "\n";
    }
}
