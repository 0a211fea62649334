/// <summary>
/// Transition kinds: menu start, menu to game, game to menu or to a result.
/// </summary>
public enum TransitionType
{
    initMenu,
    menuToGame,
    gameToMenu,
    gameToResultWin,
    gameToResultGameOver
}
