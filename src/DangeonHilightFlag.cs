/*
 * Highlight bits of a dungeon cell. Dangeon gives each highlight template its own bit from 1 up;
 * None is a cell with no highlight.
 */
public enum DangeonHilightFlag
{
    None
}
