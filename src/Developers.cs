/*
 * Credits dialog whose text scrolls upward at 50 units per second and starts over from the top.
 */
using UnityEngine;
using UnityEngine.UI;

public class Developers : Dialog
{

    [SerializeField]
    private RectTransform scroll;
    [SerializeField]
    private RectTransform content;
    [SerializeField]
    private Text text;
    [SerializeField]
    private Button close;

    protected override void OnOpening()
    {
        base.OnOpening();

        // The content height is the text's height plus two viewport heights. Example: text 1000
        // and viewport 400 give 1800, and Update wraps the scroll back to 0 at 1400.
        content.sizeDelta = new Vector2(content.sizeDelta.x, text.preferredHeight + scroll.rect.height *2);
        content.anchoredPosition = new Vector2(content.anchoredPosition.x, 0f);

        close.onClick.AddListener(Close);
    }

    protected override void Update()
    {
        base.Update();
        content.anchoredPosition = new Vector2(content.anchoredPosition.x, content.anchoredPosition.y + Time.deltaTime * 50);
        if (content.anchoredPosition.y >= text.preferredHeight + scroll.rect.height)
        {
            content.anchoredPosition = new Vector2(content.anchoredPosition.x, 0f);
        }
    }

}
