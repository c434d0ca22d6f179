/*
 * Stand-in for the Unity engine's UI (UnityEngine.UI): texts, images and buttons, with what the
 * scripts read of their rect transform and canvas renderer.
 */
using System;

namespace UnityEngine
{
    public class RectTransform
    {
        public Vector2 anchoredPosition;
    }

    public class CanvasRenderer
    {
        float alpha = 1f;
        public void SetAlpha(float value) => alpha = value;
        public float GetAlpha() => alpha;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public RectTransform rectTransform = new RectTransform();
        public CanvasRenderer canvasRenderer = new CanvasRenderer();
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic { }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            Action calls;
            public void AddListener(Action call) => calls += call;
            public void Invoke() => calls?.Invoke();
        }
    }
}
