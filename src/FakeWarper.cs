/*
 * A Warper whose Update only recolors it. While untouched, it shows yellow if enemies remain and
 * white otherwise. Once the ball's box overlaps its own box, it sets touched, turns red and stays
 * red on every later frame.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Bounce
{
    public class FakeWarper : Warper
    {
        private bool touched;

        public FakeWarper (Vector2 pos, Ball ball) : base (pos, ball)
        {
            touched = false;
        }

        public override void Update (float dt)
        {
            if (!touched) {
                if (AppMain.challengeGameValues.enemiesleft > 0) {
                    Color = new Vector4 (1, 1, 0, 1);
                } else {
                    Color = new Vector4 (1, 1, 1, 1);
                }
            }


            // Both boxes use the center offsets shrunk to 80%; for position.X 100 and center.X 10,
            // this warper's box runs from 92 to 108. Equal edges still count as an overlap.
            float xL1 = position.X - center.X * 0.8f;
            float xL2 = ball.Position.X - Ball.center.X * 0.8f;
            float xR1 = position.X + center.X * 0.8f;
            float xR2 = ball.Position.X + Ball.center.X * 0.8f;
            float yT1 = position.Y + center.Y * 0.8f;
            float yT2 = ball.Position.Y + Ball.center.Y * 0.8f;
            float yB1 = position.Y - center.Y * 0.8f;
            float yB2 = ball.Position.Y - Ball.center.Y * 0.8f;
			
            if (!(yB1 > yT2) && !(yT1 < yB2) && !(xR1 < xL2) && !(xL1 > xR2)) {
                if (!touched) {
                    touched = true;
                    Color = new Vector4 (1, 0, 0, 1);
                }
            }

        }

    }
}
