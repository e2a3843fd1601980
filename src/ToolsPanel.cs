/*
 * Keeps a row of tool slots in step with the current hero. Awake gathers the active child slot
 * components in child order and numbers them, Refresh copies the hero's ToolItems into them by
 * index and locks the rest, and UpdateCount labels stacks. Update repositions the panel each
 * frame: in the village it docks beside the hero dialog and mirrors that dialog's visibility, and
 * elsewhere it is pinned to the right screen edge. GetSlot, GetFreeSlot and the indexer let other
 * code find slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ToolsPanel : GameBehaviour {
    private RectTransform rectTransform;
    private CanvasGroup heroDialogCanvas;
    private CanvasGroup canvas;
    /// <summary>
    /// Slots in child order; each slot's Index equals its position in this list.
    /// </summary>
    private List<HeroDialogSlot> items = new List<HeroDialogSlot>();

    public ToolsPanel() {
    }

    protected override void Awake() {
        base.Awake();

        for (int i = 0; i < transform.childCount; ++i) {
            HeroDialogSlot item = transform.GetChild(i).GetComponent<HeroDialogSlot>();
            if (item != null) {
                // Inactive children are skipped and get no index, so the indices stay contiguous.
                if (item.gameObject.activeSelf) {
                    item.Type = HeroDialogSlot.SlotType.Tool;
                    item.Index = items.Count;
                    items.Add(item);
                }
            }
        }
    }
    protected override void Start() {
        base.Start();

        rectTransform = GetComponent<RectTransform>();
        canvas = GetComponent<CanvasGroup>();

        heroDialogCanvas = Game.GUI.HeroDialog.GetComponent<CanvasGroup>();

        Refresh();
    }
    public void Refresh() {
        for (int i = 0; i < items.Count; ++i) {
            HeroDialogSlot item = items[i];

            if (i < Game.Model.CurrentHero.ToolItems.Count) {
                item.ItemModel = Game.Model.CurrentHero.ToolItems[i];
            } else {
                item.ItemModel = null;
            }

            // Example: 3 tool items and 5 slots leave slots 3 and 4 empty and locked.
            item.IsLocked = i >= Game.Model.CurrentHero.ToolItems.Count;
        }
        UpdateCount();
    }
	public void UpdateCount() {
		for (int i = 0; i < items.Count; ++i) {
			HeroDialogSlot item = items[i];
			
			item.CountText = string.Empty;
			
			if (item.ItemModel != null) {
				// Only the first slot holding a given ItemSettings shows a count; later slots with
				// the same settings stay blank.
				bool first = true;
				for (int j = 0; j < i; ++j) {
					if (items[j].ItemModel != null) {
						if (items[j].ItemModel.ItemSettings == item.ItemModel.ItemSettings) {
							first = false;
							break;
						}
					}
				}
				
				if (first) {
					int count = 0;
					
					foreach (ItemModel model in Game.Model.CurrentHero.BagItems) {
						if (model != null) {
							if (model.ItemSettings == item.ItemModel.ItemSettings) {
								count++;
							}
						}
					}
					
					foreach (ItemModel model in Game.Model.CurrentHero.HeroItems) {
						if (model != null) {
							if (model.ItemSettings == item.ItemModel.ItemSettings) {
								count++;
							}
						}
					}
					
					foreach (ItemModel model in Game.Model.CurrentHero.ToolItems) {
						if (model != null) {
							if (model.ItemSettings == item.ItemModel.ItemSettings) {
								count++;
							}
						}
					}
					
					// Removes every tool match except this slot's own model, so the total becomes
					// bag matches plus hero matches plus this one. Example: two matching bag items
					// and matching tools in slots 0 and 2 give 2 + 0 + 2 - 1 = 3, shown on slot 0
					// only.
					foreach (ItemModel model in Game.Model.CurrentHero.ToolItems) {
						if (model != null) {
							if (model.ItemSettings == item.ItemModel.ItemSettings) {
								if (model != item.ItemModel) {
									count--;
								}
							}
						}
					}
					
					// A single item shows no number.
					if (count > 1) {
						item.CountText = count.ToString();
					}
				}
			}
		}
	}

    public HeroDialogSlot GetSlot(ItemModel item) {
        foreach (HeroDialogSlot slot in items) {
            if (slot.ItemModel != null) {
                if (item != null) {
                    // Matches by Guid rather than by reference; a null item finds nothing.
                    if (slot.ItemModel.Guid == item.Guid) {
                        return slot;
                    }
                }
            }
        }
        return null;
    }
    public HeroDialogSlot GetFreeSlot() {
        foreach (HeroDialogSlot slot in items) {
			// Locked slots are skipped, so the result is the first empty slot within the hero's
			// tool count, or null.
			if (!slot.IsLocked) {
				if (slot.ItemModel == null) {
					return slot;
				}
			}
        }
        return null;
    }

    protected override void Update() {
        base.Update();

        if (Game.IsVillage) {
            rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
            rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
            // Centre anchors make this x an offset from the parent's centre, keeping the panel 402
            // units right of the hero dialog's local x.
            rectTransform.anchoredPosition = new Vector3(Game.GUI.HeroDialog.transform.localPosition.x + 402, rectTransform.anchoredPosition.y);

            // Visible and clickable only while the dialog is in shop or inventory mode, and then
            // fading along with it.
            if (Game.GUI.HeroDialog.Type == HeroDialog.HeroDialogType.Shop || Game.GUI.HeroDialog.Type == HeroDialog.HeroDialogType.Inventory) {
                canvas.alpha = heroDialogCanvas.alpha;
                canvas.blocksRaycasts = heroDialogCanvas.blocksRaycasts;
            } else {
                canvas.alpha = 0;
                canvas.blocksRaycasts = false;
            }
        } else {
            rectTransform.anchorMin = new Vector2(1.0f, 0.5f);
            rectTransform.anchorMax = new Vector2(1.0f, 0.5f);
            rectTransform.anchoredPosition = new Vector3(0f, rectTransform.anchoredPosition.y);

            canvas.alpha = 1;
            canvas.blocksRaycasts = true;
        }

		// Slot contents follow the panel's alpha every frame.
		foreach (HeroDialogSlot slot in items) {
			slot.ItemAlpha = canvas.alpha;
		}
    }

    public int Length {
        get { return items.Count; }
    }
    public HeroDialogSlot this[int index] {
        get { return items[index]; }
    }
}
