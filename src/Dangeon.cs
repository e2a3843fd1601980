/*
 * Builds the room view for the current building's DangeonModel. Awake creates the controller and
 * registers six highlight templates, each of which gets its own bit flag. Refresh removes all
 * children, creates one room prefab (forest or dungeon) for each non-empty grid cell, and centres
 * the grid. It then links each door to the matching door in the neighbouring room, centres the
 * camera on the current room, spawns the player there, and starts ambient sound and music. Refresh
 * needs Model.CurrentRoom to match a room in the grid, because the camera and the player are
 * placed from CurrentRoom. The template properties expose prefabs to other code, and OnDisable
 * fades out every sound this view may have started.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Dangeon : BaseView {
  [SerializeField]
  private Unit unitTemplate;
  [SerializeField]
  private Player playerTemplate;

  [SerializeField]
  private AttackEffect fireTemplate;

  [SerializeField]
  private GroundTemplateClass groundTemplate;

  [SerializeField]
  private Barrel[] barrels;

  [SerializeField]
  private Texture[] barrelTextures;

  [SerializeField]
  private Barrel[] boxes;

  [SerializeField]
  private Texture[] boxesTextures;

  [SerializeField]
  private HilightTemplateClass hilightTemplate;

  [SerializeField]
  private AttackEffectsClass attackEffects;

  [SerializeField]
  private EffectsClass effects;

  [SerializeField]
  private SpriteRenderer shadowTemplate;

  [SerializeField]
  private Room dangeonRoomTemplate, forestRoomTemplate;

  [SerializeField]
  private SpriteRenderer ambientLight;

  [SerializeField]
  private FlowMessage flowMessageTemplate;

  [SerializeField]
  private Ice iceTemplate;

  [SerializeField]
  private Skull skullTemplate;
  
  /// <summary>
  /// Indexed [x, y] like the model grid, with null where the model has no room. The array is null
  /// until the first Refresh, so the indexer throws before then.
  /// </summary>
  private Room[,] rooms;
  private Color shadowColor = Utils.ParseColor("DABC7DFF");

  public Player Player {get; private set;}
  public Room CurrentRoom {get; set;}
  /// <summary>
  /// Read fresh from Game.Model on each access, so Refresh always builds whatever building is
  /// current.
  /// </summary>
  public DangeonModel Model {
    get {
      return Game.Model.CurrentBuilding.Dangeon;
    }
  }

  /// <summary>
  /// Because of the as-cast, this returns null if the base controller is not a DangeonController.
  /// </summary>
  public DangeonController Controller {
    get {
      return base.Controller as DangeonController;
    }
    set {
      base.Controller = value;
    }
  }

  public Unit UnitTemplate {
    get {
      return unitTemplate;
    }
  }

  public AttackEffect FireTemplate {
    get {
      return fireTemplate;
    }
  }

  public GroundTemplateClass GroundTemplate {
    get {
      return groundTemplate;
    }
  }

  public Barrel[] BarrelTemplates {
    get {
      return barrels;
    }
  }

  public Texture[] BarrelTextures {
    get {
      return barrelTextures;
    }
  }

  public Barrel[] BoxTemplates {
    get {
      return boxes;
    }
  }

  public Texture[] BoxTextures {
    get {
      return boxesTextures;
    }
  }

  public HilightTemplateClass HilightTemplate {
    get {
      return hilightTemplate;
    }
  }

  public AttackEffectsClass AttackEffects {
    get {
      return attackEffects;
    }
  }

  public EffectsClass Effects {
    get {
      return effects;
    }
  }

  public SpriteRenderer ShadowTemplate {
    get {
      return shadowTemplate;
    }
  }

  public FlowMessage FlowMessageTemplate {
    get {
      return flowMessageTemplate;
    }
  }

  public Ice IceTemplate {
    get {
      return iceTemplate;
    }
  }

  public Skull SkullTemplate {
    get {
      return skullTemplate;
    }
  }

  public Color AmbientColor {
    set {
      ambientLight.color = value;
    }
    get {
      return ambientLight.color;
    }
  }

  public Color ShadowColor {
    get {
      return shadowColor;
    }
    set {
      shadowColor = value;
    }
  }
  
  protected override void Awake() {
    base.Awake();
    Controller = new DangeonController(this);
    // The call order sets the flags: Go 1, Player 2, Attack 4, Hit 8, Bow 16, Sword 32. Reordering
    // these calls changes each highlight's flag.
    HilightTemplate.Initialize(HilightTemplate.GoPosition);
    HilightTemplate.Initialize(HilightTemplate.PlayerPosition);
    HilightTemplate.Initialize(HilightTemplate.AttackPosition);
    HilightTemplate.Initialize(HilightTemplate.HitPosition);
    HilightTemplate.Initialize(HilightTemplate.BowIcon);
    HilightTemplate.Initialize(HilightTemplate.SwordIcon);
  }

  public void Clear() {
    Utils.ClearChildren(this);
  }

  public void Refresh() {
    Clear();

    Room dr = dangeonRoomTemplate;
    // Any type other than Forest uses the dungeon room prefab.
    if (Model.Type == DangeonType.Forest) {
      dr = forestRoomTemplate;
    }

    rooms = new Room[Model.Width, Model.Height];
    for (int i = 0; i < Model.Width; i++) {
      for (int j = 0; j < Model.Height; j++) {
        var rModel = Model[i, j];
        if (rModel != null) {
          // A side counts as open when the room sits on the grid edge or the cell beside it is
          // empty. Only horizontal neighbours are checked.
          bool left = false, right = false;
          if (i <= 0 || Model[i - 1, j] == null) {
            left = true;
          }
          if (i >= Model.Width - 1 || Model[i + 1, j] == null) {
            right = true;
          }
          var room = Instantiate(dr);
          room.Init(rModel, left, right);
          room.transform.SetParent(transform, false);
          // Rooms are 11 × 70 = 770 units apart, and the grid is centred on the origin. With Width
          // 3, the x values for i = 0, 1, 2 are −770, 0 and 770; with Width 4, i = 0 gives −1155.
          room.transform.localPosition = new Vector3((-(Model.Width - 1) * 0.5f + i) * 11f * 70f, (-(Model.Height - 1) * 0.5f + j) * 11f * 70f, room.transform.localPosition.z);
          // This compares object identity with the model's current room.
          if (Model.CurrentRoom == room.Model) {
            CurrentRoom = room;
          }
          rooms[i, j] = room;
        }
      }
    }

    // Linking happens in a second pass because a door can point into a room that the first loop
    // had not yet created.
    for (int i = 0; i < Model.Width; i++) {
      for (int j = 0; j < Model.Height; j++) {
        Room fromRoom = rooms[i, j];
        if (fromRoom != null) {
          foreach (var fromDoor in fromRoom.Doors) {
            if (fromDoor.Model.Type == DoorType.Door) {
              // A neighbouring cell outside the grid or without a room leaves the door unlinked.
              var nextRoomPoint = DoorModel.GetNextRoom(fromDoor.Model, new Point(i, j));
              if (nextRoomPoint.x >= 0 && nextRoomPoint.x < Model.Width && nextRoomPoint.y >= 0 && nextRoomPoint.y < Model.Height) {
                var nextRoom = rooms[nextRoomPoint.x, nextRoomPoint.y];
                if (nextRoom != null) {
                  // This is the position the matching door must have in the next room, worked out
                  // from the source room's size.
                  var nextRoomDoorPoint = DoorModel.GetFlippedDoorPoint(fromDoor.Model, fromRoom.Model.Width, fromRoom.Model.Height);
                  foreach (var nextRoomDoor in nextRoom.Doors) {
                    // The first Door-type match wins. Only fromDoor is linked here; the other
                    // direction is handled when the neighbouring room is visited.
                    if (nextRoomDoor.Model.Position == nextRoomDoorPoint && nextRoomDoor.Model.Type == DoorType.Door) {
                      fromDoor.NextDoor = nextRoomDoor;
                      break;
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
      
    // The camera z is set to 0, and only x and y follow the room.
    Game.MainCamera.transform.localPosition = new Vector3(CurrentRoom.transform.localPosition.x, CurrentRoom.transform.localPosition.y, 0f);

    // Hero settings are copied onto the player model before the view is created, so the new Player
    // starts with the current hero.
    Model.Player.UnitSettings = Game.Model.CurrentHero.HeroSettings;
    this.Player = Instantiate(playerTemplate);
    this.Player.Model = Model.Player;
    CurrentRoom.AddPlayer(this.Player);

    Ambient.Play();
    Music.Play();
    // The GUI is refreshed last, after the player exists.
    Game.GUI.Refresh();
  }

  private void OnDisable() {
    // Skipped when Game.Settings is null, because every sound reference comes from it.
    if (Game.Settings != null) {
      MusicController.FadeOut(Game.Settings.Sound.Ambient.Death);
      MusicController.FadeOut(Game.Settings.Sound.Ambient.Win);
      // Death and win ambients are faded as well as this level's sounds, since either may be
      // playing.
      MusicController.FadeOut(this.Ambient);
      MusicController.FadeOut(this.Music);
    }
  }

  /// <summary>
  /// Swaps Warrior and Archer. Any hero other than Warrior switches to Warrior.
  /// </summary>
  public void CheatChangeHero() {
    var hero = Game.Settings.Warrior;
    if (Game.Model.CurrentHero.HeroSettings == Game.Settings.Warrior) {
      hero = Game.Settings.Archer;
    }
    Game.ChangeHero(hero);

    Player.Model.UnitSettings = hero;
    // The old player object is only deactivated, not destroyed, and the new one is given the same
    // Model.Player.
    Player.gameObject.SetActive(false);
    this.Player = Instantiate(playerTemplate);
    this.Player.Model = Model.Player;
    CurrentRoom.AddPlayer(this.Player);

    Game.GUI.HeroDialog.Refresh();
    Game.GUI.ToolsPanel.Refresh();
  }

  /// <summary>
  /// Returns null for an empty cell and throws outside the grid bounds.
  /// </summary>
  public Room this[int x, int y] {
    get {
      return rooms[x, y];
    }
  }

  public SoundInstance Ambient {
    get {
      // Throws for any type other than Dangeon or Forest, which would also break Refresh and
      // OnDisable.
      switch (Model.Type) {
      case DangeonType.Dangeon:
        return Game.Settings.Sound.Ambient.Dangeon;
      case DangeonType.Forest:
        return Game.Settings.Sound.Ambient.Forest;
      default:
        throw new System.Exception();
      }
    }
  }

  public SoundInstance Music {
    get {
      // The same track is used for both dungeon and forest levels.
      return Game.Settings.Sound.Music.Dangeon;
    }
  }

  /// <summary>
  /// Enumerates only the highlights passed to Initialize, in the order they were registered.
  /// </summary>
  [Serializable]
  public class HilightTemplateClass : IEnumerable<DangeonHilight> {
    [SerializeField]
    private DangeonHilight goPosition, playerPosition, hitPosition, attackPosition, bowIcon, swordIcon;

    private List<DangeonHilight> list = new List<DangeonHilight>();

    /// <summary>
    /// The flag the next registered highlight will get; it doubles after each registration.
    /// </summary>
    private int lastFlag = 1;

    public DangeonHilight GoPosition {
      get {
        return goPosition;
      }
    }

    public DangeonHilight PlayerPosition {
      get {
        return playerPosition;
      }
    }

    public DangeonHilight HitPosition {
      get {
        return hitPosition;
      }
    }

    public DangeonHilight AttackPosition {
      get {
        return attackPosition;
      }
    }

    public DangeonHilight BowIcon {
      get {
        return bowIcon;
      }
    }

    public DangeonHilight SwordIcon {
      get {
        return swordIcon;
      }
    }

    public void Initialize(DangeonHilight obj) {
      // At most 31 highlights are registered, so the flags stay within 1 to 2^30 and never reach
      // the int sign bit. Registering the same object twice gives it a new flag and lists it
      // twice.
      if (list.Count > 30) {
        return;
      }
      obj.Flag = lastFlag;
      lastFlag = lastFlag * 2;
      list.Add(obj);
    }

    public IEnumerator<DangeonHilight> GetEnumerator() {
      return list.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return list.GetEnumerator();
    }
  }

  [Serializable]
  public class ListTemplate<T> {
    [SerializeField]
    private T[] items;

    public int Length {
      get {
        return items.Length;
      }
    }
    
    public T this[int index] {
      get {
        return items[index];
      }
    }
  }

  [Serializable]
  public class ListTemplateSprite : ListTemplate<Sprite> {
  }

  [Serializable]
  public class GroundTemplateClass {
    public GameObject Ground;
    /// <summary>
    /// Each entry is its own sprite list, which makes this a jagged set of lava sprites.
    /// </summary>
    public ListTemplateSprite[] Lava;
    public Sprite[] Grass;
  } 

  [Serializable]
  public class AttackEffectsClass {
    public AttackEffect FireCircle, FireCircleBig, Lightning;
  }

  [Serializable]
  public class EffectsClass {
    public ParticleSystem Health;
  }
}
