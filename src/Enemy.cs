using System.Collections.Generic;

namespace SatAMGame
{
    /// <summary>
    /// A Player that carries out its script instead of reading the keyboard. GameLoopCounter counts
    /// the Updates of the command it is carrying out.
    /// </summary>
    class Enemy : SatAMGame.Player
    {
        private List<Command> _script = new List<Command>();
        private int _currentCommand = 0;
        private Player _target;
        private Animation _attack_a;

        ///
        ///Accessors/Mutators
        ///

        public List<Command> Script { get { return _script; } set { _script = value; } }

        /// <summary>
        /// The Player it follows and attacks.
        /// </summary>
        public Player Target { get { return _target; } set { _target = value; } }

        public Animation Attack_a { get { return _attack_a; } set { _attack_a = value; } }

        /// <summary>
        /// Carries out one Update of the current command, moving on once it has run its Updates
        /// (its last parameter). Loop goes back to the first command; after the last one it stands.
        /// </summary>
        public override void Input()
        {
            if (_currentCommand < Script.Count && Script[_currentCommand].Keyword != "loop"
                && GameLoopCounter >= int.Parse(Script[_currentCommand].Parameter[Script[_currentCommand].Parameter.Count - 1]))
            {
                _currentCommand++;
                ResetCounter();
            }

            if (_currentCommand < Script.Count && Script[_currentCommand].Keyword == "loop")
                _currentCommand = 0;

            if (_currentCommand >= Script.Count)
            {
                CurrentState = PlayerState.Idle;
                return;
            }

            Command _command = Script[_currentCommand];
            GameLoopCounter++;

            Direction _toTarget = Direction.None;
            if (Target != null)
                _toTarget = Target.Position.X < Position.X ? Direction.Left : Direction.Right;

            switch (_command.Keyword)
            {
                case "move":
                    Walk(_command.Parameter[0] == "Left" ? Direction.Left : Direction.Right);
                    break;
                case "stop":
                    CurrentState = PlayerState.Idle;
                    break;
                case "follow":
                    Walk(_toTarget);
                    break;
                case "attack":
                    // Stands in None, so Update leaves the attack animation on.
                    CurrentState = PlayerState.None;
                    CurrentAnimation = Attack_a;
                    FacingDirection = _toTarget;
                    break;
            }
        }
    }
}
