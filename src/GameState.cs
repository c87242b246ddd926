/*
 * Screens or phases the game switches between, including a final exit.
 */
namespace MadBoxing
{
    public enum GameState
    {
        MainMenu,
        OptionsMenu,
        Game,
        Over,
        Exit,
    }
}
