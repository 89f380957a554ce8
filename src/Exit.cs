/*
 * A stationary marker with no Update of its own; Entrance reads its position field to move the
 * ball here.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Bounce
{
	public class Exit : SpriteUV
	{
		private static Texture2D texture = null;
		public static TextureInfo textureInfo;
		
		public Vector2 position;
		public Vector2 center = new Vector2(25,25); // texture size w/h divided in half
		
		public Exit(Vector2 pos) : base()
		{
			if(Exit.texture == null)// use static object throughout game instead of loading multiple instances of sprite
			{
				// Loads the same image file as Entrance but into its own static texture, shared by
				// every Exit.
				Exit.texture = new Texture2D("/Application/content/ChallengeEntrance.png", false);
				Exit.textureInfo = new TextureInfo(Exit.texture);
			}
			TextureInfo = Exit.textureInfo;
			
			Quad.S = new Vector2(50,50);
			this.CenterSprite();
			this.Position = pos;
			
			this.position = this.Position;
			// Keeps only the red channel at full alpha, telling the exit apart from the entrance.
			this.Color = new Vector4(1.0f,0.0f,0.0f,1.0f);
		}
	}
}
