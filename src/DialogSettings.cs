/*
 * Holds a dialog as an ordered list of entries, each typed as text, a character, an answer, hero
 * text or a separator, with optional quest actions. Entry text and answers are looked up through
 * Game.GetString under Quests/ plus the entry ID, with the stored string passed as the second
 * argument. GetItemID parses that ID as a Guid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

public class DialogSettings : BaseSettings
{
    [Serializable]
    public class Item
    {
        public enum ItemType
        {
            Text,
            Character,
            Answer,
            HeroText,
            Separator,
        }

        public ItemType Type;
        public CharacterSettings Character;
        public bool HasAction;
        public List<QuestSettings.QuestAction> Actions;

        [HideInInspector]
        public string ID = string.Empty;

        /// <summary>
        /// The attribute lets data saved under the older public field name Text load into this
        /// private field. The answer field below works the same way.
        /// </summary>
        [FormerlySerializedAs("Text")]
        [SerializeField]
        private string text = string.Empty;

        [FormerlySerializedAs("Answer")]
        [SerializeField]
        private string answer = string.Empty;

        public string Text
        {
            get { return Game.GetString("Quests/" + ID + "_Text", text); }
        }

        public string UnlocalizableText
        {
            get { return text; }
        }

        public string Answer
        {
            get { return Game.GetString("Quests/" + ID + "_Answer", answer); }
        }

        public string UnlocalizableAnswer
        {
            get { return answer; }
        }
    }

    [SerializeField]
    private List<Item> items = new List<Item>();

    public int Count
    {
        get { return items.Count; }
    }

    public Item GetItem(int index)
    {
        return items[index];
    }

    public Guid GetItemID(int index)
    {
        // new Guid throws FormatException when ID does not hold a valid Guid string.
        return new Guid(items[index].ID);
    }
}
