/*
 * Shows a quest item in a non-interactive slot, and clicking it only displays the
 * no-room-for-quest-item message. Model and ItemAlpha pass straight through to the slot, which
 * lets CoinsPath item flights cross-fade it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComplateQuestItem : DynamicBehaviour
{

    [SerializeField]
    private HeroDialogSlot slot;

    protected override void Awake()
    {
        base.Awake();

        slot.Type = HeroDialogSlot.SlotType.NonInteractive;
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        Game.GUI.Message.ShowMessage(Strings.Messages.NoPlaceForQuestItem, 0f);
    }

    public ItemModel Model
    {
        get
        {
            return slot.ItemModel;
        }
        set
        {
            slot.ItemModel = value;
        }
    }

    public float ItemAlpha
    {
        get
        {
            return slot.ItemAlpha;
        }
        set
        {
            slot.ItemAlpha = value;
        }
    }
}
