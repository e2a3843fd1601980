/*
 * Purchase dialog whose static IsBuying flag is raised by Open and cleared when the dialog closes,
 * so other code can tell the purchase screen is up. Update slides and fades in a character image
 * once the dialog itself is fully visible, and fades a waiting overlay according to whether it
 * blocks raycasts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BuyDialog: Dialog
{
	#region public
	public static bool IsBuying
	{
		get
		{
			return isBuying;
		}
	}
	
	public void Open()
	{
		Open(null);
	}

	public void Open(System.Action afterBuy)
	{
		isBuying = true;
		this.afterBuy = afterBuy;
		base.Open();
	}
	#endregion
	
	#region protected
	protected override void Awake()
	{
		base.Awake();
		buy.onClick.AddListener(OnBuyClick);
		restore.onClick.AddListener(OnRestoreClick);
		close.onClick.AddListener(Close);
		// The layout position is saved so each frame's slide offset is applied to it instead of
		// accumulating.
		characterPosition = character.rectTransform.anchoredPosition;
		dialogCanvas = GetComponent<CanvasGroup>();
	}

	protected override void OnOpening ()
	{
		base.OnOpening();
		characterAlpha = 0f;
		character.gameObject.SetActive(true);
		Utils.SetAlpha(character, characterAlpha);
		waiting.alpha = 0f;
		waiting.blocksRaycasts = false;
	}

	protected override void OnClosed()
	{
		base.OnClosed();
		afterBuy = null;
		character.gameObject.SetActive(false);
		isBuying = false;
	}
	protected override void Update()
	{
		base.Update();

		if (IsOpen)
		{
			// The character waits for the dialog to finish fading in, then takes 0.35 s to reach
			// full alpha; while closed it follows the dialog's alpha.
			if (dialogCanvas.alpha == 1)
			{
				characterAlpha = Mathf.Min(1, characterAlpha + Time.deltaTime / 0.35f);
			}
		}
		else
		{
			characterAlpha = dialogCanvas.alpha;
		}
		// At alpha 0 the character sits 25 units left of its saved x; at 1 it is back on it.
		character.rectTransform.anchoredPosition = new Vector2(Utils.Serp(-25f, 0f, characterAlpha) + characterPosition.x, character.rectTransform.anchoredPosition.y);
		Utils.SetAlpha(character, Utils.SerpInv(characterAlpha));
		
		if (waiting.blocksRaycasts)
		{
			waiting.alpha = Mathf.Min(1, waiting.alpha + Time.deltaTime / 0.35f);
		}
		else
		{
			waiting.alpha = Mathf.Max(0, waiting.alpha - Time.deltaTime / 0.35f);
		}
	}
	#endregion
	
	#region private
	[SerializeField]
	private Button buy;
	[SerializeField]
	private Button restore;
	[SerializeField]
	private Button close;
	[SerializeField]
	private Image character;
	[SerializeField]
	private CanvasGroup waiting;
	[NonSerialized]
	private static bool isBuying = false;

	private float characterAlpha;
	private Vector2 characterPosition = new Vector3(0, 0);
	private CanvasGroup dialogCanvas;
	private System.Action afterBuy;

	private void OnBuyClick()
	{
		
	}
	
	private void OnRestoreClick()
	{
		
	}
	#endregion
}
