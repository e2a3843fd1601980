/*
 * Animates groups of coins, turn tokens, items and keys flying along a curve from a start point to
 * an on-screen target, and credits gold or turns when coin groups land. The SplineMaker on the
 * same object supplies the curve's shape. Each flight builds its own Spline from those points,
 * replaces the first point with its start position and keeps the last point on the target.
 * AddCoins, AddItem and AddKey queue flight objects. The behaviour's Update advances every queued
 * flight each frame and drops a flight once its own Update returns false. Hide fades all active
 * flights and makes coin groups credit their value at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CoinsPath : GameBehaviour
{

    /// <summary>
    /// Set per instance through the serialized type field. This type, not the currency argument of
    /// AddCoins, decides whether landing coins credit money or turns.
    /// </summary>
    public enum CoinsPathType
    {
        Currency,
        Time
    }

    [SerializeField]
    private Coin coinTemplate;
    [SerializeField]
    private HeroDialogSlot itemTemplate;

    [SerializeField]
    private CoinsPathType type;

    private SplineMaker spline;

    /// <summary>
    /// Supplies the coin objects for every PathCoins group of this instance.
    /// </summary>
    private ObjectPool<Coin> coinPool = new ObjectPool<Coin>();

    /// <summary>
    /// Flights still in progress. Update advances each list and prunes it.
    /// </summary>
    private List<PathCoins> pathsCoin = new List<PathCoins>();
    private List<PathItem> pathsItem = new List<PathItem>();
    private List<PathKey> keysItem = new List<PathKey>();

    protected override void Awake()
    {
        base.Awake();

        spline = GetComponent<SplineMaker>();
    }

    /// <summary>
    /// Splits one reward into up to three groups launched 0.25 s apart. The visible coin count is
    /// clamped to 1..30, while the credited amount uses the unclamped count, and the last group
    /// takes the remainder of both. Example: count 100 gives 30 visible coins in groups of 10, 10
    /// and 10, crediting 33, 33 and 34. A count of 0 still shows one coin but credits 0, so nothing
    /// is earned.
    /// </summary>
    public void AddCoins(Vector3 begin, Transform endPoint, float z, int count, Currency currency, bool hidden = false)
    {
        int sourceCount = count;
        if (count <= 0)
        {
            count = 1;
        }
        else if (count > 30)
        {
            count = 30;
        }

        int max = 3;
        if (max > count)
        {
            max = count;
        }

        int pos = 0;
        int lastPos = 0;

        for (int j = 0; j < max; ++j)
        {
            int s = count / max;
            int sourceS = sourceCount / max;
            // The last group takes whatever integer division left over, so the group amounts sum
            // exactly to the inputs. Example: count 2 makes two groups of one coin, each crediting
            // 1.
            if (j == max - 1)
            {
                s = count - pos;
                sourceS = sourceCount - lastPos;
            }

            pathsCoin.Add(new PathCoins(begin, endPoint, z, s, sourceS, currency, this, j * 0.25f, hidden));
            pos += s;
            lastPos += sourceS;
        }
    }

    /// <summary>
    /// Starts a single item flight with no delay. questItem may be null. toHero selects whether the
    /// matching quest slot fades out at the start or fades in at the end.
    /// </summary>
    public void AddItem(Vector3 begin, Transform endPoint, ItemModel itemModel, ComplateQuestItem questItem, bool toHero, float z)
    {
        pathsItem.Add(new PathItem(begin, endPoint, itemModel, questItem, toHero, z, this, 0));
    }

    /// <summary>
    /// The key widget must already sit at its final layout spot, because PathKey records that
    /// position as its target when it is created.
    /// </summary>
    public void AddKey(Vector3 begin, KeyGuiItem key)
    {
        keysItem.Add(new PathKey(begin, key, this, 0));
    }

    protected override void Update()
    {
        base.Update();

        // Removing at i and then decrementing keeps the following element from being skipped.
        for (int i = 0; i < pathsCoin.Count; ++i)
        {
            if (!pathsCoin[i].Update())
            {
                pathsCoin.RemoveAt(i--);
            }
        }

        for (int i = 0; i < pathsItem.Count; ++i)
        {
            if (!pathsItem[i].Update())
            {
                pathsItem.RemoveAt(i--);
            }
        }

        for (int i = 0; i < keysItem.Count; ++i)
        {
            if (!keysItem[i].Update())
            {
                keysItem.RemoveAt(i--);
            }
        }
    }

    /// <summary>
    /// Starts a 0.35 s fade on every active flight. Coin groups also credit their pending value
    /// now, so the reward still arrives when they are hidden before landing. Flights stay in the
    /// lists until their own timing ends.
    /// </summary>
    public void Hide()
    {
        foreach (PathCoins c in pathsCoin)
        {
            c.Hide();
        }

        foreach (PathItem c in pathsItem)
        {
            c.Hide();
        }

        foreach (PathKey c in keysItem)
        {
            c.Hide();
        }
    }

    /// <summary>
    /// True while any flight is still running; DangeonGui checks this on its time paths.
    /// </summary>
    public bool HasPaths()
    {
        return pathsCoin.Count > 0 || pathsItem.Count > 0 || keysItem.Count > 0;
    }

    /// <summary>
    /// First point of this object's curve, before any flight replaces it with its own start.
    /// </summary>
    public Vector3 BeginPoint
    {
        get
        {
            return spline.Spline[0];
        }
    }

    /// <summary>
    /// One group of coins that share a start time and a single credited value.
    /// </summary>
    class PathCoins
    {

        private Transform endPoint;
        private Coin[] coins;
        private Spline spline;
        private CoinsPathType type;
        /// <summary>
        /// Amount credited on landing or on Hide. It is reset to 0 after crediting, so it is
        /// applied at most once.
        /// </summary>
        private int value;
        private Currency currency;
        /// <summary>
        /// Moment the group starts moving, including its stagger delay.
        /// </summary>
        private float beginTicks;
        private float speed;
        private float delay;
        private bool isVisible = true;
        /// <summary>
        /// For currency, suppresses the credit entirely. For time, sends the turns to the
        /// controller's hidden counter instead.
        /// </summary>
        private bool isHidden;
        /// <summary>
        /// Group-wide fade factor, lowered after Hide and multiplied into each coin's alpha.
        /// </summary>
        private float alpha = 1f;
        private float z;

        public PathCoins(Vector3 begin, Transform endPoint, float z, int count, int value, Currency currency, CoinsPath coinsPath, float startDelay, bool hidden)
        {
            this.endPoint = endPoint;
            this.value = value;
            this.currency = currency;
            isHidden = hidden;
            this.z = z;

            type = coinsPath.type;
            beginTicks = Time.time + startDelay;

            // Each coin gets a random offset of up to 15 units on each axis. Its normalized
            // direction is later used to push it further outward while it waits to start.
            coins = new Coin[count];
            for (int i = 0; i < count; ++i)
            {
                coins[i] = coinsPath.coinPool.GetAsset(coinsPath.coinTemplate);
                coins[i].transform.SetParent(coinsPath.transform, false);
                coins[i].Offset = new Vector3(Utils.Random.NextSingle(-15, 15), Utils.Random.NextSingle(-15, 15), 0);
                coins[i].OffsetDirection = coins[i].Offset.normalized;
            }

            spline = new Spline(coinsPath.spline.Spline);
            spline[0] = begin;
            // Larger groups spread wider and leave closer together: speed grows from 0 toward 75
            // and the per-coin delay shrinks from 0.05 toward 0.01 s as count approaches 10.
            speed = Utils.Lerp(0, 75, count / 10f);
			delay = Utils.Lerp(0.05f, 0.01f, count / 10f);

            // Runs one step immediately, so the coins are placed on the curve before they are
            // first drawn.
            Update();
        }

        public void Hide()
        {
            isVisible = false;
            AddValue();
        }

        /// <summary>
        /// Credits the group's value once. The branch is chosen by the owning CoinsPath's type.
        /// Currency is earned by the current hero and added to the gold statistic. Time raises a
        /// turns counter and refreshes the player's move display.
        /// </summary>
        private void AddValue()
        {
            if (value > 0)
            {
                switch (type)
                {
                    case CoinsPathType.Currency:
                        if (!isHidden)
                        {
                            Game.Model.CurrentHero.Earn(new Price(value, currency), false);
                            Game.Model.CurrentHero.CurrentStatistics.Gold += value;
                            Game.Settings.Sound.GamePlay.TakeCoins.Play();
                        }
                        break;
                    case CoinsPathType.Time:
                        if (isHidden)
                        {
                            Game.Dangeon.Controller.HiddenTurnsAdd += value;
                        }
                        else
                        {
                            Game.Dangeon.Model.TurnsAdd += value;
                        }
                        Game.Settings.Sound.GamePlay.TakeMoves.Play();
                        Game.Dangeon.Player.Controller.UpdateMoves();
                        break;
                }

                value = 0;
            }
        }

        /// <summary>
        /// Returns true while at least one coin is still travelling. Coin i starts i*delay seconds
        /// after the group and takes one second to arrive, with its progress t clamped to 0..1.
        /// </summary>
        public bool Update()
        {
            if (!isVisible)
            {
                alpha = Mathf.Max(0, alpha - Time.deltaTime / 0.35f);
            }

            // The target is read again every frame, so the coins follow it if it moves.
            spline[spline.Count - 1] = endPoint.position;
            float k = Time.time - beginTicks;
            bool result = false;

            for (int i = 0; i < coins.Length; ++i)
            {
                // Example: with delay 0.02 and k = 0.5, coin 5 has t = 0.5 - 0.1 = 0.4.
                float t = k - i * delay;
                if (t > 1)
                {
                    t = 1;
                }
                else if (t < 0)
                {
                    // Before its start the coin stays at the beginning of the curve, but its
                    // offset keeps growing, so waiting coins spread out.
                    t = 0;
                    coins[i].Offset += coins[i].OffsetDirection * Time.deltaTime * speed;
                }

                Coin coin = coins[i];
                if (coin != null)
                {
                    // Fades in over 0.1 s at the start and out over the last 5% of the path. The
                    // group's Hide fade multiplies on top.
                    if (t < 0.1f)
                    {
                        coin.Alpha = Mathf.Min(1, coin.Alpha + Time.deltaTime / 0.1f);
                    }
                    else if (t > 0.95f)
                    {
                        coin.Alpha = Utils.Serp2((1 - t) / 0.05f);
                    }
                    else
                    {
                        coin.Alpha = 1;
                    }
                    coin.Alpha *= alpha;

                    // Squaring t makes the coin start slowly and then accelerate, and the random
                    // offset shrinks to zero on arrival. Example: t = 0.5 places the coin a
                    // quarter of the way along.
                    float pos = t * t * spline.Length;
                    Vector3 point = spline.GetPoint(pos) + coin.Offset * (1f - t);

                    coin.transform.localPosition = new Vector3(point.x, point.y, z);

                    // Arrived coins are deactivated. Only coins short of t = 1 keep the group
                    // alive.
                    if (t >= 1)
                    {
                        if (coin.gameObject.activeSelf)
                        {
                            coin.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        result = true;
                    }
                }
            }

            // Once every coin has arrived, the value is credited and the caller drops the group.
            if (!result)
            {
                AddValue();
            }
            return result;
        }

    }

    /// <summary>
    /// Flies one item icon for two seconds. It appears in place during the first half, then travels
    /// and spins during the second half, and it cross-fades with the quest item slot.
    /// </summary>
    class PathItem
    {

        private bool toHero;
        private Transform endPoint;
        private ComplateQuestItem questItem;
        private HeroDialogSlot item;
        private Spline spline;
        private float beginTicks;
        private bool isVisible = true;
        private float alpha = 1f;
        private float z;

        public PathItem(Vector3 begin, Transform endPoint, ItemModel itemModel, ComplateQuestItem questItem, bool toHero, float z, CoinsPath coinsPath, float startDelay)
        {
            this.toHero = toHero;
            this.endPoint = endPoint;
            this.questItem = questItem;
            this.z = z;

            beginTicks = Time.time + startDelay;

            // The flying icon is a new, non-interactive copy of the template that shows the item.
            item = Instantiate(coinsPath.itemTemplate);
            item.ItemModel = itemModel;
            item.transform.SetParent(coinsPath.transform, false);
            item.Type = HeroDialogSlot.SlotType.NonInteractive;
            // The quest slot starts invisible, and Update fades it in or out depending on toHero.
            if (questItem != null)
            {
                questItem.ItemAlpha = 0f;
            }

            spline = new Spline(coinsPath.spline.Spline);
            spline[0] = begin;

            Update();
        }

        public void Hide()
        {
            isVisible = false;
        }

        public bool Update()
        {
            if (!isVisible)
            {
                alpha = Mathf.Max(0, alpha - Time.deltaTime / 0.35f);
            }

            spline[spline.Count - 1] = endPoint.position;
            float k = Time.time - beginTicks;
            bool result = false;

            // Two-second timeline: t runs from 0 to 1 as k goes from 0 to 2 seconds.
            float t = k / 2.0f;
            if (t > 1)
            {
                t = 1;
            }
            else if (t < 0)
            {
                t = 0;
            }

            // t1 equals 4t, so the appear phase ends at t = 0.25 (0.5 s). t2 stays 0 until t = 0.5
            // (1 s) and reaches 1 at t = 1. Between 0.5 s and 1 s the icon rests, fully visible,
            // at the start.
            float t1 = Mathf.Min(1, t / 0.5f * 2f);
            float t2 = Mathf.Max(0, (t - 0.5f) * 2);

            if (t1 < 1)
            {
                item.ItemAlpha = Utils.Serp2(0, 1, t1);
                // When going to the hero, the quest slot fades out as the squared complement of
                // the icon's alpha.
                if (toHero && questItem != null)
                {
                    questItem.ItemAlpha = (1 - item.ItemAlpha) * (1 - item.ItemAlpha);
                }
            }
            else if (t2 > 0.75f)
            {
                // With no quest slot, or when going to the hero, the icon fades over the last
                // quarter of travel. Otherwise it fades only in the last tenth, while the quest
                // slot fades in to take over the picture.
                if (questItem == null || toHero)
                {
                    item.ItemAlpha = Utils.Serp2((1 - t2) / 0.25f);
                }
                else if (t2 > 0.9f)
                {
                    item.ItemAlpha = Utils.Serp2((1 - t2) / 0.1f);
                    questItem.ItemAlpha = 1 - item.ItemAlpha;
                }
            }
            else
            {
                item.ItemAlpha = 1;
            }
            item.ItemAlpha *= alpha;

            // Movement and one full turn of rotation both follow t2 through the SerpInv easing.
            // Scale eases from 1.5 to 1 by t1 and is then halved.
            Vector3 point = spline.GetPoint(Utils.SerpInv(t2) * spline.Length);
            item.transform.localPosition = new Vector3(point.x, point.y, z);
            item.transform.localEulerAngles = new Vector3(0, 0, Utils.SerpInv(0, 360, t2));
            float s = Utils.Serp(1.5f, 1f, t1) * 0.5f;
            item.transform.localScale = new Vector3(s, s, s);

            // When done, the icon is hidden and destroyed. For deliveries to the hero, the quest items panel is
            // also refreshed.
            if (t >= 1)
            {
                if (item.gameObject.activeSelf)
                {
                    item.gameObject.SetActive(false);
                }
                Destroy(item.gameObject);
                if (toHero)
                {
                    Game.GUI.QuestItemsPanel.Refresh();
                }
            }
            else
            {
                result = true;
            }

            return result;
        }

    }

    /// <summary>
    /// Flies a key widget's mesh from the start point into its slot over 1.25 s, spinning one full
    /// turn.
    /// </summary>
    class PathKey
    {

        private KeyGuiItem key;
        private Spline spline;
        private Vector3 endPoint;
        private Vector3 endAngles;
        private float beginTicks;
        private bool isVisible = true;
        private float alpha = 1f;

        public PathKey(Vector3 begin, KeyGuiItem key, CoinsPath coinsPath, float startDelay)
        {
            this.key = key;
            // The target position and angles are captured once, from where the mesh sits now in
            // its layout slot.
            this.endPoint = key.MeshTransform.position;
            this.endAngles = key.MeshTransform.eulerAngles;

            beginTicks = Time.time + startDelay;

            spline = new Spline(coinsPath.spline.Spline);
            spline[0] = begin;

            Update();
        }

        public void Hide()
        {
            isVisible = false;
        }

        public bool Update()
        {
            bool result = false;
            // A destroyed key ends the flight at once.
            if (key != null)
            {
                if (!isVisible)
                {
                    alpha = Mathf.Max(0, alpha - Time.deltaTime / 0.35f);
                }

                spline[spline.Count - 1] = endPoint;
                float k = Time.time - beginTicks;

                float t = k / 1.25f;
                if (t > 1)
                {
                    t = 1;
                }
                else if (t < 0)
                {
                    t = 0;
                }

                // Fades in during the first 5% and stays opaque otherwise. The Hide fade
                // multiplies on top.
                if (t < 0.05f)
                {
                    key.Alpha = Utils.Serp2(0, 1, t / 0.05f);
                }
                else
                {
                    key.Alpha = 1;
                }
                key.Alpha *= alpha;

                Vector3 point = spline.GetPoint(Utils.Serp2(t) * spline.Length);
                // Only x and y follow the curve; z stays at the slot's depth. The spin is added to
                // the captured angles.
                key.MeshTransform.position = new Vector3(point.x, point.y, endPoint.z);
                key.MeshTransform.eulerAngles = new Vector3(endAngles.x, endAngles.y, endAngles.z + Utils.Serp2(0, 360, t));

                if (t < 1)
                {
                    result = true;
                }
                else
                {
                    // On arrival the mesh is reset to its parent's origin and rotation, so it
                    // rests in the slot.
                    key.MeshTransform.localPosition = new Vector3(0, 0, 0);
                    key.MeshTransform.localEulerAngles = new Vector3(0, 0, 0);
                }
            }

            return result;
        }

    }

}
