/*
 * Enumerates the container styles outlook, tabs and none for hosting controls.
 */
namespace ApplicationFramework {
    public enum ControlContainerType {
        outlook,
        tabs,
        none
    };
}
