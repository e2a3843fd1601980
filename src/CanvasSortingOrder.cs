using UnityEngine;

public class CanvasSortingOrder : GameBehaviour
{
	#region public
    public int OrderInLayer
    {
        get { return orderInLayer; }
        set
        {
            if (value != orderInLayer)
            {
                orderInLayer = value;
				parent.SetParent(Game.GUI.GetCanvas(orderInLayer).transform);
            }
        }
    }
	#endregion
	
	#region protected
	protected override void Start()
	{
		base.Start();

		originalParent = transform.parent.GetComponent<RectTransform>();
		originalCanvas = transform.GetComponentInParent<CanvasGroup>();
		GameObject g = new GameObject(originalParent.name);
		parent = g.AddComponent<RectTransform>();
		if (originalCanvas!=null) canvas = g.AddComponent<CanvasGroup>();
		parent.SetParent(Game.GUI.GetCanvas(orderInLayer).transform, true);
		originalParent.position += new Vector3(1, 1, 1);
		originalParent.position += new Vector3(-1, -1, -1);

		LateUpdate();
		transform.SetParent(parent, false);
	}

	private void LateUpdate()
	{
		// Once the original parent is destroyed, this object is destroyed along with it.
		if (originalParent == null)
		{
			Destroy(gameObject);
			Destroy(parent.gameObject);
			return;
		}
		if (originalCanvas!=null)
		{
			canvas.alpha = originalCanvas.alpha;
			canvas.interactable = originalCanvas.interactable;
			canvas.blocksRaycasts = originalCanvas.blocksRaycasts;
			canvas.ignoreParentGroups = originalCanvas.ignoreParentGroups;
		}
		parent.position = originalParent.position;
		parent.rotation = originalParent.rotation;
		parent.localScale = originalParent.lossyScale;
		parent.sizeDelta = originalParent.rect.size;
	}
	#endregion
	
	#region private
    [SerializeField]
    private int orderInLayer;
    private RectTransform originalParent;
	private RectTransform parent;
	private CanvasGroup originalCanvas;
	private CanvasGroup canvas;
	#endregion
}
