/*
 * Receives drag events on this object; OnDrag does nothing with them.
 */
using UnityEngine;
using UnityEngine.EventSystems;

class HeroDialogRotateHero : GameBehaviour, IDragHandler
{
    public void OnDrag(PointerEventData eventData)
    {
    }
}
