// Stand-in for the Light2D plug-in: light and light-obstacle sprites and the lighting system as
// components that only hold their settings (nothing is rendered); turning the lights on or off logs.
using UnityEngine;

namespace Light2D
{
    public enum LightShape { Point, Line }

    public class CustomSprite : MonoBehaviour
    {
        public Color Color = new Color(1f, 1f, 1f, 1f);
        public Sprite Sprite;
        public Material Material;
        public int SortingOrder;
    }

    public class LightSprite : CustomSprite
    {
        public Vector3 LightOrigin;
        public LightShape Shape;
    }

    public class LightObstacleSprite : CustomSprite { }

    public class LightingSystem : MonoBehaviour
    {
        public int RenderLightSourceCount;
        public int RenderAmbientLightCount;
        bool renderLight = true;
        public bool RenderLight
        {
            get { return renderLight; }
            set { if (value != renderLight) Debug.Log("Light: render light " + value); renderLight = value; }
        }
    }
}
