/*
 * Names the four window edges that controls and touch panes dock to.
 */
namespace ApplicationFramework {
    public enum DockSide {
        left,
        top,
        right,
        bottom
    }
}
