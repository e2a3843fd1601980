/*
 * Plays an intro comic and then loads scene 2. LoadComics stores a requested comic and loads scene
 * 3, and Awake builds that comic or the default one, restyles its subtitle texts and clears the
 * request. On a new game the animation waits until the language dialog and then the difficulty
 * dialog close. Update then fades the black overlay, handles clicks that skip or end the comic,
 * and starts the next scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Comics : GameBehaviour
{
	[RuntimeStatic] private static ComicsSettings loadComics = null;

	[SerializeField] private ComicsSettings defaultComics;
	[SerializeField] private SpriteRenderer subs;
	[SerializeField] private LanguageDialog language;
	[SerializeField] private ComplexityDialog complexity;
	[SerializeField] private Image black;
	[SerializeField] private Transform comicsContainer;

	private Text[] texts;
	private float hideSubsDelay;
	private bool isEnd;
	private AsyncOperation loadingProgress;
	private SoundInstance music;
	private Animator animator;
	private ComicsIntervals comicsIntervals;
	private bool isWaitForLanguage;

	/// <summary>
	/// A call made while a request is pending is ignored, and a null comic loads no scene.
	/// </summary>
	public static void LoadComics(ComicsSettings comics)
	{
		if(loadComics != null) { return; }

		loadComics = comics;
		if(loadComics == null) { return; }

		Loading.LoadScene(3);
	}

	protected override void Awake ()
	{
		base.Awake();

		Utils.SetAlpha(subs, 0.0f);

		animator = null;
		texts = new Text[0];
		comicsIntervals = null;

		ComicsSettings comics = loadComics;
		if(comics == null)
		{
			comics = defaultComics; 
		}

		if(comics != null)
		{
			GameObject comicsObject = comics.Comics.Load();

			if(comicsObject != null)
			{
				Utils.ClearChildren(comicsContainer.transform);
				comicsObject.transform.SetParent(comicsContainer, false);

				animator = comicsObject.GetComponent<Animator>();
				if(animator == null)
				{
					animator = comicsObject.GetComponentInChildren<Animator>();
				}

				texts = comicsObject.GetComponentsInChildren<Text>();
				foreach(Text text in texts)
				{
					Outline outline = text.GetComponent<Outline>();
					if(outline == null)
					{
						outline = text.gameObject.AddComponent<Outline>();
					}
					outline.effectColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);

					// Every subtitle text is pinned to a bottom strip 117 units tall, inset 50
					// units on each side, and shrinks from size 30 to fit.
					text.fontSize = 30;
					text.alignment = TextAnchor.MiddleCenter;

					text.resizeTextMaxSize = text.fontSize;
					text.resizeTextMinSize = 1;
					text.resizeTextForBestFit = true;

					RectTransform rect = text.GetComponent<RectTransform>();
					rect.anchorMax = new Vector2(1.0f, 0.0f);
					rect.anchorMin = new Vector2(0.0f, 0.0f);
					rect.offsetMax = new Vector2(-50, 117);
					rect.offsetMin = new Vector2(50, 0);
					rect.anchoredPosition3D = new Vector3(50, 0.0f, 0.0f);
					rect.pivot = new Vector2(0.0f, 0.0f);
				}

				CanvasScaler[] canvasScalers = comicsObject.GetComponentsInChildren<CanvasScaler>();
				foreach(CanvasScaler canvasScaler in canvasScalers)
				{
					// Expand keeps the whole reference canvas visible at any aspect ratio.
					canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
				}

				comicsIntervals = comicsObject.GetComponent<ComicsIntervals>();
			}

			music = comics.Music;

			// Clearing the request lets a later LoadComics call be accepted.
			loadComics = null;
		}

		Utils.SetAlpha(black, 1.0f);

		if(Game.IsNewGame)
		{
			if(animator != null)
			{
				animator.speed = 0.0f;
			}
			language.AfterClose = () => 
			{
				complexity.Open();
			};
			language.Open();
			isWaitForLanguage = true;
		}
		else if(music != null)
		{
			music.Play();
		}
	}

	private void OnDisable()
	{
		if(music != null)
		{
			MusicController.FadeOut(music);
		}
	}

	protected override void Update ()
	{
		base.Update();

		// A finished first-layer state stops the comic before any resume can happen in the same
		// frame.
		if(animator != null && animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
		{
			animator.speed = 0.0f;
			isEnd = true;
		}
		else if(isWaitForLanguage && Dialog.OpenDialogs.Count == 0)
		{
			if(music != null) music.Play();

			isWaitForLanguage = false;

			if(animator != null) animator.speed = 1.0f;
		}

		if(black != null && !isWaitForLanguage)
		{
			if(isEnd)
			{
				Utils.IncraseAlpha(black, 0.5f);
			}
			else
			{
				Utils.DecraseAlpha(black, 0.5f);
			}
		}

		if(isEnd)
		{
			// The next scene loads once the overlay is fully opaque, or at once when there is no
			// overlay.
			if(black == null || black.color.a == 1.0f)
			{
				if(loadingProgress == null)
				{
					Loading.LoadScene(2);
				}
			}
		}

		// A click with no dialog open jumps to the first interval mark later than the current time
		// into the state and hides the subtitles. For example, with marks [4, 9, 15] at 6 seconds,
		// it jumps to 9. Past the last mark, or when there is no intervals component, the comic
		// ends.
		if(Dialog.OpenDialogs.Count == 0 && Input.GetKeyUp(KeyCode.Mouse0))
		{
			if(comicsIntervals != null)
			{
				if(comicsIntervals.Intervals != null)
				{
					AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
					float normalizedTime = info.normalizedTime * info.length;
					bool hasInterval = false;
					for(int i = 0 ; i < comicsIntervals.Intervals.Length ; ++i)
					{
						if(normalizedTime < comicsIntervals.Intervals[i])
						{
							animator.CrossFade(info.shortNameHash, 0.0f, 0, comicsIntervals.Intervals[i] / info.length);
							Utils.SetAlpha(subs, 0.0f);

							hasInterval = true;
							break;
						}
					}

					if(!hasInterval)
					{
						isEnd = true;
					}
				}
			}
			else
			{
				isEnd = true;
			}
		}
	}

	private void LateUpdate()
	{
		float alpha = 0.0f;
		foreach(Text text in texts) 
		{
			alpha = Mathf.Max(alpha, text.color.a);
		}

		if(alpha > 0.0f)
		{
			Utils.SetAlpha(subs, Mathf.Max(Utils.GetAlpha(subs), alpha * 0.5f));
			// The backing is held at half the brightest text alpha or more. Once 0.25 seconds pass
			// with no visible text, it fades by one unit per second.
			hideSubsDelay = 0.25f;
		}
		else
		{
			hideSubsDelay -= Time.deltaTime;
			if(hideSubsDelay <= 0.0f)
			{
				Utils.SetAlpha(subs, Mathf.Max(0.0f, Utils.GetAlpha(subs) - Time.deltaTime));
			}
		}
	}
}
