/*
 * Pairs a quest item's sprite with its localized name. Quest goals and the add and remove quest
 * item actions refer to this asset.
 */
using System.Xml.Serialization;
using I2.Loc;
using UnityEngine;

public class QuestItemSettings : BaseSettings
{
    public Sprite Image;

    public LocalizedString Name;
}
