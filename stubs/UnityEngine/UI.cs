// Stand-in for Unity's UI: Image, RawImage, Text, Button, Toggle, Slider with their events, the
// EventSystem's selection and its Submit, and the Standard Assets' image-effect base. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        List<Action> calls = new List<Action>();
        public void AddListener(Action call) { calls.Add(call); }
        public void Invoke() { foreach (Action a in calls.ToArray()) a(); }
    }

    public class UnityEvent<T>
    {
        List<Action<T>> calls = new List<Action<T>>();
        public void AddListener(Action<T> call) { calls.Add(call); }
        public void Invoke(T value) { foreach (Action<T> a in calls.ToArray()) a(value); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public struct TextGenerationSettings
    {
        public int fontSize;
        public float scaleFactor;
    }

    /// <summary>No layout engine: the best-fit size is the size asked for.</summary>
    public class TextGenerator
    {
        public int fontSizeUsedForBestFit { get; private set; }
        public void Invalidate() { }
        public bool Populate(string str, TextGenerationSettings settings) { fontSizeUsedForBestFit = settings.fontSize; return true; }
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
        public int fontSize = 14;
        public bool resizeTextForBestFit;
        public TextGenerator cachedTextGenerator { get; } = new TextGenerator();
        /// <summary>
        /// The extents argument is ignored and the scale factor is fixed at 1 in this stub; Unity's
        /// Text puts the extents into the settings and takes the scale factor from its canvas.
        /// </summary>
        public TextGenerationSettings GetGenerationSettings(Vector2 extents) { return new TextGenerationSettings { fontSize = fontSize, scaleFactor = 1 }; }
    }

    public struct Navigation
    {
        public Selectable selectOnUp, selectOnDown, selectOnLeft, selectOnRight;
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor;
    }

    public class Selectable : MonoBehaviour
    {
        public Navigation navigation;
        public ColorBlock colors = new ColorBlock { normalColor = Color.white, highlightedColor = Color.white };
    }

    public class Button : Selectable
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Toggle : Selectable
    {
        bool on;
        public Events.UnityEvent<bool> onValueChanged = new Events.UnityEvent<bool>();
        public bool isOn { get { return on; } set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
    }

    public class Slider : Selectable
    {
        float current;
        public float minValue = 0, maxValue = 1;
        public Events.UnityEvent<float> onValueChanged = new Events.UnityEvent<float>();
        public float value
        {
            get { return current; }
            set { float v = Mathf.Clamp(value, minValue, maxValue); if (v == current) return; current = v; onValueChanged.Invoke(v); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }
        public GameObject firstSelectedGameObject;
        public GameObject currentSelectedGameObject { get; private set; }

        void OnEnable()
        {
            current = this;
            if (currentSelectedGameObject == null) currentSelectedGameObject = firstSelectedGameObject;
        }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }

        // The input module: Submit clicks the selected Button, or flips the selected Toggle, if that object is active.
        void Update()
        {
            GameObject selected = currentSelectedGameObject;
            if (!Input.GetButtonDown("Submit") || selected == null || !selected.activeInHierarchy) return;
            Button button = selected.GetComponent<Button>();
            Toggle toggle = selected.GetComponent<Toggle>();
            if (button != null) button.onClick.Invoke();
            else if (toggle != null) toggle.isOn = !toggle.isOn;
        }
    }
}

namespace UnityStandardAssets.ImageEffects
{
    using UnityEngine;

    /// <summary>Base of the image effects: makes the material of the effect's shader.</summary>
    public class PostEffectsBase : MonoBehaviour
    {
        protected Material CheckShaderAndCreateMaterial(Shader s, Material m2Create)
        {
            // A null or unsupported shader still yields a new material here; the Standard Assets
            // version returns null and disables the effect in that case.
            return m2Create != null && m2Create.shader == s ? m2Create : new Material(s);
        }
    }
}
