/*
 * One tutorial step: text, a target for the arrow or pointer (field cell, GUI element, village
 * object or inventory item type), highlight and window placement, a speaking character, and
 * quest-style conditions and actions. Getters convert values entered in the editor into game
 * coordinates. HasChanged starts true and is set again whenever the inspector validates the asset.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialSettings : BaseSettings
{
  public enum Anchor
  {
    Arrow,
    ScreenCenter,      
    ScreenLeftTop,
    ScreenRightTop,
    ScreenRightBottom,
    ScreenLeftBottom,
  }

  public enum TutorialObject
  {
    None,	
    FieldCell,
    GuiObject,
    VillageObject
  }

  public enum GuiObjects
  {
    LevelComplateContinue,
  	LevelUpHealth,
  	LevelUpApply,
    HealthBottle,
    HeroButton,
    ItemInHeroDialog,
    ItemDialogClose,
    TurnsCount,
    RepairItem,
    RepairButton
  }

  public enum VillageObjects
  {
    BuildingBuble, // Пузыри песочного домика
    Forest,        // Арка леса
    Dangeon,       // Арка же подземелья
    Workshop       // Меч и молоток здание
  }

  [SerializeField]
  private string text = string.Empty;

  [SerializeField]
  private TutorialObject arrowObject;

  /// <summary>
  /// cellX is used as entered; cellY is flipped by the Cell getter.
  /// </summary>
  [SerializeField]
  private int cellX;

  [SerializeField]
  private int cellY;

  [SerializeField]
  private GuiObjects guiObject;

  [SerializeField]
  private VillageObjects villageObject;

  /// <summary>
  /// Тип предмета в инвентаре героя который будет указывать стрелка
  /// </summary>
  [SerializeField]
  private ItemSettings itemType;

  /// <summary>
  /// Stored with y as entered; the ArrowOffset getter negates it, so (5, 20) reads as (5, -20).
  /// </summary>
  [SerializeField]
  private Vector2 arrowOffset = new Vector2(0, 0);

  /// <summary>
  /// Если не указываеть ненулевое значение то будет подсвечен только указанный объект. Если ненулевое то лучка будет наружу
  /// </summary>
  [SerializeField]
  private Vector2 lightOffset = new Vector2(0, 0);

  [SerializeField]
  private Vector2 lightScale = new Vector2(1, 1);

  /// <summary>
  /// The WindowPosition getter negates y in the same way as ArrowOffset.
  /// </summary>
  [SerializeField]
  private Vector2 windowPosition = new Vector2(0, 0);

  /// <summary>
  /// True - указатель False - стрелка
  /// </summary>
  [SerializeField]
  private bool isPointer;

  [SerializeField]
  private float arrowAngle;

  [SerializeField]
  private Anchor windowAnchor;

  [SerializeField]
  private CharacterSettings character;

  /// <summary>
  /// Conditions and Actions return these lists directly, so changes made through the getters alter
  /// the asset's data.
  /// </summary>
  [SerializeField]
  private List<QuestSettings.QuestCondition> conditions = new List<QuestSettings.QuestCondition>();

  [SerializeField]
  private List<QuestSettings.QuestAction> actions = new List<QuestSettings.QuestAction>();

  /// <summary>
  /// Not serialized, so it is true again after every load; OnValidate, which Unity calls when
  /// values change in the editor, also sets it.
  /// </summary>
  [System.NonSerialized]
  public bool HasChanged = true;

  private void OnValidate()
  {
    HasChanged = true;
  }

  /// <summary>
  /// Looks up the localized string under Tutorials/&lt;Guid&gt;_Text, passing the raw text as the
  /// second argument.
  /// </summary>
  public string Text{ get { return Game.GetString("Tutorials/" + GetID() + "_Text", text); } }
  public string UnlocalizableText { get { return text; } }
  public TutorialObject ArrowObject { get { return arrowObject; } }
  /// <summary>
  /// Flips the row index: 11 - cellY - 1 equals 10 - cellY, so cellY 0 becomes row 10 and cellY 10
  /// becomes row 0.
  /// </summary>
  public Point Cell { get { return new Point(cellX, 11 - cellY - 1); } } // пересчитаем координаты для левого нижнего угла
  public GuiObjects GuiObject { get { return guiObject; } }
  public VillageObjects VillageObject { get { return villageObject; } }
  public ItemSettings ItemType { get { return itemType; } }
  public bool IsPointer { get { return isPointer; } }

  /// <summary>
  /// Смещение стрелки относительно перового угла выделяемой сетки (GUI и Ячейки)
  /// </summary>
  public Vector2 ArrowOffset { get { return new Vector2(arrowOffset.x, -arrowOffset.y); } }

  public float ArrowAngle { get { return arrowAngle; } }

  public Vector2 LightOffset { get { return lightOffset; } }

  public Vector2 LightScale { get { return lightScale; } }

  /// <summary>
  /// Смещение всплывающего объекта с текстом
  /// </summary>
  public Vector2 WindowPosition { get { return new Vector2(windowPosition.x, -windowPosition.y); } }

  public Anchor WindowAnchor { get { return windowAnchor; } }

  /// <summary>
  /// Персонаж
  /// </summary>
  public CharacterSettings Character { get { return character; } }

  public List<QuestSettings.QuestCondition> Conditions { get { return conditions; } }

  public List<QuestSettings.QuestAction> Actions { get { return actions; } }
}
