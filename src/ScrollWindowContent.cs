/*
 * Holds the close, drop and handle sprites for each scroll colour, set in the inspector, and
 * returns the set for a requested colour.
 */
using UnityEngine;

public class ScrollWindowContent : GameBehaviour
{
    #region Nested classes
    [System.Serializable]
    public class Color
    {
        [SerializeField]
        private ScrollSettings.ColorType color;
        [SerializeField]
        private Sprite closeButtonSprite;
        [SerializeField]
        private Sprite dropButtonSprite;
        [SerializeField]
        private Sprite handleSprite;

        public ScrollSettings.ColorType ColorType { get { return color; } }
        public Sprite CloseButtonSprite { get { return closeButtonSprite; } }
        public Sprite DropButtonSprite { get { return dropButtonSprite; } }
        public Sprite HandleSprite { get { return handleSprite; } }
    }
    #endregion
    #region Properties
    [SerializeField]
    private ScrollWindowContent.Color[] content;
    #endregion
    #region Public methods
    /// <summary>
    /// Returns the first entry whose colour matches, or null if none does, in which case the window
    /// keeps its current sprites.
    /// </summary>
    public ScrollWindowContent.Color GetContent(ScrollSettings.ColorType color)
    {
        foreach(Color c in content)
        {
            if(c.ColorType == color)
            {
                return c;
            }
        }
        return null;
    }
    #endregion
}
