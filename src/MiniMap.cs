/*
 * Debug minimap: on each opening it rebuilds a grid with one coloured Image per dungeon cell, and
 * the colour is chosen by the room's type flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniMap : Dialog {

	[SerializeField]
	private GridLayoutGroup map;

	protected override void OnOpening() {
		base.OnOpening();
		Utils.ClearChildren(map);
		RectTransform rt = map.GetComponent<RectTransform>();
		DangeonModel dangeon = Game.Dangeon.Model;
		map.constraintCount = dangeon.Width;
		// Cells split the map rect evenly: a 400 by 300 rect over a 10 by 6 dungeon gives 40 by 50
		// cells.
		map.cellSize = new Vector2(rt.rect.width / dangeon.Width, rt.rect.height / dangeon.Height);
		for (int x = 0; x < dangeon.Width; x++) {
			for (int y = 0; y < dangeon.Height; y++) {
				GameObject cell = new GameObject("cell");
				Image cellImage = cell.AddComponent<Image>();
				RoomModel room = dangeon[x, y];
				// Empty cells still get an Image so the grid keeps its slots, and they stay at the
				// Image's default colour; rooms of unlisted types are grey.
				if (room != null) {
					if (room.Flag == (int)RoomType.Start) {
						cellImage.color = new Color(1, 0, 0, 1);
					} else if (room.Flag == (int)RoomType.Boss) {
						cellImage.color = new Color(0, 1, 0, 1);
					} else if (room.Flag == (int)RoomType.Treasure) {
						cellImage.color = new Color(0, 0, 1, 1);
					} else if (room.Flag == (int)RoomType.Trader) {
						cellImage.color = new Color(1, 1, 0, 1);
					} else if (room.Flag == (int)RoomType.ExitRoom) {
						cellImage.color = new Color(0, 1, 1, 1);
					} else if (room.Flag == (int)RoomType.QuestTrader) {
						cellImage.color = new Color(1, 0, 1, 1);
					} else {
						cellImage.color = new Color(0.5f, 0.5f, 0.5f, 1);
					}
				}
				cell.transform.SetParent(map.transform, false);
			}
		}
	}
}
