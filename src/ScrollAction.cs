/*
 * Shared base for usable scrolls and bottles: subclasses override the targeting, action and attack
 * hooks, and OnActivate does the bookkeeping after an item is used. OnActivate counts the use in
 * the hero's statistics and empties the slot the item occupied, looking in the tools panel first
 * and then the hero dialog. It may then refill that slot with a matching item from the bag.
 */
using System.Collections;
using UnityEngine;

public class ScrollAction : GameBehaviour
{
    /// <summary>
    /// Position and Item are fixed at construction, but ActivateScrollWindow has a public setter so
    /// an Action handler can report back to its caller, as BottleAction does.
    /// </summary>
    public class ActionEventArgs
    {
        public ActionEventArgs(Point position, ItemModel item, bool activateScrollWindow)
        {
            Position = position;
            this.Item = item;
            this.ActivateScrollWindow = activateScrollWindow;
        }

        public Point Position { get; private set; }
        public ItemModel Item { get; private set; }
        public bool ActivateScrollWindow { get; set; }
    }

    public virtual void Hilight (Point pos){}
    public virtual void Action(ActionEventArgs e){}
    /// <summary>
    /// By default an attack reports AttackAttributes(0, 0); subclasses override this.
    /// </summary>
    public virtual AttackAttributes OnAttack(DangeonObject hitObject)
    {
        return new AttackAttributes(0, 0);
    }

    public void OnActivate(ItemModel item, bool fade)
    {
        if (IsBottle)
            Game.Model.CurrentHero.CurrentStatistics.Bottles++;
        else
            Game.Model.CurrentHero.CurrentStatistics.Scrolls++;

        var slot = Game.GUI.ToolsPanel.GetSlot(item);

        if (slot == null)
          slot = Game.GUI.HeroDialog.GetSlot(item);

        if (slot != null)
        {
          slot.SetItem(null, fade, true);
    
          // оценка на пустые слоты в инвентаре
          bool mayCloseBag = true;
          foreach (var i in Game.Model.CurrentHero.BagItems)
          {
            if (i == null)
            {
              mayCloseBag = false;
              break;
            }
          }
          //+ Оценка на повторное использование предмета в данный момент
          // основной манёвр
          // если предмет не будет использован, то никогда не будет возможности свернуть сумки
          bool existItem = false;
          foreach (var i in Game.Model.CurrentHero.ToolItems)
          {
            if (i != null && i.ItemSettings == item.ItemSettings)
            {
              existItem = true;
              break;
            }
          }
          // The slot is refilled when no tool slot still holds an item with the same settings, or
          // when the bag has no empty entry. Example: with a full bag and another tool slot
          // holding the same scroll, mayCloseBag is true, so the slot is still refilled.
          if (existItem == false || mayCloseBag == true) // Если предмет не будет использован
          {
            // ищем в рюкзаке такой же предмет
            foreach (var i in Game.Model.CurrentHero.BagItems)
            {
              // Only the first matching bag item that also has a slot in the hero dialog is moved;
              // its bag slot is emptied after the tool slot takes it.
              if (i != null && i.ItemSettings == item.ItemSettings)
              {
                var bag_slot = Game.GUI.HeroDialog.GetSlot(i);
                if (bag_slot != null)
                {
                  slot.SetItem(i, true, true);
                  slot.PlayScaleAnimation();
                  bag_slot.SetItem(null, false, true);
                  break;
                }
              }
            }
          }
        }
    }

    /// <summary>
    /// Yields once per frame until Time.time reaches the start time plus ticks, so ticks counts
    /// seconds, not frames.
    /// </summary>
    protected IEnumerator Wait(float ticks)
    {
      float exitTime = Time.time + ticks;
      while (exitTime > Time.time)
        yield return null; // wait for the next frame
    }

    protected PlayerController PlayerController { get { return Game.Dangeon.Player.Controller; } }
    protected Player PlayerView { get { return Game.Dangeon.Player; } }

    virtual public bool IsFire
    {
      get { return false; }
    }

    virtual public bool IsBottle
    {
      get { return false; }
    }

    virtual public bool IsShowScrollWindow
    {
      get { return true; }
    }

    public virtual string GetName(ScrollSettings settings)
    {
      return settings.Name;
    }

    public virtual string GetDescription(ScrollSettings settings)
    {
      return settings.Description;
    }

    public virtual string GetUseDescription(ScrollSettings settings)
    {
      return settings.UseDescription;
    }

    public virtual string Check()
    {
      return null;
    }
}
