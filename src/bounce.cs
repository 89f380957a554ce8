/*
 * Builds three UI scenes for the game (a paged how-to-play screen, a pause overlay and an in-game
 * pause button) and two timed enemy sprites that act on a shared Ball. Each scene creates and
 * styles its widgets in InitializeWidget, places them with SetWidgetLayout, then sets text in
 * UpdateLanguage; every constructor uses the horizontal 960 by 544 layout. Button presses go
 * either to the scene's own UpdateState or to static handlers on AppMain. Each enemy first flashes
 * as a warning and then, while its countdown lasts, tests its box against the ball on every
 * Update. Wall reflects the ball; Cross takes a life and sets AppMain.gamevalues.wallChange, which
 * freezes every Wall's Update.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.UI;

namespace Bounce
{
    // UI for HowToPlay
    public class HowToPlay : Sce.PlayStation.HighLevel.UI.Scene
    {
        /// <summary>
        /// Public so code outside the scene can reach the page image; UpdateState replaces its
        /// Image on each press.
        /// </summary>
        public ImageBox HtpImageBox;
        private Button Continue;
        private Panel MainPanel;
        /// <summary>
        /// Counts Continue presses since the scene last closed: 1 to 5 pick htp1 to htp5, and 6
        /// closes the scene and resets the count to 0. It starts at 0 with htp1 already shown, so
        /// the first press loads htp1 again.
        /// </summary>
        public int state;
        /// <summary>
        /// Written by SetWidgetLayout and read only by the onShowing and onShown switches.
        /// </summary>
        private LayoutOrientation _currentLayoutOrientation;

        /// <summary>
        /// The constructor goes through this overload, so the scene is first laid out in the
        /// horizontal design.
        /// </summary>
        private void InitializeWidget ()
        {
            InitializeWidget (LayoutOrientation.Horizontal);
        }

        /// <summary>
        /// Widgets are created, styled and attached before SetWidgetLayout runs, because that
        /// method positions each of them and any still null would throw; UpdateLanguage comes last
        /// to fill in the button text.
        /// </summary>
        private void InitializeWidget (LayoutOrientation orientation)
        {
            HtpImageBox = new ImageBox ();
            HtpImageBox.Name = "HtpImageBox";
            HtpImageBox.Image = new ImageAsset ("/Application/assets/htp1.png");
            Continue = new Button ();
            Continue.Name = "Continue";
            // UpdateState takes a plain EventArgs, and it binds to EventHandler<TouchEventArgs>
            // through parameter contravariance, so every press reaches it.
            Continue.ButtonAction += new EventHandler<Sce.PlayStation.HighLevel.UI.TouchEventArgs>(UpdateState);
            MainPanel = new Panel ();
            MainPanel.Name = "MainPanel";
            // The image is assigned again after the panel is built, so the editor-generated
            // setting block sets every property in one place. The image made above is disposed
            // before it is replaced.
            HtpImageBox.Image.Dispose ();
            HtpImageBox.Image = new ImageAsset ("/Application/assets/htp1.png");  // Resetting the source allows it to be updated in the editor.
            HtpImageBox.ImageScaleType = ImageScaleType.Center;  // Resetting the source allows it to be updated in the editor.
            Continue.TextColor = new UIColor (0f,0f,0f,1f);  // Resetting the source allows it to be updated in the editor.
            // The size is 25 multiplied by AppMain.rwidth and then divided by AppMain.width, so
            // the text scales with the ratio of the two; when they are equal the size is 25.
            Continue.TextFont = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);  // Resetting the source allows it to be updated in the editor.
            Continue.TextShadow = new TextShadowSettings () { Color = new UIColor (1f, 1f, 1f, 0.49803922f), HorizontalOffset = 2f, VerticalOffset = 2f};  // Resetting the source allows it to be updated in the editor.
            MainPanel.BackgroundColor = new UIColor (0.6f, 0.6f, 0.6f, 1f);  // Resetting the source allows it to be updated in the editor.
            // Clip keeps children drawn inside the panel's bounds; in the horizontal layout the
            // 960 by 544 panel holds both the full-size image and the button at y 487.
            MainPanel.Clip = true;
            // Children draw in the order they are added, so the Continue button is drawn over the
            // page image.
            MainPanel.AddChildLast (HtpImageBox);
            MainPanel.AddChildLast (Continue);
            RootWidget.AddChildLast (MainPanel);
            SetWidgetLayout (orientation);
            UpdateLanguage ();
        }

        /// <summary>
        /// Only Vertical has its own arrangement; every other orientation value falls to the
        /// default 960 by 544 layout.
        /// </summary>
        public void SetWidgetLayout (LayoutOrientation orientation)
        {
            switch (orientation) {
                case LayoutOrientation.Vertical:
                DesignWidth = 544f;
                DesignHeight = 960f;
                HtpImageBox.SetPosition (0f, 0f);
                HtpImageBox.SetSize (960f, 544f);
                HtpImageBox.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
                HtpImageBox.Visible = true;
                Continue.SetPosition (365f, 379f);
                Continue.SetSize (214f, 56f);
                Continue.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
                Continue.Visible = true;
                MainPanel.SetPosition (0f, 0f);
                MainPanel.SetSize (100f, 100f);
                MainPanel.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
                MainPanel.Visible = true;
                break;
                default:
                DesignWidth = 960f;
                DesignHeight = 544f;
                HtpImageBox.SetPosition (0f, 0f);
                HtpImageBox.SetSize (960f, 544f);
                HtpImageBox.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
                HtpImageBox.Visible = true;
                // At x 373 with width 214 the button spans 373 to 587, so its centre is 480, the
                // middle of the 960-wide design; its bottom is at 543.
                Continue.SetPosition (373f, 487f);
                Continue.SetSize (214f, 56f);
                Continue.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
                Continue.Visible = true;
                MainPanel.SetPosition (0f, 0f);
                MainPanel.SetSize (960f, 544f);
                MainPanel.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
                MainPanel.Visible = true;
                break;
            }
            // Stored so the onShowing and onShown handlers can branch on the current orientation.
            _currentLayoutOrientation = orientation;
        }

        /// <summary>
        /// Kept apart from the styling in InitializeWidget; calling it again only resets the
        /// Continue label.
        /// </summary>
        public void UpdateLanguage ()
        {
            Continue.Text = "Continue";
        }

        // The following methods update state
        public void UpdateState (object sender, EventArgs e)
        {
            // The counter rises before any test, so the checks below see the new page number; a
            // press at state 5 reaches 6 and takes the closing branch.
            state += 1;
            // The old image is disposed before the next one is assigned, so only one page image is
            // held at a time. The last page stays whole while the scene closes and is disposed when
            // it opens again.
            if (HtpImageBox.Image != null && state != 6) {
                HtpImageBox.Image.Dispose ();
            }
            // These are separate ifs rather than else-ifs, but state holds a single value, so at
            // most one of them matches on a press.
            if (state == 1) {
                HtpImageBox.Image = new ImageAsset ("/Application/assets/htp1.png");
            }
            if (state == 2) {
                HtpImageBox.Image = new ImageAsset ("/Application/assets/htp2.png");
            }
            if (state == 3) {
                HtpImageBox.Image = new ImageAsset ("/Application/assets/htp3.png");
            }
            if (state == 4) {
                HtpImageBox.Image = new ImageAsset ("/Application/assets/htp4.png");
            }
            if (state == 5) {
                HtpImageBox.Image = new ImageAsset ("/Application/assets/htp5.png");
            }
            // The counter returns to 0 before the scene is popped, so the next time this same
            // instance is shown, presses count from the first page again; the image box still
            // holds htp5 at that point.
            if (state == 6) {
                state = 0;
                UISystem.PopScene ();
            }
        }

        /// <summary>
        /// Both switch arms are empty, so this handler does no work for either orientation.
        /// </summary>
        private void onShowing (object sender, EventArgs e)
        {
            switch (_currentLayoutOrientation) {
                case LayoutOrientation.Vertical:
                break;
                default:
                break;
            }
        }

        private void onShown (object sender, EventArgs e)
        {
            switch (_currentLayoutOrientation) {
                case LayoutOrientation.Vertical:
                break;
                default:
                break;
            }
        }

        /// <summary>
        /// The widget tree is built immediately, so HtpImageBox and state can be used as soon as
        /// construction returns.
        /// </summary>
        public HowToPlay ()
        {
            InitializeWidget ();
        }
    }

    //class for pause layout
    public class PauseLayout: Sce.PlayStation.HighLevel.UI.Scene
    {
        /// <summary>
        /// Resume and Title Screen pass presses straight to static handlers on AppMain; this scene
        /// keeps no game state of its own.
        /// </summary>
        private Button ResumeButton;
        private Button TitleScreenButton;
        private Sce.PlayStation.HighLevel.UI.Label Label_1;
        private LayoutOrientation _currentLayoutOrientation;

        private void InitializeWidget ()
        {
            InitializeWidget (LayoutOrientation.Horizontal);
        }

        private void InitializeWidget (LayoutOrientation orientation)
        {
            ResumeButton = new Button ();
            ResumeButton.Name = "ResumeButton";
            // The handlers are static members of AppMain, so they are wired before any styling and
            // need no reference to this scene.
            ResumeButton.ButtonAction += new EventHandler<Sce.PlayStation.HighLevel.UI.TouchEventArgs>(AppMain.ResumeAction);
            TitleScreenButton = new Button ();
            TitleScreenButton.Name = "TitleScreenButton";
            TitleScreenButton.ButtonAction += new EventHandler<Sce.PlayStation.HighLevel.UI.TouchEventArgs>(AppMain.EndGameAction);
            Label_1 = new Sce.PlayStation.HighLevel.UI.Label ();
            Label_1.Name = "Label_1";
            ResumeButton.TextColor = new UIColor (0f,0f,0f,1f);  // Resetting the source allows it to be updated in the editor.
            ResumeButton.TextFont = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);  // Resetting the source allows it to be updated in the editor.
            ResumeButton.TextTrimming = Sce.PlayStation.HighLevel.UI.TextTrimming.EllipsisWord;  // Resetting the source allows it to be updated in the editor.
            ResumeButton.TextShadow = new TextShadowSettings () { Color = new UIColor (1f, 1f, 1f, 0.49803922f), HorizontalOffset = 2f, VerticalOffset = 2f};  // Resetting the source allows it to be updated in the editor.
            ResumeButton.BackgroundFilterColor = new UIColor (1f, 1f, 1f, 0.47843137f);  // Resetting the source allows it to be updated in the editor.
            TitleScreenButton.TextColor = new UIColor (0f,0f,0f,1f);  // Resetting the source allows it to be updated in the editor.
            TitleScreenButton.TextFont = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);  // Resetting the source allows it to be updated in the editor.
            TitleScreenButton.TextShadow = new TextShadowSettings () { Color = new UIColor (1f, 1f, 1f, 0.49803922f), HorizontalOffset = 2f, VerticalOffset = 2f};  // Resetting the source allows it to be updated in the editor.
            TitleScreenButton.BackgroundFilterColor = new UIColor (1f, 1f, 1f, 0.49803922f);  // Resetting the source allows it to be updated in the editor.
            Label_1.TextColor = new UIColor (0f,0f,0f,1f);  // Resetting the source allows it to be updated in the editor.
            // The label font is fixed at 48, while the button fonts are scaled by AppMain.rwidth
            // over AppMain.width.
            Label_1.Font = new UIFont (FontAlias.System, 48, FontStyle.Bold);  // Resetting the source allows it to be updated in the editor.
            Label_1.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;  // Resetting the source allows it to be updated in the editor.
            Label_1.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;  // Resetting the source allows it to be updated in the editor.
            Label_1.TextShadow = new TextShadowSettings () { Color = new UIColor (0.5019608f, 0.5019608f, 0.5019608f, 0.49803922f), HorizontalOffset = 4f, VerticalOffset = 4f};  // Resetting the source allows it to be updated in the editor.
            // Label_1 is added last, so it draws above both buttons wherever they overlap.
            RootWidget.AddChildLast (ResumeButton);
            RootWidget.AddChildLast (TitleScreenButton);
            RootWidget.AddChildLast (Label_1);
            SetWidgetLayout (orientation);
            UpdateLanguage ();
        }

        public void SetWidgetLayout (LayoutOrientation orientation)
        {
            switch (orientation) {
                case LayoutOrientation.Vertical:
                DesignWidth = 544f;
                DesignHeight = 960f;
                // In the vertical design Resume ends at x 544 (330 plus 214), the right edge of
                // the 544-wide layout.
                ResumeButton.SetPosition (330f, 0f);
                ResumeButton.SetSize (214f, 56f);
                ResumeButton.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
                ResumeButton.Visible = true;
                TitleScreenButton.SetPosition (0f, 0f);
                TitleScreenButton.SetSize (214f, 56f);
                TitleScreenButton.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
                TitleScreenButton.Visible = true;
                Label_1.SetPosition (214f, 305f);
                Label_1.SetSize (214f, 63f);
                Label_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
                Label_1.Visible = true;
                break;
                default:
                DesignWidth = 960f;
                DesignHeight = 544f;
                // Resume sits at the top right: x 836 plus width 124 ends exactly at the 960 edge,
                // while Title Screen starts at the top-left corner.
                ResumeButton.SetPosition (836f, 0f);
                ResumeButton.SetSize (124f, 56f);
                ResumeButton.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
                ResumeButton.Visible = true;
                TitleScreenButton.SetPosition (0f, 0f);
                TitleScreenButton.SetSize (157f, 56f);
                TitleScreenButton.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
                TitleScreenButton.Visible = true;
                Label_1.SetPosition (398f, 233f);
                Label_1.SetSize (210f, 74f);
                Label_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
                Label_1.Visible = true;
                break;
            }
            _currentLayoutOrientation = orientation;
        }

        public void UpdateLanguage ()
        {
            ResumeButton.Text = "Resume";
            TitleScreenButton.Text = "Title Screen";
            Label_1.Text = "Paused.";
        }

        private void onShowing (object sender, EventArgs e)
        {
            switch (_currentLayoutOrientation) {
                case LayoutOrientation.Vertical:
                break;
                default:
                break;
            }
        }

        private void onShown (object sender, EventArgs e)
        {
            switch (_currentLayoutOrientation) {
                case LayoutOrientation.Vertical:
                break;
                default:
                break;
            }
        }

        public PauseLayout ()
        {
            InitializeWidget ();
        }
    }

    //class for the wall enemy
    public class Wall : Enemy
    {
        /// <summary>
        /// One texture is shared by every Wall; the first constructor loads it, and later ones
        /// reuse it while it is non-null.
        /// </summary>
        private static Texture2D texture;
        private Ball ball;
        /// <summary>
        /// position is a copy of Position taken at construction, and all collision maths uses it
        /// rather than the live Position; center holds the half extents of the collision box.
        /// </summary>
        public Vector2 position, center;
        public bool hasKilled;
        /// <summary>
        /// Update ticks left: it starts at 600, collision begins once it falls below 400, and the
        /// wall dies once it drops below 0.
        /// </summary>
        private int time;
        /// <summary>
        /// Kept so Update can stop the looping fade when the wall turns solid, bounces the ball or
        /// expires.
        /// </summary>
        private RepeatForever flash;

        public Wall(Vector2 pos, Ball ball)
        {
            // Half of the 461 by 105 quad; the x half is 230, half a unit under the exact 230.5.
            center = new Vector2(230f, 52.5f);
            time = 600;
            this.ball=ball;
            if (texture == null)
            {

                texture = new Texture2D("/Application/content/wall.png", false);
            }
            TextureInfo = new TextureInfo(texture);
            Quad.S = new Vector2(461, 105f);
            alive = true;
            Position = pos;
            position = Position;
            // The sequence fades alpha to 1 and then to 0.2 over one second each with a linear
            // tween, and RepeatForever loops it; Color starts at alpha 0, so the first leg fades
            // in from invisible.
            Sequence fs = new Sequence();
            TintTo t1 = new TintTo(new Vector4(1.0f, 1.0f, 1.0f, 1.0f), 1.0f);
            t1.Tween = (float f) => f;
            TintTo t2 = new TintTo(new Vector4(1.0f, 1.0f, 1.0f, 0.2f), 1.0f);
            t2.Tween = (float f) => f;
            fs.Add(t1);
            fs.Add(t2);
            flash = new RepeatForever();
            flash.InnerAction = fs;
            Color = new Vector4(1.0f, 1.0f, 1.0f, 0.0f);
            RunAction(flash);
        }

        /// <summary>
        /// While AppMain.gamevalues.wallChange is set, the timer does not advance and no collision
        /// is tested; Cross sets that flag when it takes a life.
        /// </summary>
        public override void Update(float dt)
        {
            if (alive && !(AppMain.gamevalues.wallChange)) {
                time--;
                // Reached on the 200th counted update (600 minus 200); from here the wall is fully
                // opaque and the ball can hit it.
                if (time == 400) {
                    flash.Stop();
                    Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
                }
                if (time < 400) {
                    // Axis-aligned box test: the boxes miss if one lies wholly above, below, left
                    // or right of the other. Example: a wall at x 480 spans 250 to 710, so a ball
                    // box whose left edge is at 720 misses.
                    float c_left, b_left, c_right, b_right, c_top, b_top, c_bottom, b_bottom;
                    c_left = position.X - center.X;
                    b_left = ball.Position.X - Ball.center.X;
                    c_right = position.X + center.X;
                    b_right = ball.Position.X + Ball.center.X;
                    c_top = position.Y + center.Y;
                    b_top = ball.Position.Y + Ball.center.Y;
                    c_bottom = position.Y - center.Y;
                    b_bottom = ball.Position.Y - Ball.center.Y;
                    // The empty statement makes a miss do nothing; all the work is in the else
                    // branch.
                    if ((c_bottom > b_top) || (c_top < b_bottom) || (c_right < b_left) || (c_left > b_right))
                        ;
                    else if (ball.wallBounced) {
                        // Negating the rotation mirrors it across zero.
                        ball.rotation = -(ball.rotation);
                        // Near either end of the wall (squared distance to the point center.X left
                        // or right of position under 5738), and with the ball's box, narrowed to
                        // 65 percent, lying past that end, pi is added; after the negation above
                        // this gives pi minus the original rotation.
                        if (ball.position.DistanceSquared(position-new Vector2(center.X, 0f))<5738 ||
                            ball.position.DistanceSquared(position+new Vector2(center.X, 0f))<5738) {
                            if (ball.position.X+Ball.center.X*0.65f<position.X-center.X ||
                                ball.position.X-Ball.center.X*0.65f>position.X+center.X) {
                                ball.rotation = ball.rotation+((float)System.Math.PI);
                            }
                        }
                        // The ball's flags and the Veloceraptor call come after the reflection, so
                        // they see the new rotation.
                        ball.hasBounced = true;
                        ball.wallBounced = false;
                        ball.Veloceraptor();
                        AppMain.PlaySound("click.wav");
                        flash.Stop();
                    }
                }
                // After 601 counted updates time reaches -1 and the wall dies; with alive false
                // the outer test skips every later tick.
                if (time < 0) {
                    alive = false;
                    flash.Stop();
                }
            }
        }
    }

    public class Cross : Enemy
    {
        /// <summary>
        /// Shared by every Cross and loaded only by the first constructor that finds it null.
        /// </summary>
        private static Texture2D texture;
        private Ball ball;
        public Vector2 position, center;
        public bool hasKilled;
        private int time;
        private RepeatForever flash;

        public Cross(Vector2 pos, Ball ball)
        {
            // Half of the 82 by 91 quad.
            center = new Vector2(41f, 45.5f);
            // A Cross lives 400 ticks: it flashes as a warning until 200, then can hit the ball
            // until time drops below 0.
            time = 400;
            this.ball = ball;
            if (texture == null) {
                texture = new Texture2D("/Application/content/cross.png", false);
            }
            TextureInfo = new TextureInfo(texture);
            Quad.S = new Vector2(82f, 91f);
            alive = true;
            Position = pos;
            position = Position;
            Sequence fs = new Sequence();
            TintTo t1 = new TintTo(new Vector4(1.0f, 1.0f, 1.0f, 1.0f), 1.0f);
            TintTo t2 = new TintTo(new Vector4(1.0f, 1.0f, 1.0f, 0.2f), 1.0f);
            t1.Tween = (float f) => f;
            t2.Tween = (float f) => f;
            fs.Add(t1);
            fs.Add(t2);
            flash = new RepeatForever();
            flash.InnerAction = fs;
            Color = new Vector4(1.0f, 1.0f, 1.0f, 0.0f);
            RunAction(flash);
        }

        ~Cross()
        {
        }

        /// <summary>
        /// Unlike Wall, Cross keeps ticking while wallChange is set, and Cross is what sets that
        /// flag.
        /// </summary>
        public override void Update(float dt)
        {
            if (alive) {
                time--;
                if(time==200){
                    flash.Stop();
                    Color = new Vector4(1.0f,1.0f,1.0f,1.0f);    
                }
                if (time < 200) {
                    // Both boxes are shrunk to 80 percent of their half extents before the overlap
                    // test, so contact only at the outer edges does not count. Example: the
                    // cross's half width becomes 41 times 0.8, that is 32.8, so its box spans 32.8
                    // on each side of position.X.
                    float c_left, b_left, c_right, b_right, c_top, b_top, c_bottom, b_bottom;
                    c_left = position.X - center.X * 0.8f;
                    b_left = ball.Position.X - Ball.center.X * 0.8f;
                    c_right = position.X + center.X * 0.8f;
                    b_right = ball.Position.X + Ball.center.X * 0.8f;
                    c_top = position.Y + center.Y * 0.8f;
                    b_top = ball.Position.Y + Ball.center.Y * 0.8f;
                    c_bottom = position.Y - center.Y * 0.8f;
                    b_bottom = ball.Position.Y - Ball.center.Y * 0.8f;
                    if ((c_bottom > b_top) || (c_top < b_bottom) || (c_right < b_left) || (c_left > b_right))
                        ;
                    else {
                        // alive is cleared first, so this hit fires once; later updates skip the
                        // whole body.
                        alive = false;
                        // The ball is moved to the screen centre before the life is taken. The
                        // halves of width and height are whole numbers, so an odd width drops the
                        // half pixel.
                        ball.SetPosition(new Vector2(AppMain.width / 2, AppMain.height / 2));
                        // Taking the life and setting wallChange happen in the same update; with
                        // wallChange set, Wall.Update does nothing.
                        AppMain.gamevalues.lives--;
                        AppMain.PlaySound("buh.wav");
                        AppMain.gamevalues.wallChange = true;
                        hasKilled = true;
                        flash.Stop();
                    }
                }
                if(time<0) {
                    alive = false;
                    flash.Stop();
                }
            }
        }
    }

    // UI for MainGame
    public class MainGame : Sce.PlayStation.HighLevel.UI.Scene
    {
        /// <summary>
        /// The only widget on the in-game overlay.
        /// </summary>
        private Button PauseButton;
        private LayoutOrientation _currentLayoutOrientation;

        private void InitializeWidget ()
        {
            InitializeWidget (LayoutOrientation.Horizontal);
        }

        private void InitializeWidget (LayoutOrientation orientation)
        {
            PauseButton = new Button ();
            PauseButton.Name = "PauseButton";
            PauseButton.TextColor = new UIColor (0f,0f,0f,1f);  // Resetting the source allows it to be updated in the editor.
            PauseButton.TextFont = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);  // Resetting the source allows it to be updated in the editor.
            PauseButton.TextShadow = new TextShadowSettings () { Color = new UIColor (0.5019608f, 0.5019608f, 0.5019608f, 0.49803922f), HorizontalOffset = 5f, VerticalOffset = 5f};  // Resetting the source allows it to be updated in the editor.
            PauseButton.BackgroundFilterColor = new UIColor (1f, 1f, 1f, 0.2f);  // Resetting the source allows it to be updated in the editor.
            RootWidget.AddChildLast (PauseButton);
            SetWidgetLayout (orientation);
            UpdateLanguage ();
        }

        public void SetWidgetLayout (LayoutOrientation orientation)
        {
            switch (orientation) {
                case LayoutOrientation.Vertical:
                DesignWidth = 544f;
                DesignHeight = 960f;
                PauseButton.SetPosition (0f, 0f);
                PauseButton.SetSize (89f, 56f);
                PauseButton.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
                PauseButton.Visible = true;
                break;
                default:
                DesignWidth = 960f;
                DesignHeight = 544f;
                // In the horizontal layout the button spans 435 to 521, so its centre is at 478,
                // two units left of the midpoint of the 960-wide design.
                PauseButton.SetPosition (435f, 0f);
                PauseButton.SetSize (86f, 56f);
                PauseButton.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
                PauseButton.Visible = true;
                break;
            }
            _currentLayoutOrientation = orientation;
        }

        public void UpdateLanguage ()
        {
            PauseButton.Text = "Pause";
        }

        private void onShowing (object sender, EventArgs e)
        {
            switch (_currentLayoutOrientation) {
                case LayoutOrientation.Vertical:
                break;
                default:
                break;
            }
        }

        private void onShown (object sender, EventArgs e)
        {
            switch (_currentLayoutOrientation) {
                case LayoutOrientation.Vertical:
                break;
                default:
                break;
            }
        }

        /// <summary>
        /// The pause handler is attached only after InitializeWidget, because PauseButton is null
        /// until that call creates it; swapping the two lines would throw.
        /// </summary>
        public MainGame ()
        {
            InitializeWidget ();
            PauseButton.ButtonAction += new EventHandler<Sce.PlayStation.HighLevel.UI.TouchEventArgs>(AppMain.PauseAction);
        }
    }
}
