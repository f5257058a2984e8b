/*
 * Shared enums for facing direction, game screens and playable characters.
 */
namespace SatAMGame
{
    public enum Direction { None, Left, Right };
    public enum GameState { None, Title, Level1, GameOver };
    public enum Character { None, Sonic, Sally };
}
