/*
 * Turns a RoomModel into scene objects under this room's transform, then serves as the room's
 * runtime view. Init must run first. It builds doors, enemies, walls, edge rocks, ground tiles
 * with their ambient lights, torches, items, barrels or boxes and skulls, sets the dungeon's
 * colours, and creates the highlight matrix. Objects built from the model pass through
 * CreateDangeonObject or AddObject into InitObject, which maps a logical cell to local coordinates
 * with GetBlockPosition and scales by BlockSize over a size argument. During play, SetHilight sets
 * per-cell bits that LateUpdate turns into pooled highlight objects and clears each frame, while
 * AddPlayer and RemovePlayer wake or hide enemies and ground lights.
 */
using System.Collections.Generic;
using UnityEngine;

public class Room : BaseView
{
    /// <summary>
    /// Width in local units of one grid cell. GetBlockPosition multiplies by it, and InitObject
    /// divides it by a size argument to get the scale.
    /// </summary>
    public const float BlockSize = 70f;

    /// <summary>
    /// Prefab slots assigned in the inspector for doors, stairs, walls, edge rocks and wall decor
    /// sprites.
    /// </summary>
    [System.Serializable]
    private class WallTemplateClass
    {
        public Block Wall;
        public Block WallSide;
        public Block WallLine;
        public Block WallOne;
        public Block Stairs;
        public Block DoorFront;
        public Block DoorLeft;
        public Block DoorRight;
        public Block DoorBack;
        public GameObject RockSide;
        public GameObject RockTop;
        /// <summary>
        /// Decor[0] to Decor[3] are picked directly by the Stone, Snag, Stump and
        /// StumpWithMushrooms settings; Unknown walls index it modulo its length.
        /// </summary>
        public Sprite[] Decor;
    }

    /// <summary>
    /// Torch prefabs, one per TorchOrientation that Init handles.
    /// </summary>
    [System.Serializable]
    private class ElementsTemplateClass
    {
        public Torch TorchLeft;
        public Torch TorchRight;
        public Torch TorchTop;
        public Torch TorchBottom;
    }

    [SerializeField] private WallTemplateClass wallTemplate;
    [SerializeField] private ElementsTemplateClass elementsTemplate;

    private Player player;
    /// <summary>
    /// Per-cell bitmask of highlight flags, sized Model.Width by Model.Height at the end of Init.
    /// SetHilight ORs bits into it, and LateUpdate consumes and zeroes them every frame.
    /// </summary>
    private int[,] hilightMatrix;

    private List<Torch> torches = new List<Torch>();
    /// <summary>
    /// Ambient light effect of each ground tile, kept off until AddPlayer and switched off again by
    /// RemovePlayer.
    /// </summary>
    private List<AmbientLightEffect> lights = new List<AmbientLightEffect>();

    public List<Unit> Enemies { get; private set; }
    public List<Barrel> Barrels { get; private set; }
    public List<Door> Doors { get; private set; }
    /// <summary>
    /// Pool of highlight objects that AddHilight creates and reuses by position and flag; entries
    /// are never removed from it.
    /// </summary>
    private List<DangeonHilight> hilights = new List<DangeonHilight>();

    /// <summary>
    /// Null when the base model is not a RoomModel, because of the as cast.
    /// </summary>
    public RoomModel Model
    {
        get { return base.Model as RoomModel; }
        set { base.Model = value; }
    }

    public RoomController Controller
    {
        get { return base.Controller as RoomController; }
    }

