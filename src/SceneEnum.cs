/// <summary>
/// The scenes of the build, by the name they are loaded with.
/// </summary>
public enum SceneEnum
{
    MenuAcces,
    MenuSelectLevel,
    MenuOptions,
    MenuCredits,
    LevelStory,
    InGame
}
