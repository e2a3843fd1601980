/*
 * Configures a village character: a localized name, portraits and their placement in shop and
 * quest dialogs, item, rarity and scroll chance tables, workshop and bank flags, and a set of
 * default phrases. GetRandomDefaultPhrase hands out phrases without repeats. It uses a private
 * index pool, refills it with every phrase index once it is empty, and removes the index it picks
 * on each call.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;

public class CharacterSettings : BaseSettings
{
    [Serializable]
    public class CharacterDefaultPhrase
    {
        public string[] Answer;

        public string Text = string.Empty;

        /// <summary>
        /// Picks one entry uniformly from Answer, or returns the literal OK when the array is
        /// empty.
        /// </summary>
        public string GetRandomAnswer()
        {
            if (Answer.Length == 0)
                return "OK";

            return Answer[Utils.Random.Next(0, Answer.Length)];
        }
    }

    public LocalizedString Name;

    [SerializeField]
    private Sprite bigImage;

    [SerializeField]
    private Sprite smallImage;

    [SerializeField]
    private Sprite villageImage;

    [SerializeField]
    private Vector2 shopImagePosition;

    [SerializeField]
    private Vector2 questDialogImagePosition;

    [SerializeField]
    private CharacterDefaultPhrase[] defaultPhrase;

    [SerializeField]
    private ItemChanceSettings[] itemChances;

    [SerializeField]
    private RarityChanceSettings[] rarityChances;

    [SerializeField]
    private ScrollChanceSettings[] scrollChances;

    [SerializeField]
    private bool isWorkShop;

    [SerializeField]
    private bool isBank;

    /// <summary>
    /// These are the defaultPhrase indexes not yet handed out in the current round. The field is
    /// private and not marked SerializeField, so Unity does not save it and it lives only in
    /// memory.
    /// </summary>
    List<int> phrases = new List<int>();

    public Sprite BigImage
    {
        get { return bigImage; }
    }

    public Sprite SmallImage
    {
        get { return smallImage; }
    }

    public Sprite VillageImage
    {
        get { return villageImage; }
    }

    public Vector2 ShopImagePosition
    {
        get { return shopImagePosition; }
    }

    public Vector2 QuestDialogImagePosition
    {
        get { return questDialogImagePosition; }
    }

    public ItemChanceSettings[] ItemChances
    {
        get { return itemChances; }
    }

    public RarityChanceSettings[] RarityChances
    {
        get { return rarityChances; }
    }

    public ScrollChanceSettings[] ScrollChances
    {
        get { return scrollChances; }
    }

    public bool IsWorkshop
    {
        get { return isWorkShop; }
    }

    public bool IsBank
    {
        get { return isBank; }
    }

    public CharacterDefaultPhrase GetRandomDefaultPhrase()
    {
        if (phrases.Count == 0)
        {
            for (int i = 0; i < defaultPhrase.Length; i++)
            {
                phrases.Add(i);
            }
        }

        // With three phrases the pool fills with 0, 1 and 2. Picking slot 1 returns phrase 1 and
        // leaves 0 and 2, so the next two calls return those before the pool refills.
        int index = Utils.Random.Next(0, phrases.Count);
        CharacterDefaultPhrase phrase = defaultPhrase[phrases[index]];
        phrases.RemoveAt(index);
        return phrase;
    }
}
