/*
 * Enumerates the three scopes a save can target: system, user or project.
 */
namespace ApplicationFramework {
    public enum SaveType {
        System,
        User,
        Project
    }
}