    /// <summary>
    /// The public lists are created here, so they exist once Unity has run Awake and before Init or
    /// AddEnemy fill them.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        Enemies = new List<Unit>();
        Barrels = new List<Barrel>();
        Doors = new List<Door>();
    }

    /// <summary>
    /// Keeps the transform's own z, so the prefab's depth layer survives repositioning.
    /// </summary>
    public static Vector3 GetBlockPosition(Point pos, Transform transform)
    {
        var vector = GetBlockPosition(pos);
        return new Vector3(vector.x, vector.y, transform.localPosition.z);
    }

    /// <summary>
    /// Cell (5,5) lands at the origin and each step moves BlockSize units. For example, (0,0) maps
    /// to (-350,-350) and (7,5) maps to (140,0).
    /// </summary>
    public static Vector2 GetBlockPosition(Point pos)
    {
        return new Vector3((pos.x - 5) * BlockSize, (pos.y - 5) * BlockSize);
    }

    /// <summary>
    /// Inverse of GetBlockPosition, rounding to the nearest cell: (-350, 80) gives (0, 6), because
    /// 80/70 rounds to 1.
    /// </summary>
    public static Point GetLogicalPosition(Vector2 pos)
    {
        return new Point(Mathf.RoundToInt(pos.x / BlockSize) + 5, Mathf.RoundToInt(pos.y / BlockSize) + 5);
    }

    /// <summary>
    /// Higher rows get lower orders: a position in row 6 gives -12, and one in row 2 gives -4.
    /// </summary>
    public static int GetSortingOrder(Vector2 pos)
    {
        return -GetLogicalPosition(pos).y * 2;
    }

    public void Init(RoomModel model, bool leftSide, bool rightSide)
    {
        this.Model = model;
        // These parents stay null, so InitObject attaches each object to this room's transform.
        Transform doorParent = null;
        Transform groundParent = null;
        Transform elementParent = null;
        Transform wallParent = null;

        base.Controller = new RoomController(this);

        foreach (var doorModel in Model.Doors)
        {
            Block obj = null;

            // Exit doors use the stairs prefab whatever their orientation. Plain doors pick a
            // prefab by side, with Top taking the back view and Bottom the front. Any other type
            // or orientation leaves obj null, and nothing is created.
            switch (doorModel.Type)
            {
                case DoorType.Exit:
                    {
                        obj = wallTemplate.Stairs;
                        break;
                    }
                case DoorType.Door:
                    {
                        switch (doorModel.Orientation)
                        {
                            case Orientation.Top:
                                obj = wallTemplate.DoorBack;
                                break;
                            case Orientation.Left:
                                obj = wallTemplate.DoorLeft;
                                break;
                            case Orientation.Right:
                                obj = wallTemplate.DoorRight;
                                break;
                            case Orientation.Bottom:
                                obj = wallTemplate.DoorFront;
                                break;
                        }
                    }
                    break;
            }

            if (obj != null)
            {
                // A size of 140 gives a scale of 70/140 = 0.5.
                Doors.Add(CreateDangeonObject(obj, doorModel, 140f, doorParent) as Door);
            }
        }

        // Enemies are created hidden; AddPlayer activates them.
        foreach (var unitModel in Model.Enemies)
        {
            AddEnemy(unitModel);
        }

        foreach (var wall in Model.Walls)
        {
            var block = wallTemplate.Wall;

            // All three transforms start allowed. The wall types and decor below switch them off,
            // so only the plain Wall prefab can be rotated or flipped vertically.
            var flipX = true;
            var flipY = true;
            var rotate = true;

            block = wallTemplate.Wall;

            switch (wall.Type)
            {
                case WallType.Side:
                    block = wallTemplate.WallSide;
                    rotate = false;
                    flipY = false;
                    break;
                case WallType.Line:
                    block = wallTemplate.WallLine;
                    rotate = false;
                    flipY = false;
                    break;
                case WallType.One:
                    block = wallTemplate.WallOne;
                    rotate = false;
                    flipY = false;
                    break;
            }

            // Flips and random scaling are applied after creation because InitObject overwrites
            // localScale.
            var obj = CreateDangeonObject(block, wall, 140f, wallParent);

            // When decor sprites exist, the wall's settings type can swap in a decor sprite, and
            // then only the horizontal flip is kept.
            if (wallTemplate.Decor.Length > 0)
            {
                switch (wall.SettingsType)
                {
                    case DangeonSettings.WallSettings.WallType.Stone:
                        obj.GetComponentInChildren<SpriteRenderer>().sprite = wallTemplate.Decor[0];
                        flipX = true;
                        flipY = false;
                        rotate = false;
                        break;
                    case DangeonSettings.WallSettings.WallType.Snag:
                        obj.GetComponentInChildren<SpriteRenderer>().sprite = wallTemplate.Decor[1];
                        flipX = true;
                        flipY = false;
                        rotate = false;
                        break;
                    case DangeonSettings.WallSettings.WallType.Stump:
                        obj.GetComponentInChildren<SpriteRenderer>().sprite = wallTemplate.Decor[2];
                        flipX = true;
                        flipY = false;
                        rotate = false;
                        break;
                    case DangeonSettings.WallSettings.WallType.StumpWithMushrooms:
                        obj.GetComponentInChildren<SpriteRenderer>().sprite = wallTemplate.Decor[3];
                        flipX = true;
                        flipY = false;
                        rotate = false;
                        break;
                    case DangeonSettings.WallSettings.WallType.Unknown:
                        // && binds tighter than ||, so One walls always qualify. Line and Side
                        // walls qualify only on cells whose x+y is even, a checkerboard: (3,5)
                        // qualifies and (3,4) does not.
                        if (wall.Type == WallType.One || (wall.Type == WallType.Line || wall.Type == WallType.Side) && (wall.Position.x + wall.Position.y) % 2 == 0)
                        {
                            obj.GetComponentInChildren<SpriteRenderer>().sprite = wallTemplate.Decor[wall.Index % wallTemplate.Decor.Length];
                            flipX = true;
                            flipY = false;
                            rotate = false;
                        }
                        else
                        {
                            // Side walls left without decor get wind turned on when the prefab
                            // carries a TreeView.
                            if (wall.Type == WallType.Side)
                            {
                                var treeView = obj.GetComponent<TreeView>();
                                if (treeView != null)
                                {
                                    treeView.Wind = true;
                                }
                            }
                        }
                        break;
                }
            }

            if (rotate)
            {
                // The orientation value is used directly as a z rotation in degrees.
                obj.transform.Rotate(new Vector3(0, 0, (float)wall.Orientaton));

                if (wall.FlipY && flipY)
                {
                    obj.transform.localScale = new Vector3(obj.transform.localScale.x, -1 * obj.transform.localScale.y, obj.transform.localScale.z);
                }
            }

            if (wall.FlipX && flipX)
            {
                obj.transform.localScale = new Vector3(-1 * obj.transform.localScale.x, obj.transform.localScale.y, obj.transform.localScale.z);
            }

            // Forest walls get a uniform random scale factor drawn with bounds 1 and 1.4,
            // multiplied on top of any flips.
            if (Game.Dangeon.Model.Type == DangeonType.Forest)
            {
                var random = Utils.Random.NextSingle(1, 1.4f);
                obj.transform.localScale = new Vector3(obj.transform.localScale.x * random, obj.transform.localScale.y * random, obj.transform.localScale.z * random);
            }
        }

        // Horizontal shift of the border rocks toward the room, in local units: 5 for dungeons and
        // 11 for forests.
        var offset = 5f;
        if (Game.Dangeon.Model.Type == DangeonType.Forest)
        {
            offset = 11;
        }

        // The left border has 11 rows by 5 columns at x = -1 to -5, with the side-facing rock in
        // column -1 next to the room. Column -1 sits at (-6)*70 + offset = -420 + offset.
        if (leftSide)
        {
            for (var i = 0; i < 11; i++)
            {
                for (var j = 0; j < 5; j++)
                {
                    GameObject obj = null;
                    if (j == 0)
                    {
                        obj = Instantiate(wallTemplate.RockSide);
                    }
                    else
                    {
                        obj = Instantiate(wallTemplate.RockTop);
                    }
                    obj.transform.SetParent(transform, false);
                    obj.transform.localPosition = GetBlockPosition(new Point(-1 - j, i), obj.transform) + new Vector3(offset, 0);
                    obj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
            }
        }

        // The right border mirrors the left: columns 11 to 15, shifted left by offset. A negative
        // x scale turns the rocks to face the room.
        if (rightSide)
        {
            for (var i = 0; i < 11; i++)
            {
                for (var j = 0; j < 5; j++)
                {
                    GameObject obj = null;
                    if (j == 0)
                    {
                        obj = Instantiate(wallTemplate.RockSide);
                    }
                    else
                    {
                        obj = Instantiate(wallTemplate.RockTop);
                    }
                    obj.transform.SetParent(transform, false);
                    obj.transform.localPosition = GetBlockPosition(new Point(11 + j, i), obj.transform) + new Vector3(-offset, 0);
                    obj.transform.localScale = new Vector3(-0.5f, 0.5f, 0.5f);
                }
            }
        }

        // Sets shared colours on Game.Dangeon, with ambient channels given as 0-255 values divided
        // by 255. Other dungeon types leave the colours unchanged.
        switch (Game.Dangeon.Model.Type)
        {
            case DangeonType.Dangeon:
                Game.Dangeon.AmbientColor = new Color(13f / 255, 46f / 255, 139f / 255);
                Game.Dangeon.ShadowColor = Utils.ParseColor("DABC7DFF");
                break;
            case DangeonType.Forest:
                Game.Dangeon.AmbientColor = new Color(41f / 255, 56f / 255, 28f / 255);
                Game.Dangeon.ShadowColor = Utils.ParseColor("98814FFF");
                break;
        }

        foreach (var ground in Model.Grounds)
        {
            // Ground tiles are plain GameObjects, so they go through AddObject and get the same
            // placement and 0.5 scale.
            var item = AddObject(Game.Dangeon.GroundTemplate.Ground, ground, 140f, groundParent);
            var sprite = item.GetComponentInChildren<SpriteRenderer>();

            if (Game.Dangeon.Model.Type == DangeonType.Forest)
            {
                // Forest tiles take a grass sprite by ViewIndex. Indices 0 and 11 rotate and may
                // flip, 9 and 10 may flip either way, 1 and 2 flip only vertically, 3 and 4 only
                // horizontally, and other indices stay untransformed.
                sprite.sprite = Game.Dangeon.GroundTemplate.Grass[ground.ViewIndex];

                switch (ground.ViewIndex)
                {
                    case 0:
                    case 11:
                        sprite.transform.Rotate(new Vector3(0, 0, (float)ground.Orientaton));
                        if (ground.FlipX)
                        {
                            sprite.transform.localScale = new Vector3(-1, 1, 1);
                        }
                        if (ground.FlipY)
                        {
                            sprite.transform.localScale = new Vector3(sprite.transform.localScale.x, -1, 1);
                        }
                        break;
                    case 9:
                    case 10:
                        if (ground.FlipX)
                        {
                            sprite.transform.localScale = new Vector3(-1, 1, 1);
                        }
                        if (ground.FlipY)
                        {
                            sprite.transform.localScale = new Vector3(sprite.transform.localScale.x, -1, 1);
                        }
                        break;
                    case 1:
                    case 2:
                        if (ground.FlipY)
                        {
                            sprite.transform.localScale = new Vector3(1, -1, 1);
                        }
                        break;
                    case 3:
                    case 4:
                        if (ground.FlipX)
                        {
                            sprite.transform.localScale = new Vector3(-1, 1, 1);
                        }
                        break;
                }
            }
            else
            {
                // The clamp keeps the set index at most Length-2, so with 6 lava sets a ViewIndex
                // of 9 uses set 4. RandomIndex modulo the set's length then picks a variant:
                // RandomIndex 7 in a 3-sprite set picks sprite 1.
                var lava = Game.Dangeon.GroundTemplate.Lava[Mathf.Min(ground.ViewIndex, Game.Dangeon.GroundTemplate.Lava.Length - 2)];
                var sprite2 = lava[ground.RandomIndex % lava.Length];
                sprite.sprite = sprite2;

                sprite.transform.Rotate(new Vector3(0, 0, (float)ground.Orientaton));
                if (ground.FlipX)
                {
                    sprite.transform.localScale = new Vector3(-1, 1, 1);
                }
                if (ground.FlipY)
                {
                    sprite.transform.localScale = new Vector3(sprite.transform.localScale.x, -1, 1);
                }
            }

            var ambientLightEffect = item.GetComponent<AmbientLightEffect>();
            // When CheckWalls is false for the tile itself, parts 1 to 4 are turned off for each
            // neighbour (x-1, y+1, x+1, y-1 in that order) where CheckWalls is also false. When it
            // is true for the tile, parts 0 to 4 are all turned off.
            if (!model.CheckWalls(ground.Position))
            {
                if (!model.CheckWalls(new Point(ground.Position.x - 1, ground.Position.y)))
                {
                    ambientLightEffect.SetEnabled(1, false);
                }
                if (!model.CheckWalls(new Point(ground.Position.x, ground.Position.y + 1)))
                {
                    ambientLightEffect.SetEnabled(2, false);
                }
                if (!model.CheckWalls(new Point(ground.Position.x + 1, ground.Position.y)))
                {
                    ambientLightEffect.SetEnabled(3, false);
                }
                if (!model.CheckWalls(new Point(ground.Position.x, ground.Position.y - 1)))
                {
                    ambientLightEffect.SetEnabled(4, false);
                }
            }
            else
            {
                for (var i = 0; i < 5; i++)
                {
                    ambientLightEffect.SetEnabled(i, false);
                }
            }
            ambientLightEffect.SetTransform(item.transform);

            // Lights start inactive; AddPlayer switches them on when the player enters.
            ambientLightEffect.SetActive(false);
            lights.Add(ambientLightEffect);
        }

        // Torches are built only when the light system is enabled, each orientation using its own
        // prefab.
        if (Game.LightSystemEnabled)
        {
            foreach (var torch in Model.Torches)
            {
                switch (torch.Orientation)
                {
                    case TorchOrientation.Bottom:
                        torches.Add(CreateDangeonObject(elementsTemplate.TorchBottom, torch, 140f, elementParent));
                        break;
                    case TorchOrientation.Left:
                        torches.Add(CreateDangeonObject(elementsTemplate.TorchLeft, torch, 140f, elementParent));
                        break;
                    case TorchOrientation.Right:
                        torches.Add(CreateDangeonObject(elementsTemplate.TorchRight, torch, 140f, elementParent));
                        break;
                    case TorchOrientation.Top:
                        torches.Add(CreateDangeonObject(elementsTemplate.TorchTop, torch, 140f, elementParent));
                        break;
                }
            }
        }

        foreach (var item in Model.Items)
        {
            AddItem(item);
        }

        foreach (var barrelModel in Model.Barrels)
        {
            // Random.Next(100) below 50 picks a barrel, otherwise a box. Index modulo each array
            // length picks the prefab and texture, so any non-negative Index is in range, and both
            // kinds go into Barrels.
            if (Utils.Random.Next(100) < 50)
            {
                var barrel = CreateDangeonObject(Game.Dangeon.BarrelTemplates[barrelModel.Index % Game.Dangeon.BarrelTemplates.Length], barrelModel, 140f);
                barrel.SetTexture(Game.Dangeon.BarrelTextures[barrelModel.Index % Game.Dangeon.BarrelTextures.Length]);
                Barrels.Add(barrel);
            }
            else
            {
                var barrel = CreateDangeonObject(Game.Dangeon.BoxTemplates[barrelModel.Index % Game.Dangeon.BoxTemplates.Length], barrelModel, 140f);
                barrel.SetTexture(Game.Dangeon.BoxTextures[barrelModel.Index % Game.Dangeon.BoxTextures.Length]);
                Barrels.Add(barrel);
            }
        }

        // Skulls are created with init set, so each one gets Update(10f) at once; they are not
        // stored in any list.
        foreach (var item in Model.Skulls)
        {
            AddSkull(item, true);
        }

        // Created last, so SetHilight, GetHilight and LateUpdate need Init to have finished.
        hilightMatrix = new int[Model.Width, Model.Height];
    }

    /// <summary>
    /// Enemies use size BlockSize, so their scale is 1. They stay hidden until AddPlayer activates
    /// them.
    /// </summary>
    public Unit AddEnemy(UnitModel model)
    {
        var npc = CreateDangeonObject(Game.Dangeon.UnitTemplate, model, Room.BlockSize);

        if (model.IsGhost)
        {
            // Ghosts sit 400 units further along negative z than the usual placement.
            npc.transform.localPosition += new Vector3(0, 0, -400);
        }

        npc.gameObject.SetActive(false);

        Enemies.Add(npc);

        return npc;
    }

    /// <summary>
    /// Items take their prefab from their own template settings and get an ItemController; they are
    /// not added to any list here.
    /// </summary>
    public Item AddItem(ItemModel model)
    {
        var npc = CreateDangeonObject(model.TemplateSettings.Template, model, 140f);
        npc.Controller = new ItemController(npc);
        return npc;
    }

    public void AddSkull(SkullModel model, bool init)
    {
        var npc = CreateDangeonObject(Game.Dangeon.SkullTemplate, model, Room.BlockSize);

        if (init)
        {
            npc.Update(10f);
        }
    }

    /// <summary>
    /// pos must lie inside the matrix, since it is indexed directly; a None flag is ignored. Bits
    /// accumulate with OR until the next LateUpdate, so callers must set highlights every frame to
    /// keep them shown.
    /// </summary>
    public void SetHilight(Point pos, DangeonHilight hilight)
    {
        if (hilight.Flag == (int)DangeonHilightFlag.None)
        {
            return;
        }

        hilightMatrix[pos.x, pos.y] |= hilight.Flag;
    }

    public int GetHilight(Point pos)
    {
        // Out-of-range cells read as 0.
        if (pos.x < 0 || pos.y < 0 || pos.x >= Model.Width || pos.y >= Model.Height)
        {
            return 0;
        }
        return hilightMatrix[pos.x, pos.y];
    }

    /// <summary>
    /// True only when every bit of flag is set. With cell bits 0b101, flag 0b100 gives true and
    /// 0b110 gives false; a flag of 0 always gives true.
    /// </summary>
    public bool GetHilight(Point pos, int flag)
    {
        var hilight = GetHilight(pos);

        return (hilight & flag) == flag;
    }

    public bool GetHilight(Point pos, DangeonHilight hilight)
    {
        var hilight2 = GetHilight(pos);

        return (hilight2 & hilight.Flag) == hilight.Flag;
    }

    /// <summary>
    /// Returns the first enemy at pos that is neither dead nor an NPC, or null.
    /// </summary>
    public Unit GetEnemy(Point pos)
    {
        foreach (var enemy in Enemies)
        {
            if (enemy.Model.Position == pos && !enemy.Model.IsDead && !enemy.Model.IsNpc)
            {
                return enemy;
            }
        }

        return null;
    }

    public Barrel GetBarrel(Point pos)
    {
        // Only barrels whose model still exists count.
        foreach (var barrel in Barrels)
        {
            if (barrel.Model.IsExists && barrel.Model.Position == pos)
            {
                return barrel;
            }
        }

        return null;
    }

    /// <summary>
    /// Shows one highlight object for template if the cell's flags contain all of its bits. Lookup
    /// order: an object already at pos with the same flag, then a pooled object of that flag with
    /// IsActive false, then a new instance. Only the last two are moved to pos.
    /// </summary>
    private void AddHilight(Point pos, int flag, DangeonHilight template)
    {
        if ((flag & template.Flag) != template.Flag)
        {
            return;
        }

        DangeonHilight obj = null;

        foreach (var item in hilights)
        {
            if (item.Position == pos && item.Flag == template.Flag)
            {
                obj = item;

                break;
            }
        }

        if (obj == null)
        {
            foreach (var item in hilights)
            {
                if (!item.IsActive && item.Flag == template.Flag)
                {
                    obj = item;

                    break;
                }
            }

            if (obj == null)
            {
                obj = Instantiate(template);
                // The flag is copied onto the clone so later pool lookups can match by flag.
                obj.Flag = template.Flag;
                obj.transform.SetParent(transform, false);

                hilights.Add(obj);
            }

            obj.Position = pos;
            obj.transform.localPosition = GetBlockPosition(pos, obj.transform);
        }

        obj.IsVisible = true;
    }

    /// <summary>
    /// Adds 2 to the blink ticks of visible highlights at pos only while they are below 2. A value
    /// of 0.5 becomes 2.5, and further calls leave it alone until it drops below 2 again.
    /// </summary>
    public void BlinkHilight(Point pos)
    {
        foreach (var item in hilights)
        {
            if (item.IsVisible && item.Position == pos && item.HighBlinkTicks < 2f)
            {
                item.HighBlinkTicks += 2f;
            }
        }
    }

    /// <summary>
    /// Hides every pooled highlight, then shows again those whose cells still have bits set, once
    /// per highlight template. Each consumed cell is zeroed, so the next frame starts empty.
    /// </summary>
    void LateUpdate()
    {
        foreach (var item in hilights)
        {
            item.IsVisible = false;
        }

        for (var i = 0; i < Model.Width; i++)
        {
            for (var j = 0; j < Model.Height; j++)
            {
                var flag = hilightMatrix[i, j];

                if (flag == (int)DangeonHilightFlag.None)
                {
                    continue;
                }

                var pos = new Point(i, j);

                foreach (var hilight in Game.Dangeon.HilightTemplate)
                {
                    AddHilight(pos, flag, hilight);
                }

                hilightMatrix[i, j] = (int)DangeonHilightFlag.None;
            }
        }
    }

    /// <summary>
    /// Generic placement for prefabs that are not DangeonObjects.
    /// </summary>
    private GameObject AddObject(GameObject obj, DangeonObjectModel model, float size, Transform parent = null)
    {
        var item = Object.Instantiate(obj);
        InitObject(item, model, size, parent);
        return item;
    }


    /// <summary>
    /// Room and Model are set on the clone before it is positioned. The clone keeps its component
    /// type, so callers get a Door, Torch, Unit or other typed view back.
    /// </summary>
    private T CreateDangeonObject<T>(T view, DangeonObjectModel model, float size, Transform parent = null) where T : DangeonObject
    {
        var obj = Instantiate(view);
        obj.Room = this;
        obj.Model = model;
        InitObject(obj.gameObject, model, size, parent);
        return obj;
    }

    /// <summary>
    /// Places the player under this room at its model cell with scale 1, then wakes the room's
    /// enemies and ground lights.
    /// </summary>
    public void AddPlayer(Player player)
    {
        this.player = player;
        player.Room = this;

        InitObject(player.gameObject, player.Model, Room.BlockSize, transform);

        foreach (var enemy in Enemies)
        {
            enemy.gameObject.SetActive(true);
        }

        foreach (var light in lights)
        {
            light.SetActive(true);
        }
    }

    /// <summary>
    /// The player's object is not moved here. Only the reference is dropped, enemies are hidden,
    /// door highlights are cleared and lights are turned off.
    /// </summary>
    public void RemovePlayer()
    {
        player = null;

        foreach (var enemy in Enemies)
        {
            enemy.gameObject.SetActive(false);
        }

        foreach (var door in Doors)
        {
            door.IsHilight = false;
        }

        foreach (var light in lights)
        {
            light.SetActive(false);
        }
    }

    /// <summary>
    /// The player is changed only while one is in the room.
    /// </summary>
    public void SetUnitsOpacity(float opacity)
    {
        if (player != null)
        {
            player.Opacity = opacity;
        }

        foreach (var enemy in Enemies)
        {
            enemy.Opacity = opacity;
        }
    }

    /// <summary>
    /// A null parent means this room's transform. The z is the prefab's z minus
    /// Random.NextSingle(), and the scale is BlockSize/size: 140 gives 0.5 and 70 gives 1.
    /// </summary>
    private void InitObject(GameObject item, DangeonObjectModel model, float size, Transform parent)
    {
        if (parent != null)
        {
            item.transform.SetParent(parent, false);
        }
        else
        {
            item.transform.SetParent(transform, false);
        }
        item.transform.localPosition = GetBlockPosition(model.Position, item.transform) + new Vector3(0, 0, -Utils.Random.NextSingle());
        var scale = BlockSize / size;
        item.transform.localScale = new Vector3(scale, scale, scale);
    }
}
